/*
 * Result of a Tick; only a Running child stays a selector's current child.
 */
namespace Jalrinor.Ai.BehaviorTree
{
    /// <summary>
    /// 节点执行的结果
    /// </summary>
    public enum NodeStatus
    {
        Success,
        Failure,
        Running
    }
}
