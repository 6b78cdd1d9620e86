/*
 * Groups secure endpoints for serialization documents: template attributes and template codes from
 * SerializationTools, registration and confirmation of transaction serial numbers, finishing an
 * open document, and changing one serial's bin code. Each action builds its helper from the
 * session token, so it acts for the current session. Register and confirm also take an
 * ISerializerHandler from GetService, and only registration additionally needs the ProcessForce
 * company from the session.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers.API;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization;
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.AppEngine.SerializationPlugin.Custom.Model;
using CylaLia.AppEngine.SerializationPlugin.Models.Models.SerializationTemplate;
using CylaLia.AppEngine.SerializationPlugin.SerializationDocument.Services;
using CylaLia.AppEngine.SerializationPlugin.Tools;
using CylaLia.Core2;
using CylaLia.Core2.Beans;
using CylaLia.Core2.Connection;
using CylaLia.Core2.DI.Database;
using CylaLia.ProcessForce.API;
using CylaLia.Serialization.Objects.SerializationMasterData;
using System.Collections.Generic;
using System.Net.Http;
using System.Web.Http;

namespace CylaLia.AppEngine.SerializationPlugin.Controllers.API
{
    public class SerializationDocumentController : AppEngineSecureController
    {
        /// <summary>
        /// With no revision segment, the tools receive string.Empty as the revision code.
        /// </summary>
        [HttpGet]
        [Route("GetSerializationTemplateAttributes/{itemCode}")]
        public List<SerializationTemplateAttribute> GetSerializationTemplateAttributes(string itemCode)
        {
            SerializationTools serializationTools = new SerializationTools();
            return serializationTools.GetSerializationTemplateAttributes(Session.Token, itemCode, string.Empty);
        }

        [HttpGet]
        [Route("GetSerializationTemplateAttributes/{itemCode}/{revisionCode}")]
        public List<SerializationTemplateAttribute> GetSerializationTemplateAttributes(string itemCode, string revisionCode)
        {
            SerializationTools serializationTools = new SerializationTools();
            return serializationTools.GetSerializationTemplateAttributes(Session.Token, itemCode, revisionCode);
        }

        /// <summary>
        /// itemGroup binds as an int from the route, while itemCode and revisionCode bind as
        /// strings.
        /// </summary>
        [HttpGet]
        [Route("GetSerializationTemplateCode/{itemGroup}/{itemCode}/{revisionCode}")]
        public string GetSerializationTemplateCode(int itemGroup, string itemCode, string revisionCode)
        {
            SerializationTools serializationTools = new SerializationTools();
            return serializationTools.GetTemplateCodeForItemGroupAndItemCodeAndRevision(Session.Token, itemGroup, itemCode, revisionCode);
        }

        /// <summary>
        /// Builds the manager from the body's transaction type, document entry, serial number model
        /// and storage-unit hierarchy list. GetResult is read only after Execute has run.
        /// </summary>
        [HttpPost]
        [Route("RegisterTransactionSerialNumber")]
        public PlaceHolderSerializationDoc RegisterTransactionSerialNumber(PlaceHolderSerializationDoc model)
        {
            // The ProcessForce company object is taken from the session and handed to the manager
            // along with the token.
            var pfcompany = Session.GetCompany<IProcessForceCompany>();

            SerializationDocumentManager documentManager = new SerializationDocumentManager(Session.Token, pfcompany, model.TransactionType,
                                                                                    model.TransactionDocEntry,
                                                                                    GetService<ISerializerHandler>(),
                                                                                    model.SerialNumberModel,
                                                                                    model.ListSUHierarchyModel);

            documentManager.Execute();

            return documentManager.GetResult();
        }

        /// <summary>
        /// Unlike registration, confirmation gets no company, transaction type or document entry;
        /// it receives only the serial number model and the hierarchy list.
        /// </summary>
        [HttpPost]
        [Route("SaveConfirmation")]
        public IHttpActionResult SaveConfirmation(PlaceHolderSerializationDoc model)
        {

            ConfirmationService service = new ConfirmationService(Session.Token, GetService<ISerializerHandler>(),
                                                                     model.SerialNumberModel,
                                                                     model.ListSUHierarchyModel);

            service.Execute();

            return Ok();
        }

        /// <summary>
        /// docEntry has no route segment, so Web API binds this simple-type parameter from the
        /// query string.
        /// </summary>
        [HttpPost]
        [Route("FinishOpenDocument")]
        public IHttpActionResult FinishOpenDocument(int docEntry)
        {
            // The service is built with null as its second argument and used only to save the
            // given open document.
            SerializationDocumentService service = new SerializationDocumentService(Session.Token, null);
            service.SaveOpenDocument(docEntry);

            return Ok();
        }

        /// <summary>
        /// Looks up one serial master data record by Code and writes the new bin code into
        /// U_BinCode.
        /// </summary>
        [HttpPost]
        [Route("ChangeBinCode/{code}/{binCode}")]
        public IHttpActionResult ChangeBinCode(string code, string binCode)
        {
            ISerializationMasterData serial = (ISerializationMasterData)CoreManager.GetUDO(Session.Token, "CT_SR_MasterData");

            // GetByKey returns 0 on success; any other value is reported as NotFoundException for
            // the given code.
            if (serial.GetByKey(code) != 0)
            {
                throw new NotFoundException(nameof(ISerializationMasterData), code);
            }

            serial.U_BinCode = binCode;
            // Update follows the same convention of 0 meaning success; on failure the object's
            // ErrorDescription is passed into the exception.
            if (serial.Update() != 0)
            {
                throw new AppEngineException(AppEngineException.UpdateEntityException, nameof(ISerializationMasterData), serial.ErrorDescription);
            }

            return Ok();
        }
    }
}
