namespace Jalrinor.Ai.BehaviorTree
{
    /// <summary>
    /// 节点类型
    /// </summary>
    public enum NodeType
    {
        /// <summary>
        /// Each value needs a case in NodeFactory.newNode, or it gives null.
        /// </summary>
        RootNode
    }
}
