/*
 * After a property setter runs (as AopAttributeHelper.IsSetMethod judges), reports the new value
 * as progress on the achievement named by the property and logs whether the platform accepted it;
 * the other three message steps do nothing.
 */
using System;
using System.Runtime.Remoting.Messaging;
using Jalrinor.Aop;
using UnityEngine;

namespace Jalrinor.Achievements
{
    /// <summary>
    /// 成就的属性被设置时，向平台报告进度
    /// </summary>
    public class AchievementHandler : IMessageHandler
    {
        public void SyncPostprocess(IMessage message, ref IMessage returnMessage)
        {
            if (AopAttributeHelper.IsSetMethod(message))
            {
                var methodCallMessage = message as IMethodCallMessage;
                // Drops the four-character set_ prefix, so set_Kills reports the achievement
                // Kills.
                var achievementID = methodCallMessage.MethodName.Substring(4);
                var progress = Convert.ToDouble(methodCallMessage.InArgs[0]);
                Social.ReportProgress(achievementID, progress, success => Dev.Log.D("ReportProgress " + achievementID + ":" + success));
            }
        }

        public void SyncPreprocess(IMessage message)
        {
        }

        public void AsyncPreprocess(IMessage message)
        {
        }

        public void AsyncPostprocess(IMessage message, ref IMessageCtrl messageCtrl)
        {
        }
    }
}
