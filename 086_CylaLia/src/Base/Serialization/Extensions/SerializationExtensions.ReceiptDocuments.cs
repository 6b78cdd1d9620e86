/*
 * Wraps calls to the serialization plugin's HTTP API, reached through the ServiceLayerConnection
 * address, for removing or accepting a serial number, moving one between SUs, and saving receipt
 * documents with or without bin data. Each public method builds a URL from the connection's base
 * address and creates an HttpClient. It then has the connection set its authorization header and
 * blocks on a POST. A non-success status is logged through the "CylaLia WMS Server" NLog logger
 * and turned into an exception carrying the error.message field of the JSON reply. A refused
 * socket connection becomes an exception saying the plugin cannot be reached, and other failures
 * propagate unchanged.
 */
using CylaLia.Base.Extensions;
using CylaLia.Base.Serialization.Model;
using CylaLia.Base.ServiceLayer;
using CylaLia.Configuration;
using CylaLia.WebAPI.Model.BusinessItem;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;
using System;
using System.Collections.Generic;
using System.Net.Http;

namespace CylaLia.Base.Serialization.Extensions
{
    public partial class SerializationExtensions
    {

        /// <summary>
        /// Asks the plugin to remove a serial number by appending code as the last path segment
        /// after RemoveSerialNumber/. It returns nothing on success and throws on any failure.
        /// </summary>
        public void RemoveVerificationDocument(ServiceLayerConnection slConn,string code)
        {
            try
            {
                HttpClient client = new HttpClient();
                slConn.SetAuthorizationHeader(client);

                var requestString = slConn.ServiceLayerAddress + "/api/Serialization/SerializationVerification/RemoveSerialNumber/" + code;
                // Result blocks the calling thread until the response arrives. The POST carries no
                // body, so all input travels in the URL.
                HttpResponseMessage response = client.PostAsync(requestString, null).Result;
                if (!response.IsSuccessStatusCode)
                {
                    var logger = NLog.LogManager.GetLogger("CylaLia WMS Server");
                    // The raw body is logged before parsing, so the text is kept even when the
                    // parse below throws.
                    logger.Error(response.Content.ReadAsStringAsync().Result);

                    // The body is read again and parsed as a JSON object that is expected to hold
                    // error.message. For example, {"error":{"message":"Not found"}} produces an
                    // exception whose text is Not found.
                    dynamic responceContent = JObject.Parse(response.Content.ReadAsStringAsync().Result);
                    throw new System.Exception((string)responceContent.error.message);
                }

            }
            catch (System.Net.Sockets.SocketException ex)
            {
                // Only a refused connection is translated into a readable message. Any other
                // socket error is rethrown with its original stack.
                if (ex.SocketErrorCode == System.Net.Sockets.SocketError.ConnectionRefused)
                {
                    throw new System.Exception("Can not connect to Serialization plugin");
                }
                throw;
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Posts a receipt save request with every parameter in the query string. Optional parts
        /// are added only when set, so the server sees missing keys rather than empty values.
        /// </summary>
        public void SaveReceiptDocument(ServiceLayerConnection slConn, int docEntry, int baseDocumentType, string cardCode,string whsCode, int series, string binCode,string remarks,int user,int ignoreError)
        {
            try
            {
                HttpClient client = new HttpClient();
                // For example, docEntry 15, baseDocumentType 20, cardCode C1, whsCode 01 and
                // series 3, with no binCode, no remarks, user 0 and ignoreError 1, give
                // ...SaveReceiptDocument?docEntry=15&baseDocumentType=20&cardCode=C1&whsCode=01&series=3&ignoreError=1.
                string requestString = slConn.ServiceLayerAddress + "/api/Serialization/SerializationReceipt/SaveReceiptDocument?docEntry=" + docEntry + "&baseDocumentType=" + baseDocumentType+ "&cardCode=" + cardCode+ "&whsCode="+ whsCode+ "&series=" + series;
                if (!string.IsNullOrEmpty(binCode))
                {
                    requestString = requestString + "&binCode=" + binCode;
                }
                if (!string.IsNullOrEmpty(remarks))
                {
                    // Remarks are percent-encoded, so "a b&c" is sent as a%20b%26c and cannot
                    // break the query.
                    requestString = requestString + "&remarks=" + Uri.EscapeDataString(remarks);
                }
                // A user of 0 means no user parameter is sent at all.
                if (user != 0)
                {
                    requestString += string.Format("&user={0}", user);
                }
                // ignoreError is appended on every call, whatever its value.
                requestString += string.Format("&ignoreError={0}", ignoreError);
                // The header is applied after the URL is complete and before the POST goes out.
                slConn.SetAuthorizationHeader(client);

                HttpResponseMessage response = client.PostAsync(requestString, null).Result;
                if (!response.IsSuccessStatusCode)
                {
                    var logger = NLog.LogManager.GetLogger("CylaLia WMS Server");
                    logger.Error(response.Content.ReadAsStringAsync().Result);

                    dynamic responceContent = JObject.Parse(response.Content.ReadAsStringAsync().Result);
                    throw new System.Exception((string)responceContent.error.message);
                }

            }
            catch (System.Net.Sockets.SocketException ex)
            {
                if (ex.SocketErrorCode == System.Net.Sockets.SocketError.ConnectionRefused)
                {
                    throw new System.Exception("Can not connect to Serialization plugin");
                }
                throw;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Uses the same query building and error handling as SaveReceiptDocument, but targets
        /// ReceiptSerialNumber and leads with docEntryGRPO, which is inserted exactly as given.
        /// </summary>
        public void ReceiptSerialNumber(ServiceLayerConnection slConn,string docEntryGRPO, int docEntry, int baseDocumentType,string cardCode, string whsCode, int series, string binCode, string remarks, int user, int ignoreError)
        {

            try
            {
                HttpClient client = new HttpClient();
                string requestString = slConn.ServiceLayerAddress + "/api/Serialization/SerializationReceipt/ReceiptSerialNumber?docEntryGRPO=" + docEntryGRPO + "&docEntry=" + docEntry + "&baseDocumentType=" + baseDocumentType +"&cardCode=" + cardCode + "&whsCode=" + whsCode + "&series=" + series;
                if (!string.IsNullOrEmpty(binCode))
                {
                    requestString = requestString + "&binCode=" + binCode;
                }
                if (!string.IsNullOrEmpty(remarks))
                {
                    requestString = requestString + "&remarks=" + Uri.EscapeDataString(remarks);
                }
                if (user != 0)
                {
                    requestString += string.Format("&user={0}", user);
                }
                // As in SaveReceiptDocument, ignoreError is always present while user appears only
                // when non-zero.
                requestString += string.Format("&ignoreError={0}", ignoreError);
                slConn.SetAuthorizationHeader(client);

                HttpResponseMessage response = client.PostAsync(requestString, null).Result;
                if (!response.IsSuccessStatusCode)
                {
                    var logger = NLog.LogManager.GetLogger("CylaLia WMS Server");
                    logger.Error(response.Content.ReadAsStringAsync().Result);

                    dynamic responceContent = JObject.Parse(response.Content.ReadAsStringAsync().Result);
                    throw new System.Exception((string)responceContent.error.message);
                }

            }
            catch (System.Net.Sockets.SocketException ex)
            {
                if (ex.SocketErrorCode == System.Net.Sockets.SocketError.ConnectionRefused)
                {
                    throw new System.Exception("Can not connect to Serialization plugin");
                }
                throw;
            }
            catch
            {
                throw;
            }

        }

        /// <summary>
        /// Calls the same SaveReceiptDocument endpoint with an identical query string, and also
        /// sends the bin assignments as a UTF-8 JSON array in the request body.
        /// </summary>
        public void SaveReceiptDocumentWithBinData(ServiceLayerConnection slConn, int docEntry, int baseDocumentType, string cardCode, string whsCode, int series, string binCode, string remarks, int user, int ignoreError, SubBusinessItems binData)
        {
            try
            {
                HttpClient client = new HttpClient();
                string requestString = slConn.ServiceLayerAddress + "/api/Serialization/SerializationReceipt/SaveReceiptDocument?docEntry=" + docEntry + "&baseDocumentType=" + baseDocumentType + "&cardCode=" + cardCode + "&whsCode=" + whsCode + "&series=" + series;
                if (!string.IsNullOrEmpty(binCode))
                {
                    requestString = requestString + "&binCode=" + binCode;
                }
                if (!string.IsNullOrEmpty(remarks))
                {
                    requestString = requestString + "&remarks=" + Uri.EscapeDataString(remarks);
                }
                if (user != 0)
                {
                    requestString += string.Format("&user={0}", user);
                }
                requestString += string.Format("&ignoreError={0}", ignoreError);
                slConn.SetAuthorizationHeader(client);
                // PrepareBinLocationData flattens binData before serialization. Two items give a
                // two-element array, and an empty binData sends [].
                var content = new StringContent(JsonConvert.SerializeObject(PrepareBinLocationData(binData)), System.Text.Encoding.UTF8, "application/json");
                HttpResponseMessage response = client.PostAsync(requestString, content).Result;
                if (!response.IsSuccessStatusCode)
                {
                    var logger = NLog.LogManager.GetLogger("CylaLia WMS Server");
                    logger.Error(response.Content.ReadAsStringAsync().Result);

                    dynamic responceContent = JObject.Parse(response.Content.ReadAsStringAsync().Result);
                    throw new System.Exception((string)responceContent.error.message);
                }

            }
            catch (System.Net.Sockets.SocketException ex)
            {
                if (ex.SocketErrorCode == System.Net.Sockets.SocketError.ConnectionRefused)
                {
                    throw new System.Exception("Can not connect to Serialization plugin");
                }
                throw;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Maps each SubBusinessItem to one SerializationReceiptBinData, keeping the input order.
        /// Values come from the first entry of the item's Properties, read by the keys
        /// InternalBatch, BinCodeForBatch and BinAbs, so every item needs that first entry with
        /// those keys.
        /// </summary>
        private List<SerializationReceiptBinData> PrepareBinLocationData(SubBusinessItems binData)
        {
            var serializationBinData = new List<SerializationReceiptBinData>();

            // A null binData fails here, before any request is sent.
            foreach (SubBusinessItem item in binData)
            {
                var binLocation = new SerializationReceiptBinData();
                binLocation.InternalBatch = item.Properties[0].Properties["InternalBatch"];
                binLocation.BinCode = item.Properties[0].Properties["BinCodeForBatch"];
                // The BinAbs key feeds the BinAbsEntry field, so the source key and target field
                // names differ.
                binLocation.BinAbsEntry = item.Properties[0].Properties["BinAbs"];
                serializationBinData.Add(binLocation);
            }
            return serializationBinData;
        }

        /// <summary>
        /// Marks a serial number as accepted by posting to UpdateStatusSerialNumberAccepted with
        /// serialNumberCode as the last path segment and no body.
        /// </summary>
        public void UpdateStatusAcceptSerialNumber(ServiceLayerConnection slConn,string serialNumberCode)
        {
            try
            {
                HttpClient client = new HttpClient();
                slConn.SetAuthorizationHeader(client);

                var requestString = slConn.ServiceLayerAddress + "/api/Serialization/SerializationVerification/UpdateStatusSerialNumberAccepted/" + serialNumberCode;
                HttpResponseMessage response = client.PostAsync(requestString, null).Result;
                if (!response.IsSuccessStatusCode)
                {
                    var logger = NLog.LogManager.GetLogger("CylaLia WMS Server");
                    logger.Error(response.Content.ReadAsStringAsync().Result);

                    dynamic responceContent = JObject.Parse(response.Content.ReadAsStringAsync().Result);
                    // The server's own message is passed to the caller in place of the HTTP status
                    // code.
                    throw new System.Exception((string)responceContent.error.message);
                }

            }
            catch (System.Net.Sockets.SocketException ex)
            {
                if (ex.SocketErrorCode == System.Net.Sockets.SocketError.ConnectionRefused)
                {
                    throw new System.Exception("Can not connect to Serialization plugin");
                }
                throw;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Posts to TransferSerialNumberBetweenSU with serialNumberCode in the path. Logging and
        /// exception translation match the other calls in this class.
        /// </summary>
        public void DoTransferSerialNumberBetweenSU(ServiceLayerConnection slConn,string serialNumberCode)
        {
            try
            {
                HttpClient client = new HttpClient();
                slConn.SetAuthorizationHeader(client);

                var requestString = slConn.ServiceLayerAddress + "/api/Serialization/SerializationVerification/TransferSerialNumberBetweenSU/" + serialNumberCode;
                HttpResponseMessage response = client.PostAsync(requestString, null).Result;
                if (!response.IsSuccessStatusCode)
                {
                    var logger = NLog.LogManager.GetLogger("CylaLia WMS Server");
                    logger.Error(response.Content.ReadAsStringAsync().Result);

                    dynamic responceContent = JObject.Parse(response.Content.ReadAsStringAsync().Result);
                    throw new System.Exception((string)responceContent.error.message);
                }

            }
            catch (System.Net.Sockets.SocketException ex)
            {
                // Here too, a refused connection gets the plugin message while other socket errors
                // keep their original exception.
                if (ex.SocketErrorCode == System.Net.Sockets.SocketError.ConnectionRefused)
                {
                    throw new System.Exception("Can not connect to Serialization plugin");
                }
                throw;
            }
            catch
            {
                throw;
            }
        }
    }
}
