/*
 * Key and default value that PrefMessageHandler uses to persist a property; without a Key, a name
 * is derived.
 */
using System;

namespace Jalrinor.Aop
{
    [AttributeUsage(AttributeTargets.Property)]
    public class AopPrefAttribute : Attribute
    {
        public string Key { get; set; }
        public object DefaultValue { get; set; }
    }
}
