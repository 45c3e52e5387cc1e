/*
 * Builds a node from its NodeType; RootNode is the only type handled, and any other value gives
 * null.
 */
using Jalrinor.Ai.BehaviorTree.Nodes;

namespace Jalrinor.Ai.BehaviorTree
{
    public class NodeFactory
    {
        /// <summary>
        /// 按类型创建节点
        /// </summary>
        public static Node newNode(NodeType type)
        {
            switch (type)
            {
                case NodeType.RootNode:
                    return new RootNode();
            }
            return null;
        }
    }
}
