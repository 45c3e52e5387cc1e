/*
 * Builds the interception chain. AopProperty, placed in an object's context by AopClassAttribute,
 * gives the runtime an AopMessageSink for each object, which runs every handler around the call
 * before and after passing it to the next sink. Handlers see the call in array order both before
 * and after, and on the synchronous path each postprocess can replace the return message seen by
 * later handlers and by the caller.
 */
using System;
using System.Runtime.Remoting.Activation;
using System.Runtime.Remoting.Contexts;
using System.Runtime.Remoting.Messaging;

namespace Jalrinor.Aop
{
    /// <summary>
    /// AOP消息封送
    /// </summary>
    public class AopMessageSink : IMessageSink
    {
        /// <summary>
        /// 下一个接器
        /// </summary>
        protected IMessageSink nextSink;

        /// <summary>
        /// 消息处理器
        /// </summary>
        protected IMessageHandler[] messageHandlers;

        public AopMessageSink(IMessageSink nextSink, IMessageHandler[] messageHandlers)
        {
            this.nextSink = nextSink;
            this.messageHandlers = messageHandlers;
        }

        public IMessageSink NextSink
        {
            get { return nextSink; }
        }

        public IMessage SyncProcessMessage(IMessage message)
        {
            for (int i = 0; i < messageHandlers.Length; i++)
            {
                messageHandlers[i].SyncPreprocess(message);
            }

            IMessage returnMessage = nextSink.SyncProcessMessage(message);
            for (int i = 0; i < messageHandlers.Length; i++)
            {
                // returnMessage is passed by ref, so a handler such as PrefMessageHandler can swap
                // in a different return value.
                messageHandlers[i].SyncPostprocess(message, ref returnMessage);
            }

            return returnMessage;
        }

        public IMessageCtrl AsyncProcessMessage(IMessage message, IMessageSink replySink)
        {
            for (int i = 0; i < messageHandlers.Length; i++)
            {
                messageHandlers[i].AsyncPreprocess(message);
            }

            // AsyncPostprocess gets the IMessageCtrl from the dispatch, not the reply, which goes
            // to replySink.
            IMessageCtrl messageCtrl = nextSink.AsyncProcessMessage(message, replySink);

            for (int i = 0; i < messageHandlers.Length; i++)
            {
                messageHandlers[i].AsyncPostprocess(message, ref messageCtrl);
            }

            return messageCtrl;
        }
    }

    public class AopProperty : System.Runtime.Remoting.Contexts.IContextProperty, System.Runtime.Remoting.Contexts.IContributeObjectSink
    {
        /// <summary>
        /// 消息处理器
        /// </summary>
        protected IMessageHandler[] messageHandlers;

        public AopProperty(IMessageHandler[] messageHandlers)
        {
            this.messageHandlers = messageHandlers;
        }

        public IMessageSink GetObjectSink(MarshalByRefObject obj, IMessageSink next)
        {
            // Each object gets its own sink, but all of these sinks share the one handlers array.
            return new AopMessageSink(next, messageHandlers);
        }

        public bool IsNewContextOK(Context newCtx)
        {
            // Returning true raises no objection to any new context.
            return true;
        }

        public void Freeze(Context newCtx)
        {
        }

        public string Name
        {
            // The name is the class name, AopProperty, for every instance.
            get { return GetType().Name; }
        }
    }
}
