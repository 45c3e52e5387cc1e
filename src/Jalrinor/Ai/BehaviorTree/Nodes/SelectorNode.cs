/*
 * Selector whose Init installs SelectorEvaluater and SelectorTicker, so Evaluate records the
 * chosen child in SelectedNode and Tick then runs that child.
 */
namespace Jalrinor.Ai.BehaviorTree.Nodes
{
    public class SelectorNode : GroupNode
    {
        /// <summary>
        /// 本次评估选中的子节点，-1表示没有
        /// </summary>
        private int selectedNode = -1;

        public int SelectedNode
        {
            get { return this.selectedNode; }
            set { this.selectedNode = value; }
        }

        protected override void Init()
        {
            Evaluater = new SelectorEvaluater();
            Ticker = new SelectorTicker();
        }
    }
}
