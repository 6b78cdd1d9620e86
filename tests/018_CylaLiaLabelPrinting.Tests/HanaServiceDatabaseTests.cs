using System;
using CylaLia.LabelPrinting.API.Services;
using CylaLia.LabelPrinting.API.Services.DbServices;
using CylaLia.LabelPrinting.Core;
using CylaLia.LabelPrinting.Core.Database;
using CylaLia.LabelPrinting.Core.Database.DataStructure;
using CylaLia.LabelPrinting.Core.Database.Models;
using CylaLia.LabelPrinting.Core.Services.Mappers.Raw;
using CylaLia.LabelPrinting.Manager.Services.Tests;
using Xunit;

namespace CylaLia.LabelPrinting.API.Tests
{
    /// <summary>
    /// The service's own database on its HANA path (profile DbType 9: 019's RawOdbcDataMapper over ODBC, driver
    /// HDBODBC: the HANA ODBC stand-in). 019 keeps the service tables in the schema NORRAZO, which it names: here
    /// 095's tests' ServiceDatabase on the local PostgreSQL, and the profile 019's CoreFactory reads, written and put back.
    /// </summary>
    public class HanaServiceDatabaseTests
    {
        [Fact]
        public void PrintRequest_IsAddedAndReadBackOverOdbc()
        {
            ServiceDatabase.Create();
            Action restore = ServiceDatabase.Profile();
            string printer = "ODBC-" + Guid.NewGuid().ToString("N").Substring(0, 8);
            var mapper = new RawOdbcDataMapper($"DRIVER={{HDBODBC}};UID={ServiceDatabase.UserName};PWD={ServiceDatabase.Password};SERVERNODE={ServiceDatabase.Server}");
            try
            {
                mapper.Add(new RequestTR
                {
                    DatabaseName = ServiceDatabase.Schema, CompanyDatabase = "SBODEMO", Printer = printer, Status = "C", TransactionType = "P",
                    Requester = "O'Brien", DocumentType = "13", DocumentKey = 7, ItemCode = "A1", Weight = 1.5m, Quantity = 2,
                    DateTime = new DateTime(2024, 5, 6, 7, 8, 9), ReportStatus = "C"
                });
                long id = Convert.ToInt64(mapper.GetLatestId());

                // The request read back as the service reads it (GetObject: a table entity's select, SELECT TOP)
                var request = mapper.GetObject<RequestTR>(new DbParameters(ServiceDatabase.Schema,
                    new BaseParameters { Name = "Printer", Value = printer.ToLowerInvariant(), ParameterType = typeof(string) }) { RecordCount = 1 });
                Assert.Equal(id, request.RequestId);
                Assert.Equal("O'Brien", request.Requester);
                Assert.Equal(1.5m, request.Weight);
                Assert.Equal(new DateTime(2024, 5, 6, 7, 8, 9), request.DateTime);
            }
            finally
            {
                mapper.Dispose();
                restore();
                ServiceDatabase.Sql(ServiceDatabase.Schema, "DELETE FROM \"CT_LP_REQUESTS\" WHERE \"PRINTER\" = @p0", printer);
            }
        }

        [Fact]
        public void WebApiService_ReadsOverTheMapperOfTheServiceCreated()
        {
            ServiceDatabase.Create();
            Action restore = ServiceDatabase.Profile();
            try
            {
                var service = (BaseDBService)SingletonBaseClass<DBServiceFactory>.Instance.GetDefaultService();
                WebApiService webApi = SingletonBaseClass<DBServiceFactory>.Instance.GetWebApiService();
                Assert.Same(service.Transformer, webApi.Transformer);
                Assert.Empty(webApi.GetObjects<RequestTR>(new DbParameters(ServiceDatabase.Schema,
                    new BaseParameters { Name = "Printer", Value = "none-" + Guid.NewGuid().ToString("N"), ParameterType = typeof(string) })));
            }
            finally
            {
                restore();
            }
        }
    }
}
