/*
 * Defines an interface-only attribute with three strings; Parent is set to null explicitly, which
 * is the same default the other two get.
 */
using System;


namespace CylaLia.AppEngine.DataAnnotations
{
    [AttributeUsage(AttributeTargets.Interface)]
    public class AppEngineUDOChildBeanAttribute : Attribute
    {
        public string Parent = null;
        public string ObjectCode;
        public string TableName;
    }
}
