/*
 * Leaf node whose check and work come from the caller; assigning them also points each one back at
 * this node.
 */
using Jalrinor.Ai.BehaviorTree.Evaluaters;
using Jalrinor.Ai.BehaviorTree.Tickers;

namespace Jalrinor.Ai.BehaviorTree.Nodes
{
    /// <summary>
    /// 叶子节点，使用给定的Evaluater和Ticker
    /// </summary>
    public class ActionNode : Node
    {
        public ActionNode(Evaluater evaluater, Ticker ticker)
        {
            Evaluater = evaluater;
            Ticker = ticker;
        }
    }
}
