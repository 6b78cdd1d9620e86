/*
 * Declares an empty marker attribute allowed on both classes and methods.
 */
using System;

namespace CylaLia.AppEngine.Base.Infrastructure.Annotation
{
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method)]
    public class AppEngineExcludeInProdAttribute : Attribute
    {
    }
}
