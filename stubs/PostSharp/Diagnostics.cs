// Compile-only stand-in for PostSharp: PostSharp.Patterns.Diagnostics (logging attributes, levels,
// LoggingServices and its verbosity calls). Without a weaver the attributes log nothing.
using System;
using PostSharp.Extensibility;

namespace PostSharp.Patterns.Diagnostics
{
    public enum LogLevel
    {
        None = 0,
        Trace = 1,
        Debug = 2,
        Info = 3,
        Warning = 4,
        Error = 5,
    }

    [Flags]
    public enum LogOptions
    {
        None = 0,
        ForceLogging = 1,
    }

    [Flags]
    public enum LogMessageKind
    {
        None = 0,
        Parameters = 1,
        Result = 2,
        Exception = 4,
    }

    [AttributeUsage(AttributeTargets.Assembly | AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Interface
        | AttributeTargets.Method | AttributeTargets.Constructor | AttributeTargets.Property | AttributeTargets.Event | AttributeTargets.Enum,
        AllowMultiple = true, Inherited = false)]
    public class LogAttribute : MulticastAttribute
    {
        public LogAttribute() { }

        public LogAttribute(string profileName) { ProfileName = profileName; }

        public LogAttribute(LogLevel level) { Level = level; }

        public string ProfileName { get; set; }
        public LogLevel Level { get; set; }
        public bool SkipNonPublic { get; set; }
        public bool AttributeSuppressSecondaryLogging { get; set; }
    }

    [AttributeUsage(AttributeTargets.All, AllowMultiple = true, Inherited = false)]
    public class LogExceptionAttribute : MulticastAttribute
    {
        public LogExceptionAttribute() { }

        public LogExceptionAttribute(LogLevel level) { Level = level; }

        public LogLevel Level { get; set; }
    }

    [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.ReturnValue | AttributeTargets.Property
        | AttributeTargets.Field | AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Method)]
    public sealed class NotLoggedAttribute : Attribute
    {
    }

    /// <summary>
    /// Source that a class writes its own error messages through. Without the PostSharp runtime the
    /// messages go to System.Diagnostics.Trace.
    /// </summary>
    public class LoggingSource
    {
        public LoggingSource(Type type) { SourceType = type; }

        public Type SourceType { get; }

        public void LogError(string message) => System.Diagnostics.Trace.TraceError("{0}: {1}", SourceType, message);

        public void LogError(Exception exception) => System.Diagnostics.Trace.TraceError("{0}: {1}", SourceType, exception);
    }

    public static class FormattedMessageBuilder
    {
    }

    public static class LoggingServices
    {
        public static LoggingBackend DefaultBackend { get; set; }
    }

    public abstract class LoggingBackend
    {
        protected LoggingBackend() { DefaultVerbosity = new LoggingVerbosityConfiguration(); }

        public LoggingVerbosityConfiguration DefaultVerbosity { get; }
    }

    public class LoggingVerbosityConfiguration
    {
        /// <summary>
        /// These calls do nothing in this stub; in PostSharp they set the lowest level that gets
        /// logged, either overall or for a namespace.
        /// </summary>
        public void SetMinimalLevel(LogLevel level) { }

        public void SetMinimalLevelForNamespace(LogLevel level, string @namespace) { }

        public void SetMinimalLevelForNamespace(LogLevel level, string @namespace, string role) { }
    }
}

namespace PostSharp.Patterns.Diagnostics.Backends.NLog
{
    public class NLogLoggingBackend : LoggingBackend
    {
        /// <summary>
        /// This stub only keeps the factory, while PostSharp's backend writes its log records
        /// through it.
        /// </summary>
        public NLogLoggingBackend(global::NLog.LogFactory logFactory) { LogFactory = logFactory; }

        public global::NLog.LogFactory LogFactory { get; }
    }
}

namespace PostSharp.Patterns.Diagnostics.Formatters
{
    public class LoggingFormattingRole : PostSharp.Patterns.Formatters.FormattingRole
    {
    }
}
