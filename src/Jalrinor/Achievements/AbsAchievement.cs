using System;
using System.Runtime.Remoting.Activation;
using Jalrinor.Aop;
using Dev;

namespace Jalrinor.Achievements
{
    /// <summary>
    /// 成就抽象类
    /// </summary>
    [AopClass(MessageHandlerTypes = new Type[] { typeof(AchievementHandler), typeof(PrefMessageHandler)})]
    public abstract class AbsAchievement : ContextBoundObject
    {
    }
}
