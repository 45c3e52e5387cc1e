using System;

namespace Jalrinor.Aop
{
    [System.AttributeUsage(System.AttributeTargets.Property)]
    public class AopPrefAttribute : Attribute
    {
        public string Key { get; set; }
        public object DefaultValue { get; set; }
    }
}
