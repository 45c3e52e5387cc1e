/*
 * Sends the Flurry event Key with one parameter, also named Key, holding the assigned value as
 * text, for example True or False; the LogOnce check works as in the base class.
 */
using System;
using System.Collections.Generic;

namespace Jalrinor.Aop
{
    [AttributeUsage(AttributeTargets.Property)]
    public class AopFlurryBoolAttribute : AopFlurryAttribute
    {
        public AopFlurryBoolAttribute()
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
            dic.Add(Key, obj.ToString());
            FlurryAgent.Instance.logEvent(Key, dic);
        }
    }
}
