using System;
using System.IO;
using CylaLia.ServiceManager.Core;
using CylaLia.ServiceManager.Core.Models;
using Xunit;

namespace CylaLia.ServiceManager.Core.Tests
{
    // CoreFactory itself cannot run under Mono: its settings reader also shows a WPF MessageBox,
    // and Mono has no PresentationFramework. These tests drive the settings file through the
    // Serializer and models that CoreFactory uses, with the same file layout.
    public class ServiceManagerCoreTests : IDisposable
    {
        /// <summary>
        /// Every test instance gets its own temporary folder, removed with its contents in Dispose.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "sm-core-" + Guid.NewGuid().ToString("N"));

        public ServiceManagerCoreTests() { Directory.CreateDirectory(dir); }

        public void Dispose() { Directory.Delete(dir, true); }

        [Fact]
        public void SettingsFileMapsServiceToSettingsProgram()
        {
            var file = Path.Combine(dir, "ConfigSettings.xml");
            var model = new ConfigModel { AutoAllocateLicenses = true };
            // An empty Settingsexecution is written and read back without error.
            model.ServiceModelList.Add(new ServiceModel { WindowsServicename = "CylaLia Label Service", Path = "CylaLia.ServiceManager.NorraDor.exe", Settingsexecution = "" });

            new Serializer().SerializeObject(file, model);
            var xml = File.ReadAllText(file);
            var read = new Serializer().DeSerializeObject<ConfigModel>(file);

            // The element names pin the file layout that CoreFactory reads.
            Assert.Contains("<ConfigParameters", xml);
            Assert.Contains("<Config>", xml);
            Assert.Contains("<Service>", xml);
            Assert.True(read.AutoAllocateLicenses);
            var service = Assert.Single(read.ServiceModelList);
            Assert.Equal("CylaLia Label Service", service.WindowsServicename);
            Assert.Equal("CylaLia.ServiceManager.NorraDor.exe", service.Path);
        }

        [Fact]
        public void BrokenSettingsFileAndFailedWriteReachCaller()
        {
            var broken = Path.Combine(dir, "broken.xml");
            File.WriteAllText(broken, "<ConfigParameters><Config>");
            // A truncated file must surface as an exception, not as an empty model.
            Assert.Throws<InvalidOperationException>(() => new Serializer().DeSerializeObject<ConfigModel>(broken));

            var unwritable = Path.Combine(dir, "missing", "ConfigSettings.xml");
            // The parent folder does not exist, so the write fails and no file is left behind.
            Assert.Throws<DirectoryNotFoundException>(() => new Serializer().SerializeObject(unwritable, new ConfigModel()));
            Assert.False(File.Exists(unwritable));
        }

        [Fact]
        public void LogExWritesTodaysFileWithInnerException()
        {
            // Today's log may already exist. It is deleted afterwards only if this test created
            // it.
            var existed = File.Exists(ErrorLogger.Filepath);
            var marker = Guid.NewGuid().ToString("N");
            try
            {
                ErrorLogger.LogEx(new Exception("outer", new InvalidOperationException("inner " + marker)), "msg " + marker);

                // The log file is named after today's date, for example 20240131.txt.
                Assert.Equal(DateTime.Today.ToString("yyyyMMdd") + ".txt", Path.GetFileName(ErrorLogger.Filepath));
                var text = File.ReadAllText(ErrorLogger.Filepath);
                Assert.Contains("msg " + marker, text);
                // The inner exception is written under its own separator line.
                Assert.Contains("/////////////Inner Exception////////////////", text);
            }
            finally
            {
                if (!existed) File.Delete(ErrorLogger.Filepath);
            }
        }
    }
}
