/*
 * Defines an interface-only attribute with five string settings and an Ignore flag; any string
 * left unset is null, and Ignore is false.
 */
using System;


namespace CylaLia.AppEngine.DataAnnotations
{
    [AttributeUsage(AttributeTargets.Interface)]
    public class AppEngineUDOBeanAttribute : Attribute
    {
        public string ObjectType;
        public string ObjectCode;
        public string TableName;
        public string UDOVersion;
        public string ExcludedHttpMethods;
        public bool Ignore = false;
    }
}
