using System;

namespace Jalrinor.Aop
{
    [System.AttributeUsage(System.AttributeTargets.Method)]
    public class AopMethodAttribute : Attribute
    {
        public string Test { get; set; }
    }
}
