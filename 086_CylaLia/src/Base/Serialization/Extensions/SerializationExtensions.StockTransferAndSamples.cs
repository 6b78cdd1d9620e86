/*
 * Turns the serial numbers on a stock-transfer business item into serialization transaction log
 * entries and sends them to the serialization plugin's service in a single PUT. Lines under the
 * first child are logged as outgoing and lines under an optional second child as incoming. Each
 * distinct SerializationData value found in the supplied SU data adds one more outgoing entry. A
 * second method seeds master data by posting 100 generated records one at a time. Both methods
 * take the base address and authorization header from the ServiceLayerConnection, and both throw
 * with the service's error.message when a call fails.
 */
using CylaLia.AppEngine.SerializationPlugin.Models.Models.SerializationMasterData;
using CylaLia.AppEngine.SerializationPlugin.Models.Models.SerializationTransactions;
using CylaLia.Base.Extensions;
using CylaLia.Base.ServiceLayer;
using CylaLia.WebAPI.Model.BusinessItem;
using Newtonsoft.Json.Linq;
using NLog;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Formatting;

namespace CylaLia.Base.Serialization.Extensions
{
    public partial class SerializationExtensions
    {
        /// <summary>
        /// Builds one entry per serial number per sub-line, then one per distinct SU code, and
        /// sends nothing if the list stays empty. For example, one connected line with two
        /// sub-lines of three serial numbers each gives six OUT entries.
        /// </summary>
        public void PostSerializationDataForST(ServiceLayerConnection slConn, BusinessItem bi, List<SimpleBusinessItem> suData, int docEntry = 0, string objectType = "", int user = 0, int emplId = 0)
        {
            List<SerializationTransactions> serializationTransaction = new List<SerializationTransactions>();
            // Requires bi.Childs to have a first element; every entry built from it is marked
            // Direction.OUT.
            foreach (SubBusinessItemContainer connectedLines in bi.Childs[0].Properties)
            {
                // When the connected line has no DocLineId property, -1 is stored as the
                // transaction line number.
                int DocLineKey = (connectedLines.Properties.Count(l => l.Name.Equals("DocLineId")) > 0) ? connectedLines["DocLineId"] : -1;
                foreach (SubBusinessItemContainer stockTransactionLine in connectedLines.SubLines)
                {
                    int lineId = stockTransactionLine.GetValue<int>("LineId");
                    // Takes the first bin allocation whose LineId equals the sub-line's LineId; if
                    // none matches, binAbs falls back to 0.
                    SubBusinessItemContainer validBin = connectedLines.BinAllocations.FirstOrDefault(b => b["LineId"] == lineId);
                    int binAbs;
                    if (validBin != null)
                    {
                        // A BinAbs property is preferred, then BinAbsEntry; an allocation with
                        // neither gives 0.
                        if (validBin.Properties.Count(pr => pr.Name == "BinAbs") > 0)
                        {
                            binAbs = validBin.GetValue<int>("Binabs");
                        }
                        else if (validBin.Properties.Count(pr => pr.Name == "BinAbsEntry") > 0)
                        {
                            binAbs = validBin.GetValue<int>("BinAbsEntry");
                        }
                        else
                        {
                            binAbs = 0;
                        }
                    }
                    else
                    {
                        binAbs = 0;
                    }

                    // The serial number becomes the parent code, the SU code stays empty, and the
                    // warehouse comes from the connected line rather than the sub-line.
                    foreach (SubBusinessItemContainer sn in stockTransactionLine.SerialNumbers)
                    {
                        SerializationTransactions serializationItem = new SerializationTransactions()
                        {
                            U_CreateDate = null,
                            U_CreateTime = null,
                            U_Direction = (int)Direction.OUT,
                            U_EmplID = emplId,
                            U_ParentCode = sn["SN"],
                            U_SUCode = "",
                            U_TransEntry = docEntry,
                            U_TransLineNum = DocLineKey,
                            U_TransType = objectType,
                            U_UserID = (int)user,
                            U_WhsCode = connectedLines["WhsCode"],
                            U_BinAbs = binAbs
                        };
                        serializationTransaction.Add(serializationItem);
                    }
                }
            }

            // The second child is optional; when present, its lines go through the same walk but
            // are logged as Direction.IN.
            if (bi.Childs.Count > 1)
            {
                foreach (SubBusinessItemContainer connectedLines in bi.Childs[1].Properties)
                {
                    int DocLineKey = (connectedLines.Properties.Count(l => l.Name.Equals("DocLineId")) > 0) ? connectedLines["DocLineId"] : -1;
                    foreach (SubBusinessItemContainer stockTransactionLine in connectedLines.SubLines)
                    {
                        int lineId = stockTransactionLine.GetValue<int>("LineId");
                        // Unlike the first pass, allocations with no LineId property are skipped,
                        // so the LineId index is only read where it exists.
                        SubBusinessItemContainer validBin = connectedLines.BinAllocations.FirstOrDefault(b => b.Properties.Exists(x => x.Name.EqualsICIC("LineId")) && b["LineId"] == lineId);
                        int binAbs;
                        if (validBin != null)
                        {
                            if (validBin.Properties.Count(pr => pr.Name == "BinAbs") > 0)
                            {
                                binAbs = validBin.GetValue<int>("Binabs");
                            }
                            else if (validBin.Properties.Count(pr => pr.Name == "BinAbsEntry") > 0)
                            {
                                binAbs = validBin.GetValue<int>("BinAbsEntry");
                            }
                            else
                            {
                                binAbs = 0;
                            }
                        }
                        else
                        {
                            binAbs = 0;
                        }

                        foreach (SubBusinessItemContainer sn in stockTransactionLine.SerialNumbers)
                        {
                            SerializationTransactions serializationItem = new SerializationTransactions()
                            {
                                U_CreateDate = null,
                                U_CreateTime = null,
                                U_Direction = (int)Direction.IN,
                                U_EmplID = emplId,
                                U_ParentCode = sn["SN"],
                                U_SUCode = "",
                                U_TransEntry = docEntry,
                                U_TransLineNum = DocLineKey,
                                U_TransType = objectType,
                                U_UserID = (int)user,
                                U_WhsCode = connectedLines["WhsCode"],
                                U_BinAbs = binAbs
                            };
                            serializationTransaction.Add(serializationItem);
                        }
                    }
                }
            }

            // Keeps SU items whose header has a SerializationData property (name matched
            // case-insensitively) holding a non-empty string, then groups by that value so repeats
            // collapse. For example, values SU1, SU1, SU2 give two groups and two entries.
            var izbGroup = suData.Where(ln => ((ln.Header).Exists(prp => prp.Name.Equals("SerializationData", StringComparison.InvariantCultureIgnoreCase)) && ((ln.Header[("SerializationData")] as string) != null && !string.IsNullOrEmpty(ln.Header[("SerializationData")] as string))))
                 .GroupBy(g => ((g.Header).GetValue<string>("SerializationData")));

            foreach (var autoMatic in izbGroup)
            {
                // SU-level entry: no serial number, line -1, empty warehouse, employee 0, and no
                // BinAbs set.
                SerializationTransactions serializationItem = new SerializationTransactions()
                {
                    U_CreateDate = null,
                    U_CreateTime = null,
                    U_Direction = (int)Direction.OUT,
                    U_EmplID = 0,
                    U_ParentCode = "",
                    U_SUCode = autoMatic.Key,
                    U_TransEntry = docEntry,
                    U_TransLineNum = -1,
                    U_TransType = objectType,
                    U_UserID = (int)user,
                    U_WhsCode = ""
                };

                serializationTransaction.Add(serializationItem);
            }

            // Prevents sending an empty list to the service.
            if (serializationTransaction.Count == 0)
                return;
            //Now Send:
            HttpClient httpClient = new HttpClient();
            Dictionary<string, string> headers = new Dictionary<string, string>();

            // The connection puts its authorization on this client before any request is made.
            slConn.SetAuthorizationHeader(httpClient);

            // The whole list is serialized as one JSON array; .Result blocks until the PUT
            // completes.
            HttpContent httpContentData = new ObjectContent<List<SerializationTransactions>>(serializationTransaction, new JsonMediaTypeFormatter());
            HttpResponseMessage result = httpClient.PutAsync(slConn.ServiceLayerAddress + "/api/Serialization/SerializationTranzactionLog/SaveTransactionLog", httpContentData).Result;

            if (result.IsSuccessStatusCode)
            {
                // On success the body is read but not used.
                string response = result.Content.ReadAsStringAsync().Result;
            }
            else
            {
                // The raw error body is logged first, then error.message from the parsed JSON
                // becomes the exception text; a body that is not a JSON object makes JObject.Parse
                // throw instead.
                string response = result.Content.ReadAsStringAsync().Result;
                dynamic responseParsed = JObject.Parse(response);
                LogManager.GetLogger("CylaLia WMS Server").Error(response);
                throw new Exception((string)responseParsed.error.message);
            }
        }

        /// <summary>
        /// Posts 100 master data records one request at a time, with fixed item, distribution
        /// number, revision and warehouse. Only remarks, SN and Code change with i. The first
        /// failed request throws, and records already posted stay posted.
        /// </summary>
        public void CreateSampleData(ServiceLayerConnection slConn)
        {
            try
            {
                HttpClient httpClient = new HttpClient();
                Dictionary<string, string> headers = new Dictionary<string, string>();

                // Each POST in the loop goes through this client, so it carries this authorization
                // header.
                slConn.SetAuthorizationHeader(httpClient);

                // Code is i padded with zeros to ten characters; for example, i = 7 gives
                // "0000000007".
                for (int i = 0; i < 100; i++)
                {
                    var md = new SerializationMasterData()
                    {
                        U_DistNumber = "2018-09-10-1581",
                        U_ItemCode = $"Active-Item-01",
                        U_Remarks = $"remarks{i}",
                        U_Revision = "code00",
                        U_SSCC = "",
                        U_WhsCode = "01",
                        U_SN = $"sn{i}",
                        Code = i.ToString().PadLeft(10, '0')
                    };


                    HttpContent httpContentData = new ObjectContent<SerializationMasterData>(md, new JsonMediaTypeFormatter());
                    // Each record is sent as its own JSON object, and .Result blocks before the
                    // next iteration.
                    HttpResponseMessage result = httpClient.PostAsync(slConn.ServiceLayerAddress + "/api/SerializationMasterDataCrud", httpContentData).Result;

                    if (result.IsSuccessStatusCode)
                    {
                        string response = result.Content.ReadAsStringAsync().Result;
                    }
                    else
                    {
                        // As in the transfer log, the exception message is taken from
                        // error.message in the response body.
                        string response = result.Content.ReadAsStringAsync().Result;
                        dynamic responseParsed = JObject.Parse(response);
                        throw new Exception((string)responseParsed.error.message);
                    }
                }
            }
            catch (System.Net.Sockets.SocketException ex)
            {
                // A refused connection is reported as a plain exception saying the plugin cannot
                // be reached; other socket errors are rethrown unchanged.
                if (ex.SocketErrorCode == System.Net.Sockets.SocketError.ConnectionRefused)
                    throw new Exception("Can not connect to Serialization plugin");
                throw;
            }
            catch
            {
                // Any other exception is rethrown as is.
                throw;
            }
        }

    }
}
