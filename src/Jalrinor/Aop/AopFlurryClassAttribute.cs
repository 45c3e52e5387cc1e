/*
 * Sends the Flurry event Key with one parameter per public field of the assigned object, named
 * after the field and holding its value as text. A null object sends the event with no parameters,
 * and LogOnce works as in the base class.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace Jalrinor.Aop
{
    [AttributeUsage(AttributeTargets.Property)]
    public class AopFlurryClassAttribute : AopFlurryAttribute
    {
        public AopFlurryClassAttribute()
        {
        }

        public override void LogEvent(object obj)
        {
            if (LogOnce && Logged)
            {
                return;
            }
            if (LogOnce)
            {
                Logged = true;
            }
            var dic = new Dictionary<string, string>();
            var infos = obj == null ? new FieldInfo[0] : obj.GetType().GetFields();
            foreach(var info in infos)
            {
                var key = info.Name;
                var value = Convert.ToString(info.GetValue(obj));
                dic.Add(key, value);
            }
            FlurryAgent.Instance.logEvent(Key, dic);
        }        
    }
}
