using System;
using System.Threading;
using CylaLia.AppEngine.Host.Tests;
using CylaLia.ProcessForce.API.Tests;
using SAPbobsCOM;
using Xunit;

// Each test class starts its own host; the hosts share the process's static connection state, so one runs at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CylaLia.AppEngine.MI360.Plugin.Tests
{
    /// <summary>
    /// MI360's maintenance-order generation run by the host's scheduler on a company with ProcessForce's objects (what
    /// ProcessForce's install leaves, as 088's tests put it there) and its plant-maintenance objects.
    /// </summary>
    public class MaintenanceOrderJobTests : IClassFixture<PluginHostFixture>
    {
        private readonly PluginHostFixture host;

        public MaintenanceOrderJobTests(PluginHostFixture host)
        {
            this.host = host;
        }

        [Fact]
        public void TimeBasedJobGeneratesAMaintenanceOrderFromADueSchedule()
        {
            var company = new Company
            {
                Server = PluginHostFixture.Server, CompanyDB = host.CompanyDB, UserName = PluginHostFixture.UserName,
                Password = PluginHostFixture.Password, DbServerType = BoDataServerTypes.dst_HANADB
            };
            Assert.Equal(0, company.Connect());
            try
            {
                PfObjects.Install(company);
                PfDatabase.SapColumns(host.Scalar);
                foreach (var bean in new[] { "Schedule.Schedule", "MaintenanceOrderTemplate.MaintenanceOrderTemplate", "MaintenanceOrder.MaintenanceOrder", "MeterReading.MeterReading" })
                    PfObjects.Install(company, "CylaLia.ProcessForce.API.Documents.PlantMaintenance." + bean);
                // ProcessForce's plant-maintenance settings: a category does not force a class
                PfObjects.Fields(company, "@CT_PF_CONFIG", BoFieldTypes.db_Alpha, "ForceClassIfCategoryIsSelected");
            }
            finally
            {
                company.Disconnect();
            }
            host.Execute("UPDATE \"@CT_PF_CONFIG\" SET \"U_ForceClassIfCategoryIsSelected\" = 'N'");
            host.Execute("INSERT INTO \"NNM1\" VALUES ('CT_PF_MainOrder', 2, 'Primary', 1, 'Default', 0, 'N')");
            // A maintenance-order template and a PM schedule in service whose one time-based line fell due yesterday.
            host.Execute("INSERT INTO \"@CT_PF_OMOT\" (\"Code\", \"Name\", \"DocEntry\") VALUES ('TPL1', 'Pump check', 1)");
            host.Execute("INSERT INTO \"@CT_PF_OPMS\" (\"Code\", \"Name\", \"DocEntry\", \"U_MICode\", \"U_TimeBased\", \"U_MeterBased\", \"U_OutOfService\", \"U_ManualTrigger\", \"U_SkipRules\", \"U_PMType\") " +
                "VALUES ('PMS1', 'PMS1', 1, 'PUMP1', 'Y', 'N', 'N', 'N', 'N', 'F')");
            host.Execute("INSERT INTO \"@CT_PF_PMS1\" (\"Code\", \"LineId\", \"U_LineCode\", \"U_MICode\", \"U_Description\", \"U_MOTemplate\", \"U_TimeBased\", \"U_MeterBased\", " +
                "\"U_OutOfService\", \"U_PMType\", \"U_PerformEvery\", \"U_PerformEveryType\", \"U_StartingDate\", \"U_StartingTime\", \"U_RequiredDate\", \"U_CurrentTriggerDate\", \"U_CurrentTriggerTime\") " +
                "VALUES ('PMS1', 1, 'L1', 'PUMP1', 'Pump', 'TPL1', 'Y', 'N', 'N', 'F', 1, 'Mon', @p0, 800, @p0, @p0, 800)", DateTime.Today.AddDays(-1));

            LicenceGate.BehindTheGate();
            // The first sign-in to the company: its jobs run from then on (PMScheduleTimeBasedJob every 10 s).
            Assert.NotNull(host.Token);
            Assert.True(SpinWait.SpinUntil(() => Convert.ToInt64(host.Scalar("SELECT count(*) FROM \"@CT_PF_OMTR\" WHERE \"U_PMSchedule\" = 'PMS1'")) > 0, 60000),
                "no maintenance order was generated");
            var order = Convert.ToInt32(host.Scalar("SELECT \"DocEntry\" FROM \"@CT_PF_OMTR\" WHERE \"U_PMSchedule\" = 'PMS1'"));
            Assert.Equal("PUMP1", host.Scalar("SELECT \"U_MICode\" FROM \"@CT_PF_OMTR\" WHERE \"DocEntry\" = @p0", order));
            // The schedule's line moved on: its last order is this one.
            Assert.True(SpinWait.SpinUntil(() => Convert.ToString(host.Scalar("SELECT \"U_LastMODocEntry\" FROM \"@CT_PF_PMS1\" WHERE \"Code\" = 'PMS1'")) == order.ToString(), 20000));
        }
    }
}
