/*
 * Sends the Flurry event Key with the assigned value placed in a bucket defined by Range, which
 * must be non-empty and ascending; obj must be a boxed int.
 */
using System;
using System.Collections.Generic;

namespace Jalrinor.Aop
{
    [AttributeUsage(AttributeTargets.Property)]
    public class AopFlurryIntAttribute : AopFlurryAttribute
    {
        public AopFlurryIntAttribute()
        {
        }

        public int[] Range { get; set; }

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
            var i = (int)obj;
            var str = Range[Range.Length - 1] + "+";
            var dic = new Dictionary<string, string>();
            for(var n = 0; n < Range.Length; n++)
            {
                // The first boundary above i picks the bucket: with Range {10, 20, 30}, 5 gives
                // 10-, 10 and 15 give 10~20, and 30 or more keeps the default 30+.
                if(Range[n] > i)
                {
                    if(n == 0)
                    {
                        str = Range[0] + "-";
                    }
                    else 
                    {
                        str = Range[n - 1] + "~" + Range[n];
                    }
                    break;
                }
            }
            dic.Add(Key, str);
            FlurryAgent.Instance.logEvent(Key, dic);
        }
    }
}
