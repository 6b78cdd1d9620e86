/*
 * Defines another marker attribute with no members, restricted to properties.
 */
using System;

    namespace CylaLia.AppEngine.DataAnnotations
{
    [AttributeUsage(AttributeTargets.Property)]
    public class AppEnginePropertyReadOnlyAttribute : Attribute
    {
    }
}
