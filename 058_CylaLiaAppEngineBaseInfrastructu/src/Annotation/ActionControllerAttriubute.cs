/*
 * Declares an empty marker attribute that may be placed only on classes.
 */
using System;

namespace CylaLia.AppEngine.Base.Infrastructure.Annotation
{
    [AttributeUsage(AttributeTargets.Class)]
    public class ActionControllerAttriubute : Attribute
    {
    }
}
