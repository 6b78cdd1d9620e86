/*
 * Fetches serial-number data for the serialization plugin from two sources. One source is the
 * service layer's SerialNumberSearcher endpoints over HTTP, and the other is a direct query
 * against the @CT_SR_OSDS table. The three HTTP methods follow the same path: they turn a null GS1
 * dictionary into an empty one and send it as the JSON body of a PUT. The search option and paging
 * values go into the URL, and the reply is deserialized into either plain code strings or
 * SerializationMasterData records. A shared instance is reached through Manager.
 */
using CylaLia.Base.Enums.Serialization;
using CylaLia.Base.ServiceLayer;
using CylaLia.Connection;
using CylaLia.Core2.DI.Database;
using CylaLia.WebAPI.Model.BusinessItem;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Formatting;
using CylaLia.AppEngine.SerializationPlugin.Models.Models.SerializationMasterData;
using Newtonsoft.Json.Linq;

namespace CylaLia.Base.Serialization.Extensions
{
    public partial class SerializationExtensions
    {
        /// <summary>
        /// Backing store for Manager; stays null until Manager is first read.
        /// </summary>
        private static SerializationExtensions _manager { get; set; }
        public static SerializationExtensions Manager
        {
            get
            {
                // Created lazily on first access, after which every read returns that same
                // instance.
                if (_manager == null)
                {
                    _manager = new SerializationExtensions();
                }
                return _manager;

            }
        }

        /// <summary>
        /// Gets available serial codes for given search option
        /// </summary>
        /// <param name="slConn">Service layer connection</param>
        /// <param name="gs1Data">GS1 data, data that will be used in search queries</param>
        /// <param name="offset">number of rows to skip is used for paging</param>
        /// <param name="numberOfRows">number of rows to take is used for paging</param>
        public List<string> GetSerialsCodes(ServiceLayerConnection slConn, Dictionary<string, string> gs1Data, SearchOption searchOption, int offset = 0, int numberOfRows = 0)
        {
            try
            {
                // A new client is built per call, so the authorization header set below applies
                // only to this request.
                var httpClient = new HttpClient();
                // A null filter becomes an empty dictionary, so the PUT body is still valid JSON
                // ("{}") rather than missing.
                if (gs1Data == null)
                {
                    gs1Data = new Dictionary<string, string>();
                }

                var httpContent = new ObjectContent(gs1Data.GetType(), gs1Data, new JsonMediaTypeFormatter());

                slConn.SetAuthorizationHeader(httpClient);

                // The enum is sent as its integer value in the path, and paging goes in the query
                // string. For example, option value 2 with offset 20 and 10 rows gives
                // ".../SearchCodes/2?offset=20&rowNumber=10". The call blocks on .Result until the
                // reply arrives.
                var response = httpClient.PutAsync($"{slConn.ServiceLayerAddress}/api/Serialization/SerialNumberSearcher/SearchCodes/{(int)searchOption}" +
                                                    $"?offset={offset}&rowNumber={numberOfRows}", httpContent).Result;


                if (response.IsSuccessStatusCode)
                {
                    // A successful body is expected to be a JSON array of strings.
                    List<string> serialCodes = JsonConvert.DeserializeObject<List<string>>(response.Content.ReadAsStringAsync().Result);
                    return serialCodes;
                }
                else
                {
                    // The error body is read as JSON and its error.message value becomes the
                    // exception text. A body that is not JSON makes JObject.Parse throw its own
                    // exception instead.
                    dynamic errorResponse = JObject.Parse(response.Content.ReadAsStringAsync().Result);
                    throw new Exception((string)errorResponse.error.message);
                }

            }
            catch (System.Net.Sockets.SocketException socketEx)
            {
                // A refused connection is replaced by a readable message, and any other socket
                // error is rethrown unchanged.
                if (socketEx.SocketErrorCode == System.Net.Sockets.SocketError.ConnectionRefused)
                {
                    throw new Exception("Can not connect to Serialization plugin");
                }
                else { throw; }
            }
            catch { throw; }
        }
        /// <summary>
        /// Gets available SerialNumbers and other fields
        /// </summary>
        /// <param name="slConn">Service layer connection</param>
        /// <param name="gs1Data">GS1 data, data that will be used in search queries</param>
        /// <param name="offset">number of rows to skip is used for paging</param>
        /// <param name="numberOfRows">number of rows to take is used for paging</param>
        public List<SerializationMasterData> GetSerials(ServiceLayerConnection slConn, Dictionary<string, string> gs1Data, SearchOption searchOption, int offset = 0, int numberOfRows = 0)
        {
            try
            {
                var httpClient = new HttpClient();
                if (gs1Data == null)
                {
                    gs1Data = new Dictionary<string, string>();
                }

                var httpContent = new ObjectContent(gs1Data.GetType(), gs1Data, new JsonMediaTypeFormatter());

                slConn.SetAuthorizationHeader(httpClient);

                // Same flow as GetSerialsCodes, but it targets SearchSerials and returns full
                // records instead of code strings.
                var response = httpClient.PutAsync($"{slConn.ServiceLayerAddress}/api/Serialization/SerialNumberSearcher/SearchSerials/{(int)searchOption}" +
                                                    $"?offset={offset}&rowNumber={numberOfRows}", httpContent).Result;


                if (response.IsSuccessStatusCode)
                {
                    // Each array element maps onto a SerializationMasterData by JSON property
                    // name.
                    List<SerializationMasterData> serialData = JsonConvert.DeserializeObject<List<SerializationMasterData>>(response.Content.ReadAsStringAsync().Result);
                    return serialData;
                }
                else {
                    dynamic errorResponse = JObject.Parse(response.Content.ReadAsStringAsync().Result);
                    throw new Exception((string)errorResponse.error.message);
                }

            }
            catch (System.Net.Sockets.SocketException socketEx)
            {
                if (socketEx.SocketErrorCode == System.Net.Sockets.SocketError.ConnectionRefused)
                {
                    throw new Exception("Can not connect to Serialization plugin");
                }
                else { throw; }
            }
            catch { throw; }
        }

        /// <summary>
        /// Reads the serial records already stored for outgoing pick lines that match the parent's
        /// document entry, item code and revision, querying the database directly through the WMS
        /// connection token.
        /// </summary>
        public List<SerializationMasterData> GetAlreadyPickLinesSN(WMSConnection conn, BusinessItem parent)
        {
            List<SerializationMasterData> pickedSerials = new List<SerializationMasterData>();

            // Placeholders {0} to {3} are filled by string.Format with the values built below, so
            // their order must match the order of that array.
            string command = @"
SELECT
    T0.""Code"",T0.""U_DistNumber"",T0.""U_BinCode"",T0.""U_WhsCode"",T0.""U_ItemCode"",T0.""U_SN"",T0.""U_PStatus"",T0.""U_ProdDate"",T0.""U_Remarks"",T0.""U_STempl"",T0.""U_SSCC"",T0.""U_Revision""
FROM 
    ""@CT_SR_OSDS"" T0
WHERE
    T0.""U_Direction"" = {0}
    AND T0.""U_BaseEntry"" = {1}
    AND ""U_ItemCode"" = {2}
    AND ""U_Revision"" = {3}
";
            // Order is Direction ("Out"), DocEntry, ItemCode, RevisionCode, matching {0}, {1}, {2}
            // and {3} in the command.
            var values = new object[] {
                ParamBuilder.ParseParameter("Out"), ParamBuilder.ParseParameter(parent["DocEntry"])
                ,ParamBuilder.ParseParameter(parent["ItemCode"]),ParamBuilder.ParseParameter(parent["RevisionCode"])
            };
            string query = string.Format(command, values);
            var mngr = new QueryManager();
            mngr.CommandText = query;
            try
            {
                // The recordset is disposed when reading ends, including when an exception leaves
                // the block.
                using (CTRecordset rs = mngr.Execute(conn.Token))
                {
                    // Each row becomes one record, and the loop stops when the recordset reports
                    // end of file.
                    while (!rs.EoF)
                    {
                        pickedSerials.Add(new SerializationMasterData
                        {
                            Code = rs.Fields.Item("Code").Value,
                            U_DistNumber = rs.Fields.Item("U_DistNumber").Value,
                            U_Revision = rs.Fields.Item("U_Revision").Value,
                            U_BinCode = rs.Fields.Item("U_BinCode").Value,
                            U_WhsCode = rs.Fields.Item("U_WhsCode").Value,
                            U_ItemCode = rs.Fields.Item("U_ItemCode").Value,
                            U_SN = rs.Fields.Item("U_SN").Value,
                            U_PStatus = rs.Fields.Item("U_PStatus").Value,
                            U_ProdDate = rs.Fields.Item("U_ProdDate").Value,
                            U_Remarks = rs.Fields.Item("U_Remarks").Value,
                            U_STempl = rs.Fields.Item("U_STempl").Value,
                            U_SSCC = rs.Fields.Item("U_SSCC").Value
                        });
                        // Advancing is what moves the loop toward EoF; without it the same row
                        // would be added forever.
                        rs.MoveNext();
                    }
                }
            }
            catch (Exception)
            {
                // Failures are logged with the query text and not rethrown. The caller gets
                // whatever rows were read before the failure, which may be an empty list.
                NLog.LogManager.GetCurrentClassLogger().Error($"Error while getting list with query - {query}");
            }
            return pickedSerials;
        }

        /// <summary>
        /// Like GetSerials but scoped to one item and revision, which are placed as path segments
        /// ahead of the search option.
        /// </summary>
        public List<SerializationMasterData> SerializationDataForItem(ServiceLayerConnection slConn, string itemCode, string revision, Dictionary<string, string> gs1Data, SearchOption searchOption, int offset = 0, int numberOfRows = 0)
        {
            try
            {
                var httpClient = new HttpClient();
                if (gs1Data == null)
                {
                    gs1Data = new Dictionary<string, string>();
                }

                var httpContent = new ObjectContent(gs1Data.GetType(), gs1Data, new JsonMediaTypeFormatter());

                slConn.SetAuthorizationHeader(httpClient);
                // Example: item "A1", revision "R2", option value 1, with defaults gives
                // ".../SearchSerials/A1/R2/1?offset=0&rowNumber=0". The values are inserted as
                // given.
                var urlData = $"{slConn.ServiceLayerAddress}/api/Serialization/SerialNumberSearcher/SearchSerials/{itemCode}/{revision}/{(int)searchOption}" +
                                                    $"?offset={offset}&rowNumber={numberOfRows}";
                var response = httpClient.PutAsync(urlData, httpContent).Result;


                if (response.IsSuccessStatusCode)
                {
                    List<SerializationMasterData> serialData = JsonConvert.DeserializeObject<List<SerializationMasterData>>(response.Content.ReadAsStringAsync().Result);
                    return serialData;
                }
                else
                {
                    dynamic errorResponse = JObject.Parse(response.Content.ReadAsStringAsync().Result);
                    // As in the other HTTP methods, a non-success reply is turned into an
                    // exception carrying the server's error.message.
                    throw new Exception((string)errorResponse.error.message);
                }

            }
            catch (System.Net.Sockets.SocketException socketEx)
            {
                if (socketEx.SocketErrorCode == System.Net.Sockets.SocketError.ConnectionRefused)
                {
                    throw new Exception("Can not connect to Serialization plugin");
                }
                else { throw; }
            }
            catch { throw; }
        }
    }
}
