using System;
using System.IO;
using System.Xml.Serialization;
using Xunit;

namespace CylaLia.LabelPrinting.Drivers.Tests
{
    public class DriverContractTests
    {
        private static T RoundTrip<T>(T value)
        {
            // The gateway driver hands report and parameters on as XML text, this way.
            var serializer = new XmlSerializer(value.GetType());
            using (var writer = new StringWriter())
            {
                serializer.Serialize(writer, value);
                return (T)serializer.Deserialize(new StringReader(writer.ToString()));
            }
        }

        [Fact]
        public void PrintJobTravelsToTheDriverAsXml()
        {
            var report = RoundTrip(new Report("Pallet", new byte[] { 1, 2, 3 }));
            Assert.Equal("Pallet", report.ReportName);
            Assert.Equal(new byte[] { 1, 2, 3 }, report.ReportFile);

            var parameters = RoundTrip(new RunParameters { RequestId = 12, PrinterCode = "P1", TemplateCode = "T1", NoOfCopies = 3, StringPar30 = "lot", NumericPar15 = 2.5m, DatePar10 = new DateTime(2024, 1, 2) });
            Assert.Equal(12, parameters.RequestId);
            Assert.Equal("P1", parameters.PrinterCode);
            Assert.Equal(3, parameters.NoOfCopies);
            Assert.Equal("lot", parameters.StringPar30);
            Assert.Equal(2.5m, parameters.NumericPar15);
            Assert.Equal(new DateTime(2024, 1, 2), parameters.DatePar10);
            // Unset slots keep their defaults: null text, MinValue dates.
            Assert.Null(parameters.StringPar1);
            Assert.Equal(DateTime.MinValue, parameters.DatePar1);
        }

        [Fact]
        public void AnyErrorMakesThePrintAFailure()
        {
            var result = new PrintResult();
            Assert.True(result.OK.Sucess);

            result.AddError(1, "offline");
            result.AddError(2, "disk full");
            Assert.False(result.Sucess);
            Assert.Equal(new[] { Tuple.Create(1, "offline"), Tuple.Create(2, "disk full") }, result.Errors);
        }
    }
}
