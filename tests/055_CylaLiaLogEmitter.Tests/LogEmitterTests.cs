using System.Collections.Generic;
using CylaLia.LogEmitter;
using NLog;
using NLog.Config;
using Xunit;

namespace CylaLia.LogEmitter.Tests
{
    public class LogEmitterTests
    {
        [Fact]
        public void NLogEntryReachesSubscriberThroughUILogTarget()
        {
            // The target is found by its configured type name, as an NLog.config would name it.
            ConfigurationItemFactory.Default.RegisterItemsFromAssembly(typeof(LogMessageEmiter).Assembly);
            var factory = new LogFactory();
            var config = new XmlLoggingConfiguration(System.Xml.XmlReader.Create(new System.IO.StringReader(
                "<nlog><targets><target name='ui' type='UILogTarget' layout='${level}|${message}'/></targets>" +
                "<rules><logger name='*' minlevel='Debug' writeTo='ui'/></rules></nlog>")), null, factory);
            factory.Configuration = config;

            var received = new List<LogEventArgs>();
            // MessageRised is static, so the handler is removed in finally; otherwise it would go
            // on collecting entries from other tests.
            LogMessageRecived handler = e => received.Add(e);
            LogMessageEmiter.MessageRised += handler;
            try
            {
                factory.GetLogger("t").Info("hello {0}", 42);
                // Flush so the entry has reached the target before the entries are counted.
                factory.Flush();
            }
            finally { LogMessageEmiter.MessageRised -= handler; }

            Assert.Single(received);
            Assert.Equal("Info|hello 42", received[0].FormattedMessage);
            Assert.Equal(LogLevel.Info, received[0].LogInfo.Level);
        }

        [Fact]
        public void EntryWithoutSubscriberIsDropped()
        {
            // With no subscriber the call must simply return. The test fails only if it throws.
            LogMessageEmiter.RegisterMessage(LogEventInfo.Create(LogLevel.Warn, "x", "m"), "m");
        }
    }
}
