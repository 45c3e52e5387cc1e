namespace Jalrinor.Ai.BehaviorTree
{
    /// <summary>
    /// 行为树的输出
    /// </summary>
    public interface IOutput
    {
    }
}
