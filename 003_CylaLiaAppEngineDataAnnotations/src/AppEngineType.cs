/*
 * Defines an attribute for enums or interfaces that carries a TypeName string, null unless set.
 */
using System;

namespace CylaLia.AppEngine.DataAnnotations
{
    [AttributeUsage(AttributeTargets.Enum | AttributeTargets.Interface)]
    public class AppEngineType : Attribute
    {
        public string TypeName;
    }
}
