/*
 * Exposes two POST endpoints that save receipt-side serialization data. Each reads the request
 * body as a JSON list of bin-location entries, deserializes it when present, and passes it to a
 * new ReceiptService along with the query parameters and the session's token and company.
 * SaveReceiptDocument lets the service run its whole Execute path. ReceiptSerialNumber drives
 * three of the service's steps itself in a fixed order and also forwards the goods receipt entry
 * it was given.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers.API;
using CylaLia.AppEngine.SerializationPlugin.Models;
using CylaLia.ProcessForce.API;
using CylaLia.ServiceLayer.SerializationPlugin.SerializationDocument.Services;
using Newtonsoft.Json;
using NLog;
using System;
using System.Collections.Generic;
using System.Web.Http;

namespace CylaLia.ServiceLayer.SerializationPlugin.Controllers.API
{
    public class SerializationReceiptController : AppEngineSecureController
    {
        private static Logger _log = LogManager.GetLogger("AppEngine");

        /// <summary>
        /// Save document: Goods Receipt - SAP, Goods Receipt - SSCC, Serial Numbers, Purchase Delivery Note - SSCC
        /// </summary>
        [HttpPost]
        [Route("SaveReceiptDocument")]
        public IHttpActionResult SaveReceiptDocument(int docEntry, int baseDocumentType, string cardCode, string whsCode, int series, string binCode = "", string remarks = "", int user = 0, int ignoreError = 0)
        {
            IProcessForceCompany PFCompany;
            PFCompany = Session.GetCompany<IProcessForceCompany>();
            // The body is read synchronously by blocking on the async read; an empty body leaves
            // the bin list null.
            var json = this.Request.Content.ReadAsStringAsync().Result;
            List<SerializationReceiptBinData> _updatedBinDataParam = null;
            if (string.IsNullOrEmpty(json) == false)
            {
                try
                {
                    _updatedBinDataParam = JsonConvert.DeserializeObject<List<SerializationReceiptBinData>>(json);
                }
                catch (Exception ex)
                {
                    // A malformed body is only logged; execution carries on, and the service
                    // receives a null bin list, the same as for an empty body.
                    _log.Error(ex, "Error deserializing manual bin location data");
                }
            }

            // The last argument is an empty goods receipt entry here, whereas ReceiptSerialNumber
            // passes docEntryGRPO in that position.
            var sService = new ReceiptService(Session.Token, PFCompany, docEntry, baseDocumentType, cardCode, whsCode, series, binCode, remarks, user, ignoreError, _updatedBinDataParam, "");
            sService.Execute();

            // Returns 200 with no body; exceptions thrown by the service propagate out of the
            // action.
            return Ok();
        }

        /// <summary>
        /// Save document: Serial Numbers, Goods Receipt - SSCC
        /// </summary>
        [HttpPost]
        [Route("ReceiptSerialNumber")]
        public IHttpActionResult ReceiptSerialNumber(string docEntryGRPO, int docEntry, int baseDocumentType, string cardCode, string whsCode, int series, string binCode = "", string remarks = "", int user = 0, int ignoreError = 0)
        {
            IProcessForceCompany PFCompany;
            PFCompany = Session.GetCompany<IProcessForceCompany>();
            var json = this.Request.Content.ReadAsStringAsync().Result;
            List<SerializationReceiptBinData> _updatedBinDataParam = null;
            if (string.IsNullOrEmpty(json) == false)
            {
                try
                {
                    _updatedBinDataParam = JsonConvert.DeserializeObject<List<SerializationReceiptBinData>>(json);
                }
                catch (Exception ex)
                {
                    _log.Error(ex, "Error deserializing manual bin location data");
                }
            }

            var sService = new ReceiptService(Session.Token, PFCompany, docEntry, baseDocumentType, cardCode, whsCode, series, binCode, remarks, user, ignoreError, _updatedBinDataParam, docEntryGRPO);
            // The steps run in this order: default keys first, then the serial-number receipt,
            // then the transaction logs; Execute is not called on this path.
            sService.AddDefaultKeys();
            sService.ReceiptSerialNumber();
            sService.PostSerializationTransactionsLogs();

            return Ok();

        }
    }
}
