using System;
using CylaLia.Core.Connection;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.MRP.Forecast;
using Xunit;

namespace CylaLia.ProcessForce.API.Tests
{
    /// <summary>
    /// A forecast's dates on the stand-in company.
    /// </summary>
    [Collection("company")]
    public class ForecastTests
    {
        private readonly TestCompany db;

        public ForecastTests(TestCompany db)
        {
            this.db = db;
            LicenceGate.BehindTheGate();
        }

        [Fact]
        public void AForecastWhoseDatesAreEmptyIsRefused()
        {
            PfObjects.Install(ConnectionHolder.GetCompany(db.Token), "CylaLia.ProcessForce.API.Documents.MRP.Forecast.Forecast");
            // Each pass leaves one date empty, the start first and then the end. The codes differ,
            // so the second refusal cannot come from a duplicate code.
            foreach (var emptyStart in new[] { true, false })
            {
                var forecast = (IForecast)db.Company.CreatePFObject(ObjectTypes.Forecast);
                forecast.U_ForecastCode = emptyStart ? "NOSTART" : "NOEND";
                forecast.U_ForecastName = "Forecast without a date";
                forecast.U_OwnerCode = "1";
                // SAP's empty date
                forecast.U_StartDate = emptyStart ? new DateTime(1899, 12, 30) : DateTime.Today;
                forecast.U_EndDate = emptyStart ? DateTime.Today : new DateTime(1899, 12, 30);
                Assert.Throws<UDOException>(() => forecast.Add());
            }
            // This counts every forecast, so it holds only while no other test in the collection
            // stores one.
            Assert.Equal(0L, db.Scalar("SELECT count(*) FROM \"@CT_PF_OMFC\""));
        }
    }
}
