/*
 * Each handler gets the call message; the synchronous post step receives the return message by
 * ref, so a handler can replace it.
 */
using System.Runtime.Remoting.Messaging;

namespace Jalrinor.Aop
{
    /// <summary>
    /// 消息处理器：AopMessageSink在每次调用前后调用它
    /// </summary>
    public interface IMessageHandler
    {
        void SyncPreprocess(IMessage message);

        void SyncPostprocess(IMessage message, ref IMessage returnMessage);

        void AsyncPreprocess(IMessage message);

        void AsyncPostprocess(IMessage message, ref IMessageCtrl messageCtrl);
    }
}
