using System;
using System.Linq;
using System.Threading;
using CylaLia.RFIDBase;
using Xunit;

namespace NorlaBex.Tests
{
    public class ReaderTests
    {
        [Fact]
        public void SampleReaderRaisesItsReadEventWhileStarted()
        {
            IRFIDCustomReader reader = new NorlaBexReader();
            var settings = reader.GetDefaultSettings();
            // At 50 the sample reader raises its event well within the 5-second wait below.
            settings.Parameters.First(p => p.Name == "Time1").Value = "50";
            string uid = null;
            using (var read = new ManualResetEventSlim())
            {
                // The handler is attached before Start, so the first read cannot be missed.
                reader.BarcodeReaded += (s, e) => { uid = e.RFIDUID; read.Set(); };
                reader.Initialize(settings);
                reader.Start();
                try
                {
                    Assert.True(read.Wait(TimeSpan.FromSeconds(5)));
                }
                finally
                {
                    // Stop runs in finally, so a timed-out wait does not leave the reader raising
                    // events after the test.
                    reader.Stop();
                }
            }
            Assert.True(Guid.TryParse(uid, out _));
        }

        [Fact]
        public void ReaderSettingsAreChecked()
        {
            var reader = new NorlaBexReader();
            var settings = reader.GetDefaultSettings();
            settings.Parameters.First(p => p.Name == "Time1").Value = "0";
            // Time1 must be above 0. A value of 0 is refused at Initialize, and a Time1 that is
            // not there at all is refused with a message of its own.
            var ex = Assert.Throws<Exception>(() => reader.Initialize(settings));
            Assert.Contains("more than 0", ex.Message);

            settings.Parameters.RemoveAll(p => p.Name == "Time1");
            ex = Assert.Throws<Exception>(() => reader.Initialize(settings));
            Assert.Equal("Time1 parameter is missing", ex.Message);
        }

        [Fact]
        public void SerialReaderRefusesAPortThatDoesNotExist()
        {
            var reader = new IFRF100();
            var settings = reader.GetDefaultSettings();
            settings.Parameters.First(p => p.Name == "Port").Value = "NO_SUCH_PORT";
            var ex = Assert.Throws<Exception>(() => reader.Initialize(settings));
            Assert.Equal("Selected port is not found", ex.Message);
        }
    }
}
