/*
 * Reflection lookups for the AOP message handlers, each memoised in a static dictionary: one
 * shared handler instance per handler type, the property behind a get_/set_ call, and an attribute
 * per (method, attribute type) pair. Handlers call IsSetMethod or IsGetMethod first, then
 * GetPropertyInfo or GetAttr with the same call message. A miss is cached as well, so reflection
 * runs at most once per key.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Remoting.Messaging;

namespace Jalrinor.Aop
{
    public class AopAttributeHelper
    {
        /// <summary>
        /// Because instances are cached here, every object and class naming the same handler type
        /// shares one handler and any state it holds.
        /// </summary>
        private static Dictionary<Type, IMessageHandler> sMsgHandlerDict = new Dictionary<Type, IMessageHandler>();
        private static Dictionary<MethodBase, PropertyInfo> sPropDict = new Dictionary<MethodBase, PropertyInfo>();
        private static Dictionary<KeyValuePair<MethodBase, Type>, Attribute> sAttrDict = new Dictionary<KeyValuePair<MethodBase, Type>, Attribute>();

        public static IMessageHandler GetMessageHandler(Type type)
        {
            IMessageHandler handler = null;
            if (!sMsgHandlerDict.TryGetValue(type,out handler))
            {
                // Activator.CreateInstance needs a public parameterless constructor; a type that
                // is not an IMessageHandler is stored as null.
                handler = Activator.CreateInstance(type) as IMessageHandler;
                sMsgHandlerDict.Add(type, handler);
            }
            return handler;
        }

        public static AopMethodAttribute GetMethodAttr(IMethodCallMessage callMsg)
        {
            Attribute attr = null;
            var key = new KeyValuePair<MethodBase, Type>(callMsg.MethodBase, typeof(AopMethodAttribute));
            if (!sAttrDict.TryGetValue(key, out attr))
            {
                // This reads the attribute from the called method itself, while GetPropertyAttr
                // and GetAttr read it from the property behind the accessor.
                attr = Attribute.GetCustomAttribute(callMsg.MethodBase, typeof(AopMethodAttribute));
                sAttrDict.Add(key, attr);
            }

            return attr as AopMethodAttribute;
        }

        public static AopPropertyAttribute GetPropertyAttr(IMethodCallMessage callMsg)
        {
            Attribute attr = null;
            var key = new KeyValuePair<MethodBase, Type>(callMsg.MethodBase, typeof(AopPropertyAttribute));
            if (!sAttrDict.TryGetValue(key,out attr))
            {
                PropertyInfo prop = GetPropertyInfo(callMsg);
                attr = Attribute.GetCustomAttribute(prop, typeof(AopPropertyAttribute));
                sAttrDict.Add(key, attr);
            }

            return attr as AopPropertyAttribute;
        }

        public static T GetAttr<T>(IMethodCallMessage callMsg) where T : Attribute
        {
            Attribute attr = null;
            var key = new KeyValuePair<MethodBase, Type>(callMsg.MethodBase, typeof(T));
            if (!sAttrDict.TryGetValue(key, out attr))
            {
                PropertyInfo prop = GetPropertyInfo(callMsg);
                // Attribute.GetCustomAttribute also matches subclasses of T, so
                // GetAttr<AopFlurryAttribute> also returns an AopFlurryIntAttribute.
                attr = Attribute.GetCustomAttribute(prop, typeof(T));
                sAttrDict.Add(key, attr);
            }

            return attr as T;
        }

        public static PropertyInfo GetPropertyInfo(IMethodCallMessage callMsg)
        {
            PropertyInfo propInfo = null;
            if (!sPropDict.TryGetValue(callMsg.MethodBase,out propInfo))
            {
                var type = Type.GetType(callMsg.TypeName);
                // Substring(4) drops the four-character accessor prefix, for example set_propInt
                // gives propInt, so the call must be a property accessor.
                propInfo = type.GetProperty(callMsg.MethodName.Substring(4));
                sPropDict.Add(callMsg.MethodBase, propInfo);
            }
            return propInfo;
        }

        public static bool IsSetMethod(IMessage message)
        {
            bool result = false;
            if (message is IMethodCallMessage)
            {
                var methodCallMessage = message as IMethodCallMessage;
                // Compiled property accessors are named set_X and get_X; an ordinary method such
                // as Test1 matches neither check.
                if (methodCallMessage.MethodName.StartsWith("set_"))
                {
                    result = true;
                }
            }
            return result;
        }

        public static bool IsGetMethod(IMessage message)
        {
            bool result = false;
            if (message is IMethodCallMessage)
            {
                var methodCallMessage = message as IMethodCallMessage;
                if (methodCallMessage.MethodName.StartsWith("get_"))
                {
                    result = true;
                }
            }
            return result;
        }
    }
}
