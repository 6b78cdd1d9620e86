/*
 * Defines a marker attribute with no members that can be applied only to properties.
 */
using System;


namespace CylaLia.AppEngine.DataAnnotations
{
    [AttributeUsage(AttributeTargets.Property)]
    public class AppEnginePropertyIgnoreAttribute : Attribute
    {
    }
}
