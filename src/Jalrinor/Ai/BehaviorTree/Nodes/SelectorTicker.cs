/*
 * Ticks the child that the last Evaluate selected, first releasing a child left running when the
 * selection moved; Tick needs a passing Evaluate before it, since a SelectedNode of -1 makes
 * getChild throw.
 */
using Jalrinor.Ai.BehaviorTree.Tickers;

namespace Jalrinor.Ai.BehaviorTree.Nodes
{
    public class SelectorTicker : Ticker
    {
        public override NodeStatus Tick(IInput input, IOutput output)
        {
            var node = this.Node as SelectorNode;

            // 换了子节点，先释放上一个
            if (node.SelectedNode != node.LastRunningNode && node.IsValid(node.LastRunningNode))
            {
                node.getChild(node.LastRunningNode).Transition(input, output);
            }

            node.LastRunningNode = node.SelectedNode;
            var result = node.getChild(node.LastRunningNode).Tick(input, output);
            if (result != NodeStatus.Running)
            {
                // Finished children are forgotten, so a later switch sends them no Transition.
                node.LastRunningNode = -1;
            }
            return result;
        }

        public override void Transition(IInput input, IOutput output)
        {
            var node = this.Node as SelectorNode;

            // Releases a still-running child before this selector itself is released.
            if (node.IsValid(node.LastRunningNode))
            {
                node.getChild(node.LastRunningNode).Transition(input, output);
            }

            node.LastRunningNode = -1;
        }
    }
}
