/*
 * Base for a node's check: assigning it to Node.Evaluater fills the back-reference, which lets
 * Evaluate reach its node, as SelectorEvaluater does to scan the children.
 */
using Jalrinor.Ai.BehaviorTree.Nodes;

namespace Jalrinor.Ai.BehaviorTree.Evaluaters
{
    public abstract class Evaluater
    {
        /// <summary>
        /// 当前逻辑节点
        /// </summary>
        private Node node;

        public Node Node
        {
            get { return this.node; }
            set { this.node = value; }
        }

        /// <summary>
        /// 评估节点是否可以执行
        /// </summary>
        /// <returns>可以执行时返回true</returns>
        public abstract bool Evaluate(IInput input);
    }
}
