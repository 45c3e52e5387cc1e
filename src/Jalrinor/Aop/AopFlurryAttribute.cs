/*
 * Property attribute that sends a Flurry event named Key. LogOnce limits it to once per device by
 * keeping a flag in PlayerPrefs under the same Key. Subclasses override LogEvent to add parameters
 * built from the assigned value.
 */
using System;
using System.ComponentModel;
using UnityEngine;

namespace Jalrinor.Aop
{
    [AttributeUsage(AttributeTargets.Property)]
    public class AopFlurryAttribute : Attribute
    {
        public AopFlurryAttribute()
        {
        }

        /// <summary>
        /// 日志记录的key
        /// </summary>
        public string Key { get; set; }

        /// <summary>
        /// 是否只记录一次
        /// </summary>
        [DefaultValue(false)]
        public bool LogOnce { get; set; }

        /// <summary>
        /// 是否已经记录
        /// </summary>
        public bool Logged
        {
            get
            {
                return PlayerPrefs.GetInt(Key, 0) == 1;
            }
            set
            {
                // The assigned value is ignored: setting Logged always writes 1, so it cannot be
                // cleared through this setter.
                PlayerPrefs.SetInt(Key, 1);
            }
        }

        public virtual void LogEvent(object obj)
        {
            if (LogOnce && Logged)
            {
                return;
            }
            if (LogOnce)
            {
                Logged = true;
            }
            FlurryAgent.Instance.logEvent(Key);
        }
    }
}
