/*
 * Exposes the steps of serial-number verification. One action searches serial number codes from
 * GS1 data within a base document, and the others accept, transfer or remove a single serial
 * number, or finish or close a verification document. Each action builds its searcher or
 * VerificationService from the session token or document entry and returns Ok with no body when
 * the call does not throw.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers.API;
using CylaLia.AppEngine.SerializationPlugin.SerializationDocument.Services;
using CylaLia.AppEngine.SerializationPlugin.Tools;
using System.Collections.Generic;
using System.Web.Http;

namespace CylaLia.AppEngine.SerializationPlugin.Controllers.Api
{
    public class SerializationVerificationController : AppEngineSecureController
    {
        /// <summary>
        /// The {SearchOption} route value binds to searchOption, since Web API matches parameter
        /// names without regard to case. baseDocEntry, offSet and rowNumber are read from the query
        /// string, with offSet and rowNumber defaulting to 0.
        /// </summary>
        [HttpPut]
        [Route("SearchCodes/{SearchOption}")]
        public List<string> SearchCodes(Dictionary<string, string> gs1Data, int baseDocEntry, int searchOption, int offSet = 0, int rowNumber = 0)
        {
            var serialNumberInputSearcher = new SerialNumberInputSearcher(baseDocEntry);
            // The searcher is given empty strings and 0 for the other criteria, so only the GS1
            // data, searchOption and paging values vary between calls.
            return serialNumberInputSearcher.GetSerialNumberCode(Session.Token, gs1Data, "", "", searchOption, "", 0, offSet, rowNumber);
        }

        [HttpPost]
        [Route("UpdateStatusSerialNumberAccepted/{SerialNumberCode}")]
        public IHttpActionResult UpdateStatusSerialNumberAccepted(string serialNumberCode)
        {
            // Accepts one serial number by code. A new service per request ties the change to the
            // caller's session token.
            VerificationService verificationService = new VerificationService(Session.Token);
            verificationService.DoAcceptSerialNumber(serialNumberCode);
            return Ok();
        }

        [HttpPost]
        [Route("TransferSerialNumberBetweenSU/{SerialNumberCode}")]
        public IHttpActionResult TransferSerialNumberBetweenSU(string serialNumberCode)
        {
            // Hands the serial number code to the service's transfer between storage units. Only
            // the code is sent, with no target unit.
            VerificationService verificationService = new VerificationService(Session.Token);
            verificationService.TransferSerialNumberBetweenSU(serialNumberCode);
            return Ok();
        }

        [HttpPost]
        [Route("RemoveSerialNumber/{SerialNumberCode}")]
        public IHttpActionResult RemoveSerialNumber(string serialNumberCode)
        {
            VerificationService verificationService = new VerificationService(Session.Token);
            // Removes the serial number by code, and any exception from the service reaches the
            // caller instead of Ok.
            verificationService.RemoveSerialNumberByCode(serialNumberCode);
            return Ok();
        }

        [HttpPost]
        [Route("FinishVerificationDocument")]
        public IHttpActionResult FinishVerificationDocument(int docEntry)
        {
            VerificationService verificationService = new VerificationService(Session.Token);
            // docEntry comes from the query string and is passed to SaveDocument as given.
            verificationService.SaveDocument(docEntry);
            return Ok();
        }

        [HttpPost]
        [Route("CloseVerificationDocument")]
        public IHttpActionResult CloseVerificationDocument(int docEntry)
        {
            VerificationService verificationService = new VerificationService(Session.Token);
            // Closing calls CloseDocument, a separate service method from the SaveDocument used by
            // FinishVerificationDocument.
            verificationService.CloseDocument(docEntry);
            return Ok();
        }
    }
}
