using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using CylaLia.LabelPrinting.WebApiData;
using Newtonsoft.Json.Linq;
using Xunit;

namespace CylaLia.LabelPrinting.WebApiClient.Tests
{
    public class PrintingClientTests
    {
        /// <summary>
        /// Pairs the HTTP status the fake service answers with and the raw JSON body it sends back.
        /// </summary>
        private static Tuple<int, string> Reply(int status, string json) => Tuple.Create(status, json);

        [Fact]
        public void InsertARequestPutsTheRequestToThePrintEndpoint()
        {
            // The service takes the request only for a printer it knows.
            using (var service = new FakeLabelService((request, body) =>
                request == "PUT /api/LabelPrint/Print" && (string)JObject.Parse(body)["printer"] == "P1" ? Reply(200, "17") : Reply(400, "")))
            {
                // The client is built from the URL string here and from a Uri in the next test, so
                // both constructors are exercised.
                var client = new PrintingClient(service.Url);
                var parameters = new List<DictionaryKeyValue> { new DictionaryKeyValue { ParameterKey = "Lot", ParameterValue = "L1", ParameterType = "String" } };

                Assert.True(client.InsertARequest("SBODEMO", "P1", "GRPO", "SAP", 3, 4, "20", 100, 1, "C001", "B1", "H", "I1", 2.5, "kg", 1.25, "", "C", "WH1", "BR1", parameters));
                // The overload without warehouse and branch; the refused printer "NOPE" makes it
                // return false.
                Assert.False(client.InsertARequest("SBODEMO", "NOPE", "GRPO", "SAP", 3, 4, "20", 100, 1, "C001", "B1", "H", "I1", 2.5, "kg", 1.25, "", "C", parameters));

                // Only the first recorded request is inspected, the accepted call above, which
                // carries warehouse, branch and the dynamic parameter.
                var sent = JObject.Parse(service.Requests.First().Item2);
                Assert.Equal("SBODEMO", (string)sent["companyDB"]);
                Assert.Equal(100, (int)sent["docKey"]);
                Assert.Equal(2.5, (double)sent["quantity"]);
                Assert.Equal("WH1", (string)sent["whsCode"]);
                Assert.Equal("BR1", (string)sent["branch"]);
                Assert.Equal("L1", (string)sent["dynamicParameters"][0]["ParameterValue"]);
            }
        }

        [Fact]
        public void StatusTriggersAndConnectionTestAreReadFromTheServiceAnswers()
        {
            using (var service = new FakeLabelService((request, body) =>
            {
                if (request.StartsWith("GET /api/LabelPrint/CheckRequestStatus?requestID="))
                    return Reply(200, "\"" + request.Substring(request.IndexOf('=') + 1) + ":P\"");
                if (request == "GET /api/LabelPrint/GetAddTriggers?databaseName=SBODEMO&productName=WMS")
                    return Reply(200, "[\"1;2;13\"]");
                if (request == "GET /api/LabelPrint/GetOnChangeTriggers?databaseName=SBODEMO&productName=WMS")
                    return Reply(200, "[\"-666;-666;17\"]");
                return request == "GET /api/LabelPrint/TestRequest" ? Reply(200, "\"Works2\"") : Reply(404, "");
            }))
            {
                var client = new PrintingClient(new Uri(service.Url));

                Assert.Equal("Works2", client.TestConnection());
                Assert.Equal("42:P", client.GetRequestStatus(42));
                var triggers = client.GetAddUpdateTriggers("SBODEMO", "WMS").ToList();
                Assert.Equal(2, triggers.Count);
                // The first two fields are parsed to ints while the object type stays a string.
                Assert.Equal(new object[] { 1, 2, "13", EventType.OnAdd }, new object[] { triggers[0].EmployeeCode, triggers[0].EmployeeDepartment, triggers[0].ObjectType, triggers[0].EventType });
                Assert.Equal(new object[] { -666, -666, "17", EventType.OnChange }, new object[] { triggers[1].EmployeeCode, triggers[1].EmployeeDepartment, triggers[1].ObjectType, triggers[1].EventType });
            }
        }

        [Fact]
        public void RequestStepsAreFetchedAndSearchedByTheGivenBounds()
        {
            using (var service = new FakeLabelService((request, body) =>
                request == "GET /api/LabelPrint/GetRequestSteps?requestId=12&date=2024%2F01%2F02"
                    ? Reply(200, "{\"requestId\":12,\"available\":true,\"steps\":[{\"requestId\":12,\"seq\":1,\"phase\":\"Validation\",\"status\":\"Done\",\"duration\":0.5}]}")
                    : request.StartsWith("GET /api/LabelPrint/SearchRequestSteps?") ? Reply(200, "\"" + request + "\"") : Reply(404, "")))
            {
                var client = new PrintingClient(service.Url);

                var steps = client.GetRequestSteps(12, "2024/01/02");
                Assert.True(steps.Available);
                var step = Assert.Single(steps.Steps);
                Assert.Equal("Validation", step.Phase);
                Assert.Equal(0.5, step.Duration);
                // A 404 for a request's steps gives null, not an exception.
                Assert.Null(client.GetRequestSteps(13));

                // Empty bounds are left out; the CSV flag comes last; values are escaped.
                Assert.Equal("\"GET /api/LabelPrint/SearchRequestSteps?requestIdTo=20&dateFrom=2024%2001&format=csv\"",
                    Encoding.UTF8.GetString(client.SearchRequestStepsCsv(null, "20", "2024 01", "")));
            }
        }

        [Fact]
        public void FailuresBecomeTheClientsOwnMarkers()
        {
            using (var service = new FakeLabelService((request, body) =>
                request.Contains("TestRequest") ? Reply(404, "") : request.Contains("Triggers") ? Reply(200, "[\"1;x;13\"]") : Reply(500, "")))
            {
                var client = new PrintingClient(service.Url);

                // Each call maps a failed answer to its own marker: a text, "-1", -1 or an empty
                // list.
                Assert.Equal("Page Not Found", client.TestConnection());
                Assert.Equal("WE", client.GetRequestStatus(1));
                Assert.Equal("-1", client.RetryRequest(1));
                Assert.Equal(-1, client.ReprintLabel(1, "P1"));
                Assert.Empty(client.GetPrinters());
                Assert.Empty(client.GetRequestErrorLogs(1));
                // One malformed trigger empties the whole answer.
                Assert.Empty(client.GetAddUpdateTriggers("SBODEMO", "WMS"));
                Assert.Empty(client.GetAllTriggers("SBODEMO"));
                // The step calls have no fallback: a server error reaches the caller.
                Assert.ThrowsAny<Exception>(() => client.SearchRequestSteps("1", "2", null, null));
            }

            // A 500 on the connection test gives a different marker than the 404 above.
            using (var service = new FakeLabelService((request, body) => Reply(500, "")))
                Assert.Equal("HttpRequestException Errror", new PrintingClient(service.Url).TestConnection());

            // No service at the address at all.
            var gone = new FakeLabelService((request, body) => Reply(200, ""));
            // Disposing the service before any call leaves its URL with nothing listening.
            gone.Dispose();
            var offline = new PrintingClient(gone.Url);
            Assert.Equal("WebApi Error", offline.TestConnection());
            // Unlike TestConnection, InsertARequest has no marker when nothing answers; the error
            // surfaces wrapped in an AggregateException.
            Assert.Throws<AggregateException>(() => offline.InsertARequest("SBODEMO", "P1", "GRPO", "SAP", 3, 4, "20", 100, 1, "C001", "B1", "H", "I1", 1, "kg", 0, "", "C"));
        }
    }
}
