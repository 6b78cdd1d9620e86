/*
 * Declares an empty marker attribute that may be placed only on methods.
 */
using System;

namespace CylaLia.AppEngine.Base.Infrastructure.Annotation
{
    [AttributeUsage(AttributeTargets.Method)]
    public class FileUploadAttriubute : Attribute
    {
    }
}
