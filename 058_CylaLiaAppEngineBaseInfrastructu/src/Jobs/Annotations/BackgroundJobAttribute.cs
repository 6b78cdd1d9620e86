/*
 * Class attribute marking a job as a plain background job; it adds nothing to JobAttribute beyond
 * its constructors.
 */
using System;
using System.Data.Common;

namespace CylaLia.AppEngine.Base.Infrastructure.Jobs.Annotations
{
    [AttributeUsage(AttributeTargets.Class)]
    public class BackgroundJobAttribute : JobAttribute
    {
        public BackgroundJobAttribute()
        {
        }
        /// <summary>
        /// enabledByDefault is passed on, but the base constructor does not store it.
        /// </summary>
        [Obsolete]
        public BackgroundJobAttribute(string jobId, string description, bool enabledByDefault)
            : base(jobId, description, enabledByDefault)
        {
        }
        public BackgroundJobAttribute(string jobId, string description)
            : base(jobId, description)
        {
        }
    }
}
