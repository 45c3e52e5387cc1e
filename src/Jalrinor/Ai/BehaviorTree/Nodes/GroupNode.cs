/*
 * Base for nodes with ordered children that also remembers which child an earlier tick left
 * running; tickers check that index with IsValid, which rejects -1 and any index past the end,
 * before using it.
 */
using System.Collections.Generic;

namespace Jalrinor.Ai.BehaviorTree.Nodes
{
    /// <summary>
    /// 有子节点的节点
    /// </summary>
    public abstract class GroupNode : Node
    {
        private List<Node> childs = new List<Node>();

        /// <summary>
        /// 上次执行的子节点，-1表示没有
        /// </summary>
        private int lastRunningNode = -1;

        public GroupNode()
        {
        }

        public GroupNode(params Node[] childs)
        {
            this.childs.AddRange(childs);
        }

        public GroupNode(List<Node> childs)
        {
            // Keeps the caller's list itself, so later changes to that list change the children.
            this.childs = childs;
        }

        public List<Node> Childs
        {
            get { return this.childs; }
        }

        public int LastRunningNode
        {
            get { return this.lastRunningNode; }
            set { this.lastRunningNode = value; }
        }

        public void AddChild(Node child)
        {
            this.childs.Add(child);
        }

        public Node getChild(int index)
        {
            return this.childs[index];
        }

        public bool IsValid(int index)
        {
            return index >= 0 && index < this.childs.Count;
        }
    }
}
