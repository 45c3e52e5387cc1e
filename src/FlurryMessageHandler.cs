/*
 * Sends a Flurry event after a property setter runs on an intercepted object. Postprocessing finds
 * an AopFlurryAttribute, or a subclass, on the property and passes it the assigned value; the
 * other three hooks do nothing.
 */
using System.Runtime.Remoting.Messaging;
using Jalrinor.Aop;
using UnityEngine;

/// <summary>
/// 用于统计Flurry打点数据
/// </summary>
public class FlurryMessageHandler : IMessageHandler
{
    public void SyncPostprocess(IMessage message, ref IMessage returnMessage)
    {
        if (AopAttributeHelper.IsSetMethod(message))
        {
            var methodCallMessage = message as IMethodCallMessage;
            var attr = AopAttributeHelper.GetAttr<AopFlurryAttribute>(methodCallMessage);
            if (attr != null)
            {
                // A setter has one input argument, the value being assigned.
                var obj = methodCallMessage.InArgs[0];
                attr.LogEvent(obj);
            }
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
