/*
 * A ticker that finishes at once with Success and has nothing to undo, for nodes without an
 * action.
 */
using Jalrinor.Ai.BehaviorTree.Nodes;

namespace Jalrinor.Ai.BehaviorTree.Tickers
{
    public class TickerNONE : Ticker
    {
        public override NodeStatus Tick(IInput input, IOutput output)
        {
            return NodeStatus.Success;
        }

        public override void Transition(IInput input, IOutput output)
        {
        }

    }
}
