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
            base.LogEvent(obj);
            var dic = new Dictionary<string, string>();
            var infos = obj.GetType().GetFields();
            foreach(var info in infos)
            {
                var key = info.Name;
                var value = info.GetValue(obj).ToString();
                dic.Add(key, value);
            }
            FlurryAgent.Instance.logEvent(Key, dic);
        }        
    }
}
