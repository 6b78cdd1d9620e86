/*
 * Defines a property-only attribute with five public settings, given as named arguments; any
 * setting left out stays 0, false or null.
 */
using System;

namespace CylaLia.AppEngine.DataAnnotations
{
    [AttributeUsage(AttributeTargets.Property)]
    public class AppEnginePropertyAttribute : Attribute
    {
        public int Priority;
        public bool IsMasterKey;
        public string ParentKey;
        public bool Required;
        public bool Autogenerate;
    }
}
