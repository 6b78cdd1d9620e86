/*
 * Defines a method-only attribute with one Ignore flag, false unless set by name.
 */
using System;


namespace CylaLia.AppEngine.DataAnnotations
{
    [AttributeUsage(AttributeTargets.Method)]
    public class AppEngineActionTigger : Attribute
    {
        public bool Ignore = false;
    }
}
