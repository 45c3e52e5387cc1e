namespace Jalrinor.Ai.BehaviorTree
{
    /// <summary>
    /// 行为树的输入
    /// </summary>
    public interface IInput
    {
    }
}
