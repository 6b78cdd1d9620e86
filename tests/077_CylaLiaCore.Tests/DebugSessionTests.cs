using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using CylaLia.Core.DI.Database;
using CylaLia.Core.Diagnostics;
using CylaLia.Core.Diagnostics.Configuration;
using PostSharp.Patterns.Diagnostics;
using PostSharp.Patterns.Diagnostics.Backends.NLog;
using Xunit;

namespace CylaLia.Core.Tests
{
    public class DebugSessionTests
    {
        [Fact]
        public void DebugSessionSetsUpLoggingAndPacksWhatItCollected()
        {
            using (var db = new TestCompany())
            {
                var session = new DebugSession(db.Token)
                    .AddSettings(new List<LogNamespaceConfig> { new LogNamespaceConfig { Namespace = "CylaLia.Core", Level = LogLevel.Debug } });

                // Starting a collection switches the default logging backend to NLog. The check
                // after Stop shows that the session clears it again to null.
                session.StartCollectingAll();
                Assert.Equal(DebugStatus.Collecting, session.Status);
                Assert.IsType<NLogLoggingBackend>(LoggingServices.DefaultBackend);
                NLog.LogManager.GetLogger("CoreTests").Info("written while collecting");
                // This query is what Queries.json has to record. Its table name is the text the
                // package check looks for.
                QueryManager.ExecuteSimpleQuery<string>(db.Token, "OADM", "CompnyName");
                string package = session.Stop();

                Assert.Equal(DebugStatus.Stoped, session.Status);
                Assert.Null(LoggingServices.DefaultBackend);
                using (var zip = ZipFile.OpenRead(package))
                {
                    Assert.Contains("written while collecting", Read(zip, "_Log_.json"));
                    Assert.Contains("OADM", Read(zip, "Queries.json"));
                    Assert.Contains(db.Name, Read(zip, "SysInfo.txt"));
                }
                // Stop leaves the package and the debug directory on disk, so the test removes
                // both.
                File.Delete(package);
                Directory.Delete(session.DebugDirectory, true);
            }
        }

        private static string Read(ZipArchive zip, string name)
        {
            // First throws when the package lacks the named entry, which fails the test at that
            // entry.
            using (var reader = new StreamReader(zip.Entries.First(e => e.Name == name).Open()))
                return reader.ReadToEnd();
        }
    }
}
