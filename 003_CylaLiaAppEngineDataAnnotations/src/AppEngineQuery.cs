/*
 * Defines an attribute for methods or interfaces with an Ignore flag and a QueryPath string that
 * stays null unless set.
 */
using System;


namespace CylaLia.AppEngine.DataAnnotations
{
    [AttributeUsage(AttributeTargets.Method|AttributeTargets.Interface)]
    public class AppEngineQuery : Attribute
    {
        public bool Ignore = false;
        public string QueryPath;
    }
}
