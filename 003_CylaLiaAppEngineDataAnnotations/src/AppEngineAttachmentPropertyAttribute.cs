/*
 * Property-only attribute that carries a settable Name string, null unless assigned.
 */
using System;

namespace CylaLia.AppEngine.DataAnnotations
{
    [AttributeUsage(AttributeTargets.Property)]
    public class AppEngineAttachmentPropertyAttribute : Attribute
    {
        public string Name { get; set; }
    }
}
