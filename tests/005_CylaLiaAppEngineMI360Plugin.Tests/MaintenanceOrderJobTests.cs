using System;
using System.Threading;
using CylaLia.AppEngine.EventBus;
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
            Install(host);
        }

        /// <summary>ProcessForce's objects, its plant-maintenance objects and a maintenance-order template, once per company.</summary>
        internal static void Install(PluginHostFixture host)
        {
            if (Convert.ToInt64(host.Scalar("SELECT count(*) FROM information_schema.tables WHERE table_schema = @p0 AND table_name = '@CT_PF_OPMS'", host.CompanyDB)) != 0)
                return;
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
            // A maintenance-order template.
            host.Execute("INSERT INTO \"@CT_PF_OMOT\" (\"Code\", \"Name\", \"DocEntry\") VALUES ('TPL1', 'Pump check', 1)");
        }

        [Fact]
        public void TimeBasedJobGeneratesAMaintenanceOrderFromEachDueSchedule()
        {
            // Two PM schedules in service, each with one time-based line that fell due yesterday.
            foreach (var (code, entry) in new[] { ("PMS1", 1), ("PMS3", 3) })
            {
                host.Execute("INSERT INTO \"@CT_PF_OPMS\" (\"Code\", \"Name\", \"DocEntry\", \"U_MICode\", \"U_TimeBased\", \"U_MeterBased\", \"U_OutOfService\", \"U_ManualTrigger\", \"U_SkipRules\", \"U_PMType\") " +
                    "VALUES (@p0, @p0, @p1, 'PUMP1', 'Y', 'N', 'N', 'N', 'N', 'F')", code, entry);
                host.Execute("INSERT INTO \"@CT_PF_PMS1\" (\"Code\", \"LineId\", \"U_LineCode\", \"U_MICode\", \"U_Description\", \"U_MOTemplate\", \"U_TimeBased\", \"U_MeterBased\", " +
                    "\"U_OutOfService\", \"U_PMType\", \"U_PerformEvery\", \"U_PerformEveryType\", \"U_StartingDate\", \"U_StartingTime\", \"U_RequiredDate\", \"U_CurrentTriggerDate\", \"U_CurrentTriggerTime\") " +
                    "VALUES (@p1, 1, 'L1', 'PUMP1', 'Pump', 'TPL1', 'Y', 'N', 'N', 'F', 1, 'Mon', @p0, 800, @p0, @p0, 800)", DateTime.Today.AddDays(-1), code);
            }

            LicenceGate.BehindTheGate();
            // The first sign-in to the company: its jobs run from then on (PMScheduleTimeBasedJob every 10 s).
            Assert.NotNull(host.Token);
            foreach (var code in new[] { "PMS1", "PMS3" })
            {
                Assert.True(SpinWait.SpinUntil(() => Convert.ToInt64(host.Scalar("SELECT count(*) FROM \"@CT_PF_OMTR\" WHERE \"U_PMSchedule\" = @p0", code)) > 0, 60000),
                    "no maintenance order was generated for " + code);
                var order = Convert.ToInt32(host.Scalar("SELECT \"DocEntry\" FROM \"@CT_PF_OMTR\" WHERE \"U_PMSchedule\" = @p0", code));
                Assert.Equal("PUMP1", host.Scalar("SELECT \"U_MICode\" FROM \"@CT_PF_OMTR\" WHERE \"DocEntry\" = @p0", order));
                // The schedule's line moved on: its last order is its own one (found by the order's number in its series).
                Assert.True(SpinWait.SpinUntil(() => Convert.ToString(host.Scalar("SELECT \"U_LastMODocEntry\" FROM \"@CT_PF_PMS1\" WHERE \"Code\" = @p0", code)) == order.ToString(), 20000),
                    "the line of " + code + " does not name its order " + order);
            }
        }
    }

    /// <summary>
    /// MI360's event-bus job PMScheduleMeterBasedJob on a meter reading's update, published through the hub, on a company
    /// of its own (the maintenance orders of the time-based job's company are not in its way).
    /// </summary>
    public class MeterBasedJobTests : IClassFixture<PluginHostFixture>
    {
        private readonly PluginHostFixture host;

        public MeterBasedJobTests(PluginHostFixture host)
        {
            this.host = host;
            MaintenanceOrderJobTests.Install(host);
        }

        [Fact]
        public void MeterBasedJobGeneratesAMaintenanceOrderWhenAMeterReadingReachesTheTriggerValue()
        {
            // A PM schedule in service whose one meter-based line (every 100) triggers at 100, and a reading of 120 of its item.
            host.Execute("INSERT INTO \"@CT_PF_OPMS\" (\"Code\", \"Name\", \"DocEntry\", \"U_MICode\", \"U_TimeBased\", \"U_MeterBased\", \"U_OutOfService\", \"U_ManualTrigger\", \"U_SkipRules\", \"U_PMType\") " +
                "VALUES ('PMS2', 'PMS2', 2, 'PUMP2', 'N', 'Y', 'N', 'N', 'N', 'F')");
            host.Execute("INSERT INTO \"@CT_PF_PMS1\" (\"Code\", \"LineId\", \"U_LineCode\", \"U_MICode\", \"U_Description\", \"U_MOTemplate\", \"U_TimeBased\", \"U_MeterBased\", " +
                "\"U_OutOfService\", \"U_PMType\", \"U_StartingDate\", \"U_EMType\", \"U_MeterUnit\", \"U_StartingValue\", \"U_MeterInterval\", \"U_RequiredMeterValue\", \"U_CurrentTriggerValue\") " +
                "VALUES ('PMS2', 1, 'L1', 'PUMP2', 'Pump 2', 'TPL1', 'N', 'Y', 'N', 'F', @p0, 'RUN', 'h', 0, 100, 100, 100)", DateTime.Today.AddDays(-30));
            host.Execute("INSERT INTO \"@CT_PF_OMRD\" (\"DocEntry\", \"DocNum\", \"U_MICode\", \"U_Reading\") VALUES (7, 7, 'PUMP2', 120)");

            LicenceGate.BehindTheGate();
            Assert.NotNull(host.Token);
            // The reading's update, published through the hub (again until the host has subscribed); the time-based job
            // does not take the meter-based line.
            var publisher = new EventBusClient(host.Hub.Url);
            Assert.True(publisher.InitConnection().Wait(10000));
            for (var i = 0; i < 30 && Convert.ToInt64(host.Scalar("SELECT count(*) FROM \"@CT_PF_OMTR\" WHERE \"U_PMSchedule\" = 'PMS2'")) == 0; i++)
            {
                publisher.Publish("{\"DocEntry\": 7}", companySchema: host.CompanyDB, contentType: "CT_PF_MeterRead", actionType: "U");
                Thread.Sleep(1000);
            }
            var order = Convert.ToInt32(host.Scalar("SELECT \"DocEntry\" FROM \"@CT_PF_OMTR\" WHERE \"U_PMSchedule\" = 'PMS2'"));
            Assert.Equal("PUMP2", host.Scalar("SELECT \"U_MICode\" FROM \"@CT_PF_OMTR\" WHERE \"DocEntry\" = @p0", order));
            Assert.Equal(120m, host.Scalar("SELECT \"U_PmSchTriggerValue\" FROM \"@CT_PF_OMTR\" WHERE \"DocEntry\" = @p0", order));
            // The line moved on: its last order, the reading that triggered it and the next trigger value, one interval on.
            Assert.True(SpinWait.SpinUntil(() => Convert.ToString(host.Scalar("SELECT \"U_LastMODocEntry\" FROM \"@CT_PF_PMS1\" WHERE \"Code\" = 'PMS2'")) == order.ToString(), 20000));
            Assert.Equal("7", Convert.ToString(host.Scalar("SELECT \"U_MeterReading\" FROM \"@CT_PF_PMS1\" WHERE \"Code\" = 'PMS2'")));
            Assert.Equal(200m, host.Scalar("SELECT \"U_CurrentTriggerValue\" FROM \"@CT_PF_PMS1\" WHERE \"Code\" = 'PMS2'"));
        }
    }
}
