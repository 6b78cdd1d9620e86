/*
 * Wraps HTTP POST calls to the serialization endpoints found under slConn.ServiceLayerAddress, one
 * per operation, each blocking until the response arrives. Every method creates its own HttpClient
 * and passes it to slConn.SetAuthorizationHeader before posting. A non-success status is turned
 * into an Exception whose message is the message.error value from the JSON error body. A
 * SocketException with ConnectionRefused becomes a fixed "Can not connect" message. The methods
 * share no state, so they may be called in any order.
 */
using CylaLia.Base.ServiceLayer;
using Newtonsoft.Json;
using System;
using System.Net.Http;

namespace CylaLia.Base.Serialization.Extensions
{
    public partial class SerializationExtensions
    {
        /// <summary>
        /// Sends the model as a JSON body and returns the server's version of it, deserialized into
        /// the same type. This is the only method here that returns data and the only one that does
        /// not log the error body before throwing.
        /// </summary>
        public CylaLia.Base.Serialization.Model.SerializationTransactionInput.PlaceHolderSerializationDoc RegisterTransactionSerialNumber(ServiceLayerConnection slConn, CylaLia.Base.Serialization.Model.SerializationTransactionInput.PlaceHolderSerializationDoc model)
        {
            try
            {
                var client = new HttpClient();
                // The ObjectContent with JsonMediaTypeFormatter serializes model into the request
                // body. The reply is read back with Newtonsoft's JsonConvert, a different
                // serializer, so attributes that control JSON names should suit both.
                var content = new ObjectContent<CylaLia.Base.Serialization.Model.SerializationTransactionInput.PlaceHolderSerializationDoc>(model, new System.Net.Http.Formatting.JsonMediaTypeFormatter());
                // Runs before the post so that whatever SetAuthorizationHeader adds to the client
                // goes out with the request.
                slConn.SetAuthorizationHeader(client);
                // .Result blocks the calling thread until the response arrives.
                var result = client.PostAsync($"{slConn.ServiceLayerAddress}/api/Serialization/SerializationDocument/RegisterTransactionSerialNumber", content).Result;

                if (result.IsSuccessStatusCode)
                {
                    // An empty or JSON-null body gives a null return rather than an exception.
                    return JsonConvert.DeserializeObject<CylaLia.Base.Serialization.Model.SerializationTransactionInput.PlaceHolderSerializationDoc>(result.Content.ReadAsStringAsync().Result);
                }
                else
                {
                    // The error body must be a JSON object containing message.error. Any other
                    // body makes the parse or the dynamic member lookup throw its own exception,
                    // and that exception replaces the one below.
                    dynamic resultError = Newtonsoft.Json.Linq.JObject.Parse(result.Content.ReadAsStringAsync().Result);
                    // Keeps only the server's text. The status code and the rest of the body are
                    // dropped.
                    throw new Exception((string)resultError.message.error);
                }
            }
            catch (System.Net.Sockets.SocketException sDx)
            {
                // Only a refused connection is rewritten. Errors such as a timeout or a host that
                // cannot be reached pass through unchanged.
                if (sDx.SocketErrorCode == System.Net.Sockets.SocketError.ConnectionRefused)
                {
                    // The new exception does not wrap sDx, so the socket details are not carried
                    // along.
                    throw new Exception("Can not connect to Serialization plugin");
                }
                else
                {
                    // A bare throw keeps the original stack trace.
                    throw;
                }
            }
            catch
            {
                // Rethrows every other exception as it is, including the Exception built from the
                // error body above.
                throw;
            }
        }
        /// <summary>
        /// Same body serialization as RegisterTransactionSerialNumber, but the response body is
        /// ignored on success. Success is shown only by returning without throwing.
        /// </summary>
        public void SaveConfirmation(CylaLia.Base.ServiceLayer.ServiceLayerConnection slConn, CylaLia.Base.Serialization.Model.SerializationTransactionInput.PlaceHolderSerializationDoc model)
        {
            try
            {
                var client = new HttpClient();
                var content = new ObjectContent<CylaLia.Base.Serialization.Model.SerializationTransactionInput.PlaceHolderSerializationDoc>(model, new System.Net.Http.Formatting.JsonMediaTypeFormatter());
                slConn.SetAuthorizationHeader(client);
                var result = client.PostAsync($"{slConn.ServiceLayerAddress}/api/Serialization/SerializationDocument/SaveConfirmation", content).Result;

                // Only failures are handled. Any 2xx status counts as confirmation, whatever the
                // body says.
                if (!result.IsSuccessStatusCode)
                {

                    // Each failing call in this file logs to the logger named "CylaLia WMS
                    // Server".
                    NLog.Logger logger = NLog.LogManager.GetLogger("CylaLia WMS Server");

                    // The body is read twice, once here for the log and once for parsing, so the
                    // full raw text is logged even when the parse that follows fails.
                    logger.Error(result.Content.ReadAsStringAsync().Result);
                    dynamic resultError = Newtonsoft.Json.Linq.JObject.Parse(result.Content.ReadAsStringAsync().Result);
                    throw new Exception((string)resultError.message.error);

                }
            }
            catch (System.Net.Sockets.SocketException sDx)
            {
                if (sDx.SocketErrorCode == System.Net.Sockets.SocketError.ConnectionRefused)
                {
                    throw new Exception("Can not connect to Serialization plugin");
                }
                else
                {
                    throw;
                }
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Sends no body. The document is identified only by docEntry in the query string.
        /// </summary>
        public void FinishOpenDocument(CylaLia.Base.ServiceLayer.ServiceLayerConnection slConn, int docEntry)
        {
            try
            {
                var client = new HttpClient();
                slConn.SetAuthorizationHeader(client);
                // With docEntry 42 the request goes to
                // ".../SerializationDocument/FinishOpenDocument?docEntry=42". Passing null as the
                // content makes an empty POST.
                var result = client.PostAsync($"{slConn.ServiceLayerAddress}/api/Serialization/SerializationDocument/FinishOpenDocument?docEntry={docEntry}", null).Result;

                if (!result.IsSuccessStatusCode)
                {
                    NLog.Logger logger = NLog.LogManager.GetLogger("CylaLia WMS Server");

                    logger.Error(result.Content.ReadAsStringAsync().Result);
                    dynamic resultError = Newtonsoft.Json.Linq.JObject.Parse(result.Content.ReadAsStringAsync().Result);
                    throw new Exception((string)resultError.message.error);
                }
            }
            catch (System.Net.Sockets.SocketException sDx)
            {
                if (sDx.SocketErrorCode == System.Net.Sockets.SocketError.ConnectionRefused)
                {
                    throw new Exception("Can not connect to Serialization plugin");
                }
                else
                {
                    throw;
                }
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Identifies the record by code and sets binCode through path segments, with no request
        /// body.
        /// </summary>
        public void ChangeBinCode(CylaLia.Base.ServiceLayer.ServiceLayerConnection slConn,string code,string binCode)
        {
            try
            {
                var client = new HttpClient();
                slConn.SetAuthorizationHeader(client);
                // The two strings are placed into the URL as given. With code "A1" and binCode
                // "B-01" the path ends ".../ChangeBinCode/A1/B-01", so a value that contains "/"
                // or "?" changes the route.
                var result = client.PostAsync($"{slConn.ServiceLayerAddress}/api/Serialization/SerializationDocument/ChangeBinCode/{code}/{binCode}", null).Result;

                if (!result.IsSuccessStatusCode)
                {
                    NLog.Logger logger = NLog.LogManager.GetLogger("CylaLia WMS Server");

                    logger.Error(result.Content.ReadAsStringAsync().Result);
                    dynamic resultError = Newtonsoft.Json.Linq.JObject.Parse(result.Content.ReadAsStringAsync().Result);
                    throw new Exception((string)resultError.message.error);
                }
            }
            catch (System.Net.Sockets.SocketException sDx)
            {
                if (sDx.SocketErrorCode == System.Net.Sockets.SocketError.ConnectionRefused)
                {
                    throw new Exception("Can not connect to Serialization plugin");
                }
                else
                {
                    throw;
                }
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Targets the SerializationVerification controller, not SerializationDocument as the
        /// document methods do. Otherwise it follows the same empty-POST and error pattern as
        /// FinishOpenDocument.
        /// </summary>
        public void FinishVerificationDocument(CylaLia.Base.ServiceLayer.ServiceLayerConnection slConn, int docEntry)
        {
            try
            {
                var client = new HttpClient();
                slConn.SetAuthorizationHeader(client);
                // With docEntry 7 the request goes to
                // ".../SerializationVerification/FinishVerificationDocument?docEntry=7".
                var result = client.PostAsync($"{slConn.ServiceLayerAddress}/api/Serialization/SerializationVerification/FinishVerificationDocument?docEntry={docEntry}", null).Result;

                if (!result.IsSuccessStatusCode)
                {
                    NLog.Logger logger = NLog.LogManager.GetLogger("CylaLia WMS Server");

                    logger.Error(result.Content.ReadAsStringAsync().Result);
                    dynamic resultError = Newtonsoft.Json.Linq.JObject.Parse(result.Content.ReadAsStringAsync().Result);
                    throw new Exception((string)resultError.message.error);
                }
            }
            catch (System.Net.Sockets.SocketException sDx)
            {
                if (sDx.SocketErrorCode == System.Net.Sockets.SocketError.ConnectionRefused)
                {
                    throw new Exception("Can not connect to Serialization plugin");
                }
                else
                {
                    throw;
                }
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Same shape as FinishVerificationDocument, posting to the CloseVerificationDocument
        /// action for the same docEntry key.
        /// </summary>
        public void CloseVerificationDocument(CylaLia.Base.ServiceLayer.ServiceLayerConnection slConn, int docEntry)
        {
            try
            {
                var client = new HttpClient();
                slConn.SetAuthorizationHeader(client);
                // No ordering against FinishVerificationDocument is enforced here. Any such rule
                // is the server's to report, and it arrives as the thrown message.error.
                var result = client.PostAsync($"{slConn.ServiceLayerAddress}/api/Serialization/SerializationVerification/CloseVerificationDocument?docEntry={docEntry}", null).Result;

                if (!result.IsSuccessStatusCode)
                {
                    NLog.Logger logger = NLog.LogManager.GetLogger("CylaLia WMS Server");

                    logger.Error(result.Content.ReadAsStringAsync().Result);
                    dynamic resultError = Newtonsoft.Json.Linq.JObject.Parse(result.Content.ReadAsStringAsync().Result);
                    throw new Exception((string)resultError.message.error);
                }
            }
            catch (System.Net.Sockets.SocketException sDx)
            {
                if (sDx.SocketErrorCode == System.Net.Sockets.SocketError.ConnectionRefused)
                {
                    throw new Exception("Can not connect to Serialization plugin");
                }
                else
                {
                    throw;
                }
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Asks the server to check the document identified by docEntry. A validation failure comes
        /// back as a non-success status and is raised as an Exception carrying the server's
        /// message.error text.
        /// </summary>
        public void ValidateBatchSerialization(CylaLia.Base.ServiceLayer.ServiceLayerConnection slConn, int docEntry)
        {
            try
            {
                var client = new HttpClient();
                slConn.SetAuthorizationHeader(client);
                // Posts to the SerializationDocument controller, so the path differs from the two
                // verification methods above only in its controller segment.
                var result = client.PostAsync($"{slConn.ServiceLayerAddress}/api/Serialization/SerializationDocument/ValidateBatchSerialization?docEntry={docEntry}", null).Result;

                if (!result.IsSuccessStatusCode)
                {
                    NLog.Logger logger = NLog.LogManager.GetLogger("CylaLia WMS Server");

                    logger.Error(result.Content.ReadAsStringAsync().Result);
                    dynamic resultError = Newtonsoft.Json.Linq.JObject.Parse(result.Content.ReadAsStringAsync().Result);
                    throw new Exception((string)resultError.message.error);
                }
            }
            catch (System.Net.Sockets.SocketException sDx)
            {
                if (sDx.SocketErrorCode == System.Net.Sockets.SocketError.ConnectionRefused)
                {
                    throw new Exception("Can not connect to Serialization plugin");
                }
                else
                {
                    throw;
                }
            }
            catch
            {
                // As in the other methods, exceptions that are not socket errors, including the
                // server-message Exception, reach the caller unchanged.
                throw;
            }
        }
    }
}
