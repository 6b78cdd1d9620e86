/*
 * Calls a serialization plugin over HTTP at the service layer address, and builds template data
 * and serial numbers locally. Each HTTP method creates its own HttpClient and sets the
 * authorization header from the ServiceLayerConnection. It then blocks on .Result and deserializes
 * a success body, or throws an Exception carrying message.error from the JSON error body. A
 * SocketException with ConnectionRefused becomes a plain "Can not connect" message. Template
 * attributes are cached in the WMSSession per item and revision, and SerialNumberFromUNPID joins
 * attribute values in U_UNPSequence order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.NetworkInformation;
using System.Text;
using CylaLia.AppEngine.SerializationPlugin.Models.Models.SerializationTemplate;
using CylaLia.Base.Enums.Serialization;
using CylaLia.Base.Extensions;
using CylaLia.Base.ServiceLayer;
using CylaLia.Base.Session;
using CylaLia.Connection;
using CylaLia.Core2.DI.Database;
using CylaLia.WebAPI.Model.BusinessItem;
using CylaLia.WebAPI.Model.BusinessItem.Base;
using CylaLia.WebAPI.Tools.Extensions;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace CylaLia.Base.Serialization.Extensions
{
    public partial class SerializationExtensions
    {

        /// <summary>
        /// Returns the serials the plugin finds for a search, sending gs1Data as the PUT body and
        /// the numeric value of searchOption in the path.
        /// </summary>
        public List<string> FindSerialsCodeVerification(ServiceLayerConnection slConn, Dictionary<string, string> gs1Data, SearchOption searchOption, int baseDocEntry, int offset = 0, int numberOfRows = 0)
        {
            try
            {

                var httpClient = new HttpClient();
                // A null gs1Data is replaced by an empty dictionary, so the body is always a JSON
                // object and never empty.
                if (gs1Data == null)
                {
                    gs1Data = new Dictionary<string, string>();
                }
                System.Net.Http.HttpContent convertedContent = new ObjectContent<Dictionary<string, string>>(gs1Data, new System.Net.Http.Formatting.JsonMediaTypeFormatter());

                slConn.SetAuthorizationHeader(httpClient);
                // The query sends numberOfRows under the name rowNumber; with the defaults, offset
                // and rowNumber are both sent as 0.
                var response = httpClient.PutAsync(
                    $"{slConn.ServiceLayerAddress}/api/Serialization/SerializationVerification/SearchCodes/{((int)searchOption).ToString()}?baseDocEntry={baseDocEntry}&offset={offset}&rowNumber={numberOfRows}",
                    convertedContent).Result;

                if (response.IsSuccessStatusCode)
                {
                    List<string> serials = JsonConvert.DeserializeObject<List<string>>(response.Content.ReadAsStringAsync().Result);
                    return serials;
                }
                else
                {
                    // A failure body must be JSON with a message.error member; a non-JSON body
                    // makes JObject.Parse throw instead of the message exception.
                    dynamic body = JObject.Parse(response.Content.ReadAsStringAsync().Result);
                    throw new Exception(((string)body.message.error));
                }
            }
            catch (System.Net.Sockets.SocketException ex)
            {
                // Only a refused connection gets the friendlier message; other socket errors are
                // rethrown as they are.
                if (ex.SocketErrorCode == System.Net.Sockets.SocketError.ConnectionRefused)
                {
                    throw new Exception("Can not connect to Serialization plugin");
                }
                else
                    throw;
            }
            catch
            {
                // Any other exception is rethrown unchanged, keeping its stack trace.
                throw;
            }
        }

        /// <summary>
        /// Returns the template attributes for an item revision, using the list held in the session
        /// when it still matches, and otherwise loading it from the plugin.
        /// </summary>
        public List<SerializationTemplateAttribute> GetSerializationTemplateAttributes(WMSConnection conn, WMSSession session, string itemCode, string revision, bool refresh = false)
        {

            List<SerializationTemplateAttribute> serializationTemplateAttributes = (List<SerializationTemplateAttribute>)session.Get<List<SerializationTemplateAttribute>>("SerializationTemplateAttributes");
            string cachedItemKey = (string)session.Get<string>("SerializationTemplateAttributesItem");
            // The cache key joins the two values with a pipe, for example item A100 with revision
            // 01 gives "A100|01".
            string itemKey = itemCode + "|" + revision;
            // The cached list is reused only for the itemCode and revision it was loaded for,
            // and is reloaded for another item or when refresh is true; a list stored without
            // an item key is reused. The single | evaluates both sides, which has no effect here.
            if (serializationTemplateAttributes == null | refresh == true | (cachedItemKey != null && cachedItemKey != itemKey))
            {

                // The plugin is contacted only on a cache miss or a forced refresh; both session
                // values are then stored, and the next call reads them.
                var slConn = ServiceLayerConnection.GetSericeLayerConnection(conn, session);

                serializationTemplateAttributes = Manager.GetSerializationTemplateAttributes(slConn, itemCode, revision);
                session.Set<List<SerializationTemplateAttribute>>("SerializationTemplateAttributes", serializationTemplateAttributes);
                session.Set<string>("SerializationTemplateAttributesItem", itemKey);
            }

            // The lambda changes the cached objects themselves, so the SN to U_SN rewrite also
            // stays in the session list; ToList still returns a new list. The comparison ignores
            // case, so "sn" is rewritten too.
            return serializationTemplateAttributes.Select(n =>
            {   // workaround to use SN serial number in systems
                if (n.U_SourceField.Equals("SN", StringComparison.InvariantCultureIgnoreCase))
                    n.U_SourceField = "U_SN";
                return n;
            }).ToList();
        }

        /// <summary>
        /// Private overload that fetches the attribute list for the item and revision, both placed
        /// in the URL path.
        /// </summary>
        private List<SerializationTemplateAttribute> GetSerializationTemplateAttributes(ServiceLayerConnection slConn, string itemCode, string revision)
        {
            try
            {
                var httpClient = new HttpClient();
                slConn.SetAuthorizationHeader(httpClient);
                var response = httpClient.GetAsync(slConn.ServiceLayerAddress + $"/api/Serialization/SerializationDocument/GetSerializationTemplateAttributes/{itemCode}/{revision}").Result;
                if (response.IsSuccessStatusCode)
                {
                    var SerializationTemplateAttributes = JsonConvert.DeserializeObject<List<SerializationTemplateAttribute>>(response.Content.ReadAsStringAsync().Result);
                    return SerializationTemplateAttributes;
                }
                else
                {
                    dynamic body = JObject.Parse(response.Content.ReadAsStringAsync().Result);
                    throw new Exception(((string)body.message.error));
                }
            }
            catch (System.Net.Sockets.SocketException ex)
            {
                if (ex.SocketErrorCode == System.Net.Sockets.SocketError.ConnectionRefused)
                {
                    throw new Exception("Can not connect to Serialization plugin");
                }
                else
                    throw;
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Resolves the item's group from the database first, then asks the plugin for the template
        /// code matching group, item and revision.
        /// </summary>
        public string GetSerializationTemplateCode(WMSConnection conn, WMSSession session, string itemCode, string revision)
        {
            var slConn = ServiceLayerConnection.GetSericeLayerConnection(conn, session);
            var itemGroup = conn.GetItemGroupForItem(itemCode);
            try
            {
                var httpClient = new HttpClient();
                slConn.SetAuthorizationHeader(httpClient);
                var response = httpClient.GetAsync(string.Format("{0}/api/Serialization/SerializationDocument/GetSerializationTemplateCode/{1}/{2}/{3}", slConn.ServiceLayerAddress, itemGroup, itemCode, revision)).Result;
                if (response.IsSuccessStatusCode)
                {
                    // The body is a JSON string, so leading and trailing quotes and backslashes
                    // are stripped; a body of "\"TPL1\"" becomes TPL1.
                    var SerializationTemplateCode = response.Content.ReadAsStringAsync().Result.TrimStart('\\', '\"').TrimEnd('\\', '\"');
                    return SerializationTemplateCode;
                }
                else
                {
                    dynamic body = JObject.Parse(response.Content.ReadAsStringAsync().Result);
                    throw new Exception(((string)body.message.error));
                }
            }
            catch (System.Net.Sockets.SocketException ex)
            {
                if (ex.SocketErrorCode == System.Net.Sockets.SocketError.ConnectionRefused)
                {
                    throw new Exception("Can not connect to Serialization plugin");
                }
                else
                    throw;
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Builds named properties for a template: each template line's SN field is paired with a
        /// value taken from the item.
        /// </summary>
        public BusinessProperties GetTemplateData(WMSConnection conn, BusinessItem value)
        {
            string tc = value["TemplateCode"];
            // The template code from value["TemplateCode"] goes into the WHERE clause through
            // ParseParameter. The LEFT JOIN keeps template lines that have no attribute row, whose
            // Source is then null.
            string sql = $"SELECT T0.\"U_SNField\" AS \"Field\", T0.\"U_AttributeCode\" AS \"Code\", T1.\"U_SourceField\" AS \"Source\" FROM \"@CT_SR_STM1\" T0 \r\n" +
                  $"LEFT JOIN \"@CT_SR_OSAT\" T1 ON T1.\"Code\" = T0.\"U_AttributeCode\"\r\n" +
                  $"WHERE T0.\"Code\" = {tc.ParseParameter()}";
            int count;

            var templateAttr = conn.ExecuteList(sql, out count);
            BusinessProperties bp = new BusinessProperties();
            foreach (var item in templateAttr)
            {
                string desFieldName = item.Header["Field"];
                // Lines whose source is SN or U_SN, in any case, take the item's SerialNumber; all
                // others take the item value keyed by the attribute code.
                if (item.Header.GetValue<string>("Source").Equals("U_SN", StringComparison.InvariantCultureIgnoreCase)
                    || item.Header.GetValue<string>("Source").Equals("SN", StringComparison.InvariantCultureIgnoreCase))
                {
                    // Substring(2) drops the first two characters of the field name, so U_Lot
                    // becomes Lot.
                    bp.Add(new BusinessProperty() { Name = desFieldName.Substring(2), Value = value["SerialNumber"] });
                }
                else
                {
                    bp.Add(new BusinessProperty() { Name = desFieldName.Substring(2), Value = value[item.Header["Code"]] });
                }
            }
            return bp;
        }
        /// <summary>
        /// Builds a serial number by joining the values of the attributes with a positive
        /// U_UNPSequence, in ascending order. If any value is missing or empty, the whole result is
        /// an empty string.
        /// </summary>
        public string SerialNumberFromUNPID(BusinessItem value, List<SerializationTemplateAttribute> attributesDetails)
        {
            var attributes = attributesDetails.Where(atrr => atrr.U_UNPSequence != null && atrr.U_UNPSequence > (int?)0).OrderBy((SerializationTemplateAttribute attr) => attr.U_UNPSequence).ToList<SerializationTemplateAttribute>();

            StringBuilder result = new StringBuilder();
            foreach (var attr in attributes)
            {
                // Date attributes are formatted by length: a U_Length of 6 gives two-digit year,
                // month and day, and any other length gives an eight-digit form with a four-digit
                // year.
                if (attr.U_DataType.Equals("D", StringComparison.InvariantCultureIgnoreCase))
                {
                    DateTime tmpDt = value[attr.U_AttributeCode];
                    // DateTime.MinValue is treated as an unset date and ends the whole build with
                    // an empty result.
                    if (tmpDt == DateTime.MinValue) return "";
                    string tmpval = attr.U_Length == 6 ? tmpDt.ToString("yyMMdd") : tmpDt.ToString("yyyyMMdd");
                    if (string.IsNullOrEmpty(tmpval)) return "";
                    result.Append(tmpval);
                    continue;

                }
                // Non-date values are appended as their ToString text; for example, sequence 1
                // with lot L7 and sequence 2 with code 42 gives "L742".
                var tmp = value[attr.U_AttributeCode].ToString();
                if (string.IsNullOrEmpty(tmp)) return "";
                result.Append(tmp);

            }
            return result.ToString();
        }
    }
}
