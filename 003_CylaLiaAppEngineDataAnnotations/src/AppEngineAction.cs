/*
 * Defines an attribute that only interfaces can carry, with one Ignore flag that defaults to
 * false.
 */
using System;

namespace CylaLia.AppEngine.DataAnnotations
{
    [AttributeUsage(AttributeTargets.Interface)]
    public class AppEngineAction : Attribute
    {
        public bool Ignore = false; 
    }
}
