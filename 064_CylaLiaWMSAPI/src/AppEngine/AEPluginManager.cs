/*
 * Decides whether a plugin job is active for the company behind a session token, by making two
 * blocking JSON POST calls to a service whose base address comes from WMS configuration.
 * IsJobEnabled first resolves a company id. It looks up the company for the token, posts that
 * company's server, SLD server and database name to the company-id endpoint, and reads back a JSON
 * string. It then posts the company, plugin and job ids to the job-status endpoint and returns the
 * Active flag from the reply. An unknown token, an unset address, an exception during a post or
 * read, or a null reply makes the answer false.
 */
using System;
using System.Text;

using CylaLia.Core2.Connection;
using CylaLia.ConfigurationWMS;
using NLog;
using System.Net.Http;
using Newtonsoft.Json;

namespace CylaLia.WMS.API.AppEngine
{
    public class AEPluginManager
    {
        /// <summary>
        /// Relative endpoint paths. PrepareAEAPIAddress joins each one to the configured base
        /// address.
        /// </summary>
        private const string GetJobStatusByCompanyIdUri      = @"api/AEComponents/GetJobStatusByCompanyId";
        private const string GetCompanyIdUri                 = @"api/Common/GetCompanyId";

        /// <summary>
        /// Shared static logger. It records only the exceptions caught around the HTTP calls.
        /// </summary>
        private static Logger log = LogManager.GetLogger("CylaLia WMS Server");
        /// <summary>
        /// The company id must be resolved first because the status request is keyed by it. The
        /// result is true only when both calls return data and the status reply says Active.
        /// </summary>
        public static bool IsJobEnabled(string token, string pluginId, string jobId)
        {
            bool result = false;
            string companyId = GetCompanyId(token);
            if (string.IsNullOrEmpty(companyId))
            {
                return result;
            }
            // A null status, caused by no address, a caught exception or a JSON null body, leaves
            // result at false.
            AEPluginStatusResultData activationStatusResult = GetJobStatusByCompanyId(companyId, pluginId, jobId);
            if(activationStatusResult != null)
            {
                result = activationStatusResult.Active;
            }
            return result;
        }


        private static AEPluginStatusResultData GetJobStatusByCompanyId (string companyId, string pluginId, string jobId)
        {
            AEPluginStatusResultData AEPluginStatusResult = null;
            string uriString = GetAEJobStatusByCompanyIdUri();
            if (string.IsNullOrEmpty(uriString))
            {
                return AEPluginStatusResult;
            }
            Uri uri = new Uri(uriString);
            HttpClient client = new HttpClient();
            StringContent stringContent = new StringContent(JsonConvert.SerializeObject(GetAEPluginStatusRequestData(companyId, pluginId, jobId)),
                                                            System.Text.Encoding.UTF8,
                                                            "application/json");
            HttpResponseMessage response = new HttpResponseMessage();
            try
            {
                // .Result blocks the caller until the post finishes. Any failure of the task is
                // thrown here and handled by the catch below, which logs it and returns null.
                response = client.PostAsync(uri, stringContent).Result;
                if (response.Content != null)
                {
                    // The body is read without looking at the status code. JSON that does not fit
                    // the result type throws and also ends in the catch.
                    AEPluginStatusResult = JsonConvert.DeserializeObject<AEPluginStatusResultData>(response.Content.ReadAsStringAsync().Result);
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
                return AEPluginStatusResult;
            }
            return AEPluginStatusResult;
        }
        private static AEPluginStatusRequestData GetAEPluginStatusRequestData(string companyId, string pluginId, string jobId)
        {
            return new AEPluginStatusRequestData()
            {
                CompanyId = companyId,
                PluginId  = pluginId,
                JobId     = jobId
            };
        }



        /// <summary>
        /// Returns the company id as a string, or empty when the token has no company or no address
        /// is set. The body must be a JSON string: a body of "C1" with its quotes yields C1.
        /// </summary>
        private static string GetCompanyId(string token)
        {
            string companyInfo = String.Empty;
            var oCompany = CylaLia.Core2.Connection.ConnectionManager.GetCompany(token);
            if (oCompany == null)
            {
                return companyInfo;
            }

            string uriString = GetAECompanyIdUri();
            if (string.IsNullOrEmpty(uriString))
            {
                return companyInfo;
            }
            Uri uri = new Uri(uriString);
            HttpClient client = new HttpClient();
            // The request body carries only the three connection fields copied by GetAEServerData.
            StringContent stringContent = new StringContent(JsonConvert.SerializeObject(GetAEServerData(oCompany)),
                                                            System.Text.Encoding.UTF8,
                                                            "application/json");
            HttpResponseMessage response = new HttpResponseMessage();
            try
            {
                response = client.PostAsync(uri, stringContent).Result;
                if (response.Content != null)
                {
                    companyInfo = JsonConvert.DeserializeObject<string>(response.Content.ReadAsStringAsync().Result);
                }

            }
            catch (Exception ex)
            {
                log.Error(ex);
                return companyInfo;
            }
            return companyInfo;
        }
        private static AEServerRequestData GetAEServerData(CylaLia.BaseLayer.DI.Company Company)
        {
            return new AEServerRequestData()
            {
                Server     = Company.Server,
                SLDServer  = Company.SLDServer,
                CompanyDB  = Company.CompanyDB
            };
        }

        private static string GetAECompanyIdUri()
        {
            return PrepareAEAPIAddress(GetCompanyIdUri);
        }
        private static string GetAEJobStatusByCompanyIdUri()
        {
            return PrepareAEAPIAddress(GetJobStatusByCompanyIdUri);
        }
        private static string PrepareAEAPIAddress(string uriApiPart)
        {
            string result = String.Empty;
            string serviceLayerAddress = WMSConfiguration.Manager.ServiceLayerAddress;
            if (string.IsNullOrEmpty(serviceLayerAddress))
            {
                return result;
            }
            result = string.Format(@"{0}/{1}", serviceLayerAddress, uriApiPart);
            return result;
        }
    }

    /// <summary>
    /// Request and reply shapes. Json.NET uses the property names as JSON field names.
    /// </summary>
    class AEServerRequestData
    {
        public string SLDServer { get;  set; }
        public string Server { get;  set; }
        public string CompanyDB { get;  set; }
    }
    class AEPluginStatusRequestData
    {
        public string PluginId { get; set; }
        public string JobId { get; set; }
        public string CompanyId { get; set; }
    }
    class AEPluginStatusResultData
    {
        /// <summary>
        /// If the reply has no Active field, the flag stays false.
        /// </summary>
        public bool Active { get;  set; }
    }
}
