/*
 * Marks a method; TestMessageHandler logs its Test text through GetMethodAttr.
 */
using System;

namespace Jalrinor.Aop
{
    [AttributeUsage(AttributeTargets.Method)]
    public class AopMethodAttribute : Attribute
    {
        public string Test { get; set; }
    }
}
