/*
 * Backs intercepted properties with Unity PlayerPrefs. After a setter runs, Set writes the
 * assigned value under a key; after a getter runs, Get reads that key and replaces the return
 * message, so readers see the stored value instead of the field. Key and default come from an
 * AopPrefAttribute when present. The types string, int, long, float, bool and DateTime are
 * handled, and any other type leaves the call untouched.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using Jalrinor.Aop;
using UnityEngine;
using System.Runtime.InteropServices;

public class PrefMessageHandler : IMessageHandler
{
    /// <summary>
    /// The handler instance is shared by all objects through AopAttributeHelper's cache, so this
    /// single lock serialises every Set.
    /// </summary>
    private object lockObj = new object();
    public void Get(IMessage message, ref IMessage returnMessage)
    {
        var methodCallMessage = message as IMethodCallMessage;
        var propInfo = AopAttributeHelper.GetPropertyInfo(methodCallMessage);
        object result = null;
        if (propInfo != null)
        {
            // For int and float the default must be boxed as that exact type, for example 54321 or
            // 1.1f, because unboxing needs an exact match; string, long and DateTime defaults go
            // through ToString, so a string default works for them.
            var defaultValue = GetDefaultValue(methodCallMessage, propInfo);
            if (propInfo.PropertyType == typeof(string))
            {
                if (defaultValue != null)
                {
                    result = PlayerPrefs.GetString(GetKey(methodCallMessage, propInfo), defaultValue.ToString());
                }
                else
                {
                    result = PlayerPrefs.GetString(GetKey(methodCallMessage, propInfo));
                }
            }
            else if (propInfo.PropertyType == typeof(int))
            {
                if (defaultValue != null)
                {
                    result = PlayerPrefs.GetInt(GetKey(methodCallMessage, propInfo), (int)defaultValue);
                }
                else 
                {
                    result = PlayerPrefs.GetInt(GetKey(methodCallMessage, propInfo));
                }
            }
            else if (propInfo.PropertyType == typeof(long))
            {
                // PlayerPrefs has no long type, so longs are stored as text and parsed back. A
                // missing key with no default reads as an empty string, which long.Parse rejects;
                // SyncPostprocess logs the exception and the getter's own value is returned.
                if (defaultValue != null)
                {
                    result = long.Parse(PlayerPrefs.GetString(GetKey(methodCallMessage, propInfo), defaultValue.ToString()));
                }
                else
                {
                    result = long.Parse(PlayerPrefs.GetString(GetKey(methodCallMessage, propInfo)));
                }
            }
            else if (propInfo.PropertyType == typeof(float))
            {
                if (defaultValue != null)
                {
                    result = PlayerPrefs.GetFloat(GetKey(methodCallMessage, propInfo), (float)defaultValue);
                }
                else
                {
                    result = PlayerPrefs.GetFloat(GetKey(methodCallMessage, propInfo));
                }
            }
            else if (propInfo.PropertyType == typeof(bool))
            {
                if (defaultValue != null)
                {
                    // Bools are stored as 1 or 0, and the default is converted the same way, so a
                    // default of true gives 1 and reads back as true when the key is missing.
                    result = PlayerPrefs.GetInt(GetKey(methodCallMessage, propInfo), (bool)defaultValue ? 1 : 0) == 1;
                }
                else
                {
                    result = PlayerPrefs.GetInt(GetKey(methodCallMessage, propInfo)) == 1;
                }
            }
            else if (propInfo.PropertyType == typeof(DateTime))
            {
                if (defaultValue != null)
                {
                    // DateTime is written with ToString and read with DateTime.Parse, so both use
                    // the current culture's format.
                    result = DateTime.Parse(PlayerPrefs.GetString(GetKey(methodCallMessage, propInfo), defaultValue.ToString()));
                }
                else 
                {
                    result = DateTime.Parse(PlayerPrefs.GetString(GetKey(methodCallMessage, propInfo)));
                }
            }
        }
        // Result stays null only when there is no property or its type is not one of the six
        // above; then the getter's own return message is kept.
        if(result != null)
        {
            returnMessage = new ReturnMessage(result, methodCallMessage.Args, methodCallMessage.ArgCount, methodCallMessage.LogicalCallContext, methodCallMessage);
        }
    }

    public void Set(IMessage message)
    {
        lock (lockObj)
        {
            // Args[0] is the value passed to the setter; the real setter has already run, so the
            // field and the pref both end up holding it.
            var methodCallMessage = message as IMethodCallMessage;
            var propInfo = AopAttributeHelper.GetPropertyInfo(methodCallMessage);
            if (propInfo != null)
            {
                if (propInfo.PropertyType == typeof(string))
                {
                    PlayerPrefs.SetString(GetKey(methodCallMessage, propInfo), methodCallMessage.Args[0].ToString());
                }
                else if (propInfo.PropertyType == typeof(int))
                {
                    PlayerPrefs.SetInt(GetKey(methodCallMessage, propInfo), (int)methodCallMessage.Args[0]);
                }
                else if (propInfo.PropertyType == typeof(long))
                {
                    PlayerPrefs.SetString(GetKey(methodCallMessage, propInfo), methodCallMessage.Args[0].ToString());
                }
                else if (propInfo.PropertyType == typeof(float))
                {
                    PlayerPrefs.SetFloat(GetKey(methodCallMessage, propInfo), (float)methodCallMessage.Args[0]);
                }
                else if (propInfo.PropertyType == typeof(bool))
                {
                    PlayerPrefs.SetInt(GetKey(methodCallMessage, propInfo), (bool)methodCallMessage.Args[0] ? 1 : 0);
                }
                else if (propInfo.PropertyType == typeof(DateTime))
                {
                    PlayerPrefs.SetString(GetKey(methodCallMessage, propInfo), methodCallMessage.Args[0].ToString());
                }
            }
        }
    }

    /// <summary>
    /// 获取Key
    /// </summary>
    /// <param name="message"></param>
    /// <param name="propertyInfo"></param>
    /// <returns></returns>
    public string GetKey(IMethodCallMessage message, PropertyInfo propertyInfo)
    {
        try 
        {
            var prefAttr = AopAttributeHelper.GetAttr<AopPrefAttribute>(message);
            if (prefAttr != null && !string.IsNullOrEmpty(prefAttr.Key))
            {
                return prefAttr.Key;
            }
            // Without a Key, the name is the type name up to its first comma, then an underscore,
            // then the accessor name with get and set removed, so both accessors share it: for
            // type T and set_propInt it is T__propInt.
            return message.TypeName.Split(',')[0] + "_" + message.MethodName.Replace("get", string.Empty).Replace("set", string.Empty);
        }
        catch(Exception e)
        {
            Dev.Log.E(e);
            // If the lookup throws, the error is logged and the whole type name, commas included,
            // is used as the prefix.
            return message.TypeName + "_" + message.MethodName.Replace("get", string.Empty).Replace("set", string.Empty);
        }
    }

    /// <summary>
    /// 获取默认值
    /// </summary>
    /// <param name="message"></param>
    /// <param name="propertyInfo"></param>
    /// <returns></returns>
    public object GetDefaultValue(IMethodCallMessage message, PropertyInfo propertyInfo)
    {
        var prefAttr = AopAttributeHelper.GetAttr<AopPrefAttribute>(message);
        if(prefAttr != null)
        {
            // DefaultValue may itself be null, which Get treats the same as having no attribute.
            return prefAttr.DefaultValue;
        }
        return null;
    }

    public void SyncPostprocess(IMessage message, ref IMessage returnMessage)
    {
        try
        {
            // A getter is handled only when the call returned an IMethodReturnMessage; a setter
            // needs only the call message.
            if (returnMessage is IMethodReturnMessage && AopAttributeHelper.IsGetMethod(message))
            {
                Get(message, ref returnMessage);
            }
            else if (message is IMethodCallMessage && AopAttributeHelper.IsSetMethod(message))
            {
                Set(message);
            }
        }
        catch (Exception e)
        {
            // Exceptions are logged and swallowed, so a failed read or write keeps the original
            // return message and the call still completes.
            Dev.Log.E(e);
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
