namespace Jalrinor.Ai.BehaviorTree.Nodes
{
    /// <summary>
    /// 根节点：只有一个子节点的序列，评估、执行和释放都交给这个子节点
    /// </summary>
    public class RootNode : SequenceNode
    {
    }
}
