/*
 * Pairs a check (Evaluater) with its work (Ticker) and forwards Evaluate, Tick and Transition to
 * them. The constructor calls the virtual Init before any subclass constructor body runs, which is
 * where SelectorNode installs both parts; ActionNode instead assigns them in its own constructor.
 * Each setter also points the part back at this node.
 */
using Jalrinor.Ai.BehaviorTree.Evaluaters;
using Jalrinor.Ai.BehaviorTree.Tickers;

namespace Jalrinor.Ai.BehaviorTree.Nodes
{
    /// <summary>
    /// 节点：Evaluater评估是否可以执行，Ticker执行逻辑
    /// </summary>
    public abstract class Node
    {
        private Evaluater evaluater;

        private Ticker ticker;

        public Node()
        {
            Init();
        }

        public Evaluater Evaluater
        {
            get { return this.evaluater; }
            set
            {
                this.evaluater = value;
                // A null value throws here, because the back-reference is set on it.
                this.evaluater.Node = this;
            }
        }

        public Ticker Ticker
        {
            get { return this.ticker; }
            set
            {
                this.ticker = value;
                this.ticker.Node = this;
            }
        }

        /// <summary>
        /// 由子类设置Evaluater和Ticker
        /// </summary>
        protected virtual void Init()
        {
        }

        public bool Evaluate(IInput input)
        {
            return this.evaluater.Evaluate(input);
        }

        public NodeStatus Tick(IInput input, IOutput output)
        {
            return this.ticker.Tick(input, output);
        }

        public void Transition(IInput input, IOutput output)
        {
            this.ticker.Transition(input, output);
        }
    }
}
