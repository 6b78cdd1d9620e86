/*
 * Saves a batch of MRP order recommendations for one scenario in a single database transaction,
 * then marks that scenario as having saved recommendations. The scenario comes from the first
 * model's U_ScenarioCode. The Serializer copies each model into a new business object, and the
 * objects are added in list order. Any failure rolls back every add made so far. Apart from this
 * batch action, the class binds the model to the generic base with a string key.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.API;
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.ProcessForce.API;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.MRP.Scenario;
using CylaLia.ProcessForce.API.Documents.MRPOrderRecomendations;
using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MRPOrderRecomendations;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Http;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.Api
{
    public class MRPOrderRecomendationsController : ProcessForceController<MRPOrderRecomendations, IMRPOrderRecomendations, string>
    {
        [HttpPost]
        [Route("SaveListOfMRPOrderRecommendations")]
        public IHttpActionResult SaveListOfMRPOrderRecommendations(List<MRPOrderRecomendations> models)
        {
            try
            {
                Company.CreatePFObject(ObjectTypes.MRPOrderRecomendation);
                if (!ModelState.IsValid)
                {
                    return BadRequest(ModelState);
                }
                IScenario scenario = Company.CreatePFObject(ObjectTypes.Scenario);
                // Only the first element is read, so every model in the list is treated as sharing
                // this scenario code. An empty list makes First throw, and the catch below wraps
                // that error.
                var docEntry = models.First().U_ScenarioCode;
                // A non-zero result from GetByKey means the scenario was not loaded.
                if (scenario.GetByKey(docEntry) != 0)
                {
                    throw new NotFoundException(nameof(IScenario), docEntry);
                }
                // The transaction opens only after validation and the scenario lookup, so failures
                // before this point have nothing to roll back.
                CylaLia.Core.Connection.ConnectionHolder.StartTransaction(Session.Token);
                foreach (var item in models)
                {
                    IMRPOrderRecomendations mrpOrderRecomendation = Company.CreatePFObject(PFObjectType);
                    this.Serializer.FillNew(mrpOrderRecomendation, item);
                    // A non-zero Add result ends the loop. For example, with three models where
                    // the second fails, the rollback in the catch undoes the first add as well.
                    if (mrpOrderRecomendation.Add() != 0)
                    {
                        string message = mrpOrderRecomendation.ErrorDescription;
                        throw new Exception($"Cannot Add Order Recommendations for Item {mrpOrderRecomendation.U_ItemCode} Revision {mrpOrderRecomendation.U_Revision} OrderType {mrpOrderRecomendation.U_DocumentType}. {message}");
                    }
                }
                scenario.U_RcmSaved = YesNoType.Yes;
                if (scenario.Update() != 0)
                {
                    throw new Exception($"Cannot Update Scenario {docEntry}.");
                }
                CylaLia.Core.Connection.ConnectionHolder.EndTransaction(Session.Token, SAPbobsCOM.BoWfTransOpt.wf_Commit);
                return Ok();
            }
            catch (Exception ex)
            {
                // This check is needed because the catch also runs for errors raised before
                // StartTransaction. Every exception, NotFoundException included, leaves as a plain
                // Exception that carries the original message.
                if (CylaLia.Core.Connection.ConnectionHolder.InTransaction(Session.Token))
                {
                    CylaLia.Core.Connection.ConnectionHolder.EndTransaction(Session.Token, SAPbobsCOM.BoWfTransOpt.wf_RollBack);
                }
                throw new Exception($"Cannot Save Recommendations {ex.Message}");
            }
        }
        protected override string TableName => "@CT_PF_OMRC";
        protected override string KeyName => "Code";
        protected override string ObjectType => "MRPOrderRecomendation";
        protected override eUDOVersion UDOVersion => eUDOVersion.v2;
    }
}
