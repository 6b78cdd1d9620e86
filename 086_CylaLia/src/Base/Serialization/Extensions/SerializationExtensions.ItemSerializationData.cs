/*
 * Calls a serialization service over HTTP at the address held by the ServiceLayerConnection. One
 * method searches serial master data for an item. The other builds transaction log records from a
 * business document and saves them. Both create an HttpClient, apply the connection's
 * authorization header, send a PUT with a JSON body and block on Result. On a non-success status,
 * each parses the response body as JSON and throws an Exception carrying its error.message.
 */
using CylaLia.Base.Enums.Serialization;
using CylaLia.Base.ServiceLayer;
using CylaLia.WebAPI.Model.BusinessItem;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Formatting;
using CylaLia.AppEngine.SerializationPlugin.Models.Models;
using CylaLia.AppEngine.SerializationPlugin.Models.Models.SerializationTransactions;

namespace CylaLia.Base.Serialization.Extensions
{
    public partial class SerializationExtensions
    {
        /// <summary>
        /// Returns the deserialized list only on a success status. Otherwise the error message from
        /// the response body is thrown as an Exception.
        /// </summary>
        public List<CylaLia.AppEngine.SerializationPlugin.Models.Models.SerializationMasterData.SerializationMasterData> SerializationDataForItem(ServiceLayerConnection slConn, 
            string itemCode,
            string revision,
            string cardCode,
            int docEntry,
            Dictionary<string, string> gs1Data,
            SearchOption searchOption,
            int offset = 0,
            int numberOfRows = 0
            )
        {
            try
            {
                HttpClient client = new HttpClient();
                // A null gs1Data is replaced by an empty dictionary, so the PUT body is an empty
                // JSON object rather than null.
                if (gs1Data == null)
                {
                    gs1Data = new Dictionary<string, string>();
                }

                var postData = new ObjectContent<Dictionary<string, string>>(gs1Data, new JsonMediaTypeFormatter());

                slConn.SetAuthorizationHeader(client);

                // The searchOption enum is sent by its integer value as the last path segment, and
                // numberOfRows travels as rowNumber; for example, offset 20 and numberOfRows 10
                // give "?offset=20&rowNumber=10".
                string url = $"{slConn.ServiceLayerAddress}/api/Serialization/SerialNumberSearcher/SearchSerials/{itemCode}/{revision}/{cardCode}/{docEntry}/{(int)searchOption}?offset={offset}&rowNumber={numberOfRows}";

                // Result blocks the calling thread until the response arrives.
                var cnt = client.PutAsync(url, postData).Result;

                if (cnt.IsSuccessStatusCode)
                {
                    var result = cnt.Content.ReadAsStringAsync().Result;
                    var resultObj = Newtonsoft.Json.JsonConvert.DeserializeObject<List<CylaLia.AppEngine.SerializationPlugin.Models.Models.SerializationMasterData.SerializationMasterData>>(result);

                    return resultObj;
                }

                // A failed call is expected to return a JSON object with error.message; a body
                // that is not a JSON object makes JObject.Parse throw instead.
                dynamic resultJson = Newtonsoft.Json.Linq.JObject.Parse(cnt.Content.ReadAsStringAsync().Result);

                throw new Exception((string)resultJson.error.message);
            }
            catch (System.Net.Sockets.SocketException se)
            {
                // Only a refused connection is replaced by a plainer message; every other socket
                // error is rethrown unchanged.
                if (se.SocketErrorCode == System.Net.Sockets.SocketError.ConnectionRefused)
                {
                    throw new Exception("Can not connect to Serialization plugin");
                }
                throw;
            }
            catch
            {
                throw;
            }

        }

        /// <summary>
        /// Collects records from three sources: serial numbers under the lines of bi's first child;
        /// suData headers whose SerializationData is a non-empty string; and suData headers whose
        /// SerializationData holds containers. docEntry, objectType and user are stamped on every
        /// record.
        /// </summary>
        public void PostSerializationData(ServiceLayerConnection slConn, BusinessItem bi, List<SimpleBusinessItem> suData, int docEntry = 0, string objectType = "", int user = 0)
        {
            List<SerializationTransactions> tList = new List<SerializationTransactions>();

            // Only bi.Childs[0] is read, and its Properties must be a List of
            // SubBusinessItemContainer or the cast throws.
            foreach (var subProp in (List<SubBusinessItemContainer>)bi.Childs[0].Properties)
            {
                // A line without a DocLineId property gets -1 as its line number.
                int lineId = subProp.Properties.Count<BusinessProperty>(l => l.Name.Equals("DocLineId")) > 0 ?
                    subProp["DocLineId"] :
                    -1;
                foreach (var subLine in (List<SubBusinessItemContainer>)subProp.SubLines)
                {
                    int subLineId = subLine.GetValue<int>("LineId");

                    // The bin allocation is matched on LineId; when none matches, binAbs stays 0.
                    var b = subProp.BinAllocations.FirstOrDefault(a => a["LineId"] == subLineId);

                    int binAbs = 0;

                    if (b != null)
                    {
                        // A property named BinAbs takes precedence over BinAbsEntry; with neither,
                        // binAbs stays 0.
                        if (b.Properties.Count<BusinessProperty>(pr => pr.Name == "BinAbs") > 0)
                        {
                            binAbs = b.GetValue<int>("Binabs");
                        }
                        else if (b.Properties.Count<BusinessProperty>(pr => pr.Name == "BinAbsEntry") > 0)
                        {
                            binAbs = b.GetValue<int>("BinAbsEntry");
                        }
                    }

                    foreach (var sn in (List<SubBusinessItemContainer>)subLine.SerialNumbers)
                    {
                        // U_Direction is 1 only when objectType is "16" or "59"; for example, "15"
                        // gives 0.
                        var t = new SerializationTransactions()
                        {
                            U_CreateDate = null,
                            U_CreateTime = null,
                            U_Direction = objectType.Equals("16") || objectType.Equals("59") ? 1 : 0,
                            U_EmplID = 0,
                            U_ParentCode = sn["SN"],
                            U_SUCode = "",
                            U_TransEntry = docEntry,
                            U_TransLineNum = lineId,
                            U_TransType = objectType,
                            U_UserID = user,
                            U_WhsCode = subProp["WhsCode"],
                            U_BinAbs = binAbs
                        };

                        tList.Add(t);
                    }
                }
            }

            // Headers are grouped by their SerializationData string, so repeats yield one record;
            // for example, three lines with "ABC" and one with "XYZ" give two records, with line
            // -1 and empty parent code and warehouse.
            foreach (var sn in suData.Where(ln => ln.Header["SerializationData"] is string && !string.IsNullOrEmpty(ln.Header["SerializationData"] as string)).GroupBy(g => g.Header.GetValue<string>("SerializationData")))
            {
                var t = new SerializationTransactions()
                {
                    U_CreateDate = null,
                    U_CreateTime = null,
                    U_Direction = 0,
                    U_EmplID = 0,
                    U_ParentCode = "",
                    U_SUCode = sn.Key,
                    U_TransEntry = docEntry,
                    U_TransLineNum = -1,
                    U_TransType = objectType,
                    U_UserID = user,
                    U_WhsCode = ""
                };
                tList.Add(t);
            }

            foreach (var sn in suData.Where(ln => ln.Header["SerializationData"] is CylaLia.WebAPI.Model.BusinessItem.SubBusinessItemContainers))
            {
                var subCont = sn.Header["SerializationData"].Value as CylaLia.WebAPI.Model.BusinessItem.SubBusinessItemContainers;
                // The as-cast yields null when Value is not that container type, and such a header
                // adds no records.
                if (subCont != null)
                {
                    foreach (var s in subCont)
                    {
                        // Each contained entry becomes one record: the entry's SN is the parent
                        // code, and the SU code, line and warehouse are taken from the header.
                        var t = new SerializationTransactions()
                        {
                            U_CreateDate = null,
                            U_CreateTime = null,
                            U_Direction = 0,
                            U_EmplID = 0,
                            U_ParentCode = s["SN"],
                            U_SUCode = sn.Header.GetValue<string>("SUCode"),
                            U_TransEntry = docEntry,
                            U_TransLineNum = sn.Header.GetValue<int>("DocLineNum"),
                            U_TransType = objectType,
                            U_UserID = user,
                            U_WhsCode = sn.Header.GetValue<string>("WhsCode")
                        };
                        tList.Add(t);
                    }
                }
            }

            // With no records, no request is sent.
            if (tList.Count == 0)
            {
                return;
            }

            HttpClient client = new HttpClient();

            slConn.SetAuthorizationHeader(client);

            var postData = new ObjectContent<List<SerializationTransactions>>(tList, new JsonMediaTypeFormatter());

            var cnt = client.PutAsync($"{slConn.ServiceLayerAddress}/api/Serialization/SerializationTranzactionLog/SaveTransactionLog", postData).Result;


            if (cnt.IsSuccessStatusCode)
            {
                var result = cnt.Content.ReadAsStringAsync().Result;
            }
            else
            {
                string err = cnt.Content.ReadAsStringAsync().Result;
                dynamic resultJson = Newtonsoft.Json.Linq.JObject.Parse(err);

                // The raw error body is written to this named NLog logger before the exception is
                // thrown.
                NLog.ILogger ntlLog = NLog.LogManager.GetLogger("CylaLia WMS Server");
                ntlLog.Error(err);

                throw new Exception((string)resultJson.error.message);
            }
        }
    }
}
