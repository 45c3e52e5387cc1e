/*
 * Stores on its SelectorNode the index of the first child whose evaluation passes, or -1 with
 * false when none does or the list is empty; children after the first that passes are not
 * evaluated.
 */
using Jalrinor.Ai.BehaviorTree.Evaluaters;

namespace Jalrinor.Ai.BehaviorTree.Nodes
{
    public class SelectorEvaluater : Evaluater
    {
        /// <summary>
        /// 选中第一个评估通过的子节点
        /// </summary>
        public override bool Evaluate(IInput input)
        {
            var selector = this.Node as SelectorNode;

            selector.SelectedNode = -1;
            for (var i = 0; i < selector.Childs.Count; i++)
            {
                if (selector.getChild(i).Evaluate(input))
                {
                    selector.SelectedNode = i;
                    return true;
                }
            }

            return false;
        }
    }
}
