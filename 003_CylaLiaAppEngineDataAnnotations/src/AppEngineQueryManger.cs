/*
 * Defines a class-only attribute with one Ignore flag, false by default.
 */
using System;


namespace CylaLia.AppEngine.DataAnnotations
{
    [AttributeUsage(AttributeTargets.Class)]
    public class AppEngineQueryManger : Attribute
    {
        public bool Ignore = false;
    }
}
