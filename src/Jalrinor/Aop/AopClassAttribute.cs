/*
 * Marks a ContextBoundObject class for interception. When an instance is constructed, the runtime
 * calls GetPropertiesForNewContext, which adds an AopProperty holding the shared handlers for
 * MessageHandlerTypes.
 */
using System;
using System.Runtime.Remoting.Activation;
using System.Runtime.Remoting.Contexts;

namespace Jalrinor.Aop
{
    [AttributeUsage(AttributeTargets.Class)]
    public class AopClassAttribute : ContextAttribute
    {
        public AopClassAttribute()
            : base("AopClassAttribute")
        {
        }

        public Type[] MessageHandlerTypes { get; set; }

        public override void GetPropertiesForNewContext(IConstructionCallMessage ctorMsg)
        {
            // MessageHandlerTypes must be set, and its order is the order in which the sink calls
            // the handlers.
            var handlers = new IMessageHandler[MessageHandlerTypes.Length];
            for (int i = 0; i < MessageHandlerTypes.Length; i++)
            {
                handlers[i] = AopAttributeHelper.GetMessageHandler(MessageHandlerTypes[i]);
            }

            ctorMsg.ContextProperties.Add(new AopProperty(handlers));
        }
    }
}
