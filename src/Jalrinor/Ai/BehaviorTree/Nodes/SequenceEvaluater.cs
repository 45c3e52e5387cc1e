/*
 * Decides whether a sequence can run by asking only one child, the one it will tick next: child 0
 * when LastRunningNode is -1, otherwise the child left running. With children A and B and
 * LastRunningNode 1, only B's Evaluate decides; an index that IsValid rejects gives false.
 */
using Jalrinor.Ai.BehaviorTree.Evaluaters;

namespace Jalrinor.Ai.BehaviorTree.Nodes
{
    public class SequenceEvaluater : Evaluater
    {
        public override bool Evaluate(IInput input)
        {
            var sequence = this.Node as SequenceNode;

            var index = 0;
            if (sequence.LastRunningNode == -1)
            {
                index = 0;
            }
            else
            {
                index = sequence.LastRunningNode;
            }

            if (sequence.IsValid(index))
            {
                var child = sequence.getChild(index);

                if (child.Evaluate(input))
                {
                    return true;
                }

                return false;
            }

            return false;
        }
    }
}
