/*
 * Base for the action half of a node: Tick runs one step and reports a NodeStatus, and Transition
 * is called to leave the node. Node is the owning node, which subclasses cast to read its state.
 */
using Jalrinor.Ai.BehaviorTree.Nodes;

namespace Jalrinor.Ai.BehaviorTree.Tickers
{
    public abstract class Ticker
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
        /// 执行逻辑
        /// </summary>
        /// <returns>执行的结果</returns>
        public abstract NodeStatus Tick(IInput input, IOutput output);

        /// <summary>
        /// 释放资源
        /// </summary>
        public abstract void Transition(IInput input, IOutput output);
    }
}
