/*
 * Property marker carrying a Test string, read through AopAttributeHelper.GetPropertyAttr.
 */
using System;
using System.Runtime.Remoting.Activation;
using System.Runtime.Remoting.Contexts;

namespace Jalrinor.Aop
{
    [AttributeUsage(AttributeTargets.Property)]
    public class AopPropertyAttribute : Attribute
    {
        public AopPropertyAttribute()
        {
        }

        public string Test { get; set; }
    }
}
