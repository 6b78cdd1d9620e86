/*
 * Declares two serializable exceptions for an app engine that is not configured or not responding,
 * each with the usual message, inner-exception and serialization constructors. It also declares
 * JobInfo, a small internal holder pairing a plugin and job id with a running flag.
 */
using System;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.Core.AppEngine.Jobs
{
    [global::System.Serializable]
    public class AppEngineNotConfiguredException : Exception
    {
        public AppEngineNotConfiguredException() : base() { }

        public AppEngineNotConfiguredException(string message) : base(message) { }

        public AppEngineNotConfiguredException(string message, System.Exception inner) : base(message, inner) { }

        /// <summary>
        /// Called by the runtime when the exception is deserialized, restoring the base Exception
        /// state from info.
        /// </summary>
        [Log("detailed")]
        protected AppEngineNotConfiguredException(
            System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
    }

    [global::System.Serializable]
    public class AppEnginNotRespondingException : Exception
    {
        public AppEnginNotRespondingException() : base() { }

        public AppEnginNotRespondingException(string message) : base(message) { }

        public AppEnginNotRespondingException(string message, System.Exception inner) : base(message, inner) { }

        [Log("detailed")]
        protected AppEnginNotRespondingException(
            System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
    }

    /// <summary>
    /// Plain mutable holder with no behaviour of its own.
    /// </summary>
    internal class JobInfo
    {
        public bool IsRunning { get; set; }

        public string PluginId { get; set; }

        public string JobId { get; set; }
    }
}
