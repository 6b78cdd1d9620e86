/*
 * Method-only attribute with four public HTTP verb flags (GET, POST, PUT, PATCH), each true until
 * explicitly set false.
 */
using System;

namespace CylaLia.AppEngine.DataAnnotations
{
    [AttributeUsage(AttributeTargets.Method)]
    public class AppEngineCustomControllerMethodAttribute : Attribute
    {
        public bool GET = true;
        public bool POST = true;
        public bool PUT = true;
        public bool PATCH = true;

    }
}
