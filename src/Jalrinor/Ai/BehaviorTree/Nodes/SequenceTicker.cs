/*
 * Runs a sequence node's children one per Tick and keeps the current child's index in
 * LastRunningNode, where -1 means not started. Transition leaves the sequence by forwarding to the
 * child in progress and resetting the index, so the next Tick starts again from child 0.
 */
using Jalrinor.Ai.BehaviorTree.Tickers;

namespace Jalrinor.Ai.BehaviorTree.Nodes
{
    public class SequenceTicker : Ticker
    {
        public override NodeStatus Tick(IInput input, IOutput output)
        {
            var node = this.Node as SequenceNode;

            var result = NodeStatus.Success;
            if (node.LastRunningNode == -1)
            {
                node.LastRunningNode = 0;
            }

            var child = node.getChild(node.LastRunningNode);

            result = child.Tick(input, output);
            // With children A and B, the first Tick runs A, sets the index to 1 and returns
            // Running. The second runs B, the index reaches 2 and is reset to -1, and Success is
            // returned.
            if (result == NodeStatus.Success)
            {
                node.LastRunningNode = node.LastRunningNode + 1;
                if (node.LastRunningNode >= node.Childs.Count)
                {
                    node.LastRunningNode = -1;
                }
                else
                {
                    // 上一个Node成功了，但queue还未完全
                    result = NodeStatus.Running;
                }
            }

            // A failing child resets the index, so the next Tick starts over at child 0.
            if (result == NodeStatus.Failure)
            {
                node.LastRunningNode = -1;
            }
            return result;
        }

        public override void Transition(IInput input, IOutput output)
        {
            var node = this.Node as SequenceNode;

            if (node.IsValid(node.LastRunningNode))
            {
                var child = node.getChild(node.LastRunningNode);
                child.Transition(input, output);
            }

            node.LastRunningNode = -1;
        }
    }
}
