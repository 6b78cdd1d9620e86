/*
 * Exposes three POST actions that each hand the request body to a service resolved through
 * GetService: saving and creating recommended documents, pricing one item line, and building
 * recommendations. Only Post converts failures into an AppEngineException; the other two let
 * exceptions pass through unchanged.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers.API;
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.AppEngine.MRPPlugin.Models;
using CylaLia.AppEngine.MRPPlugin.Services;
using System;
using System.Web.Http;
using CylaLia.AppEngine.MRPPlugin.Models.CreatedDocuments;
using CylaLia.AppEngine.MRPPlugin.Tools.Query;
using CylaLia.Core2.DI.Database;
using CylaLia.Core;
using static CylaLia.AppEngine.MRPPlugin.Tools.Tools;
using CylaLia.AppEngine.MRPPlugin.Tools.Price;
using CylaLia.AppEngine.MRPPlugin.Models.RecommendationsPriceConditions;
using CylaLia.AppEngine.MRPPlugin.Models.RecommendationsConditions;

namespace CylaLia.AppEngine.MRPPlugin.Controllers.Api
{
    public class MRPOrderRecommendationsController : AppEngineSecureController
    {
        [HttpPost, Route("SaveAndCreateRecommendations")]

        public IHttpActionResult SaveRecommendations([FromBody] MRPOrderRecommendation mRPOrderRecommendation)
        {

           return Ok(GetService<ICreateDocumentsService>()
                .SaveAndCreateRecommendations(mRPOrderRecommendation));
        }

        [HttpPost, Route("GetPrice")]
        public IHttpActionResult GetPrice([FromBody] RecommendationsPriceConditions model)
        {

            // UoMEntry is always passed explicitly here, so the service's default of -1 is never
            // used by this action.
            return Ok(GetService<IGetPriceService>().GetPrice(model.CardCode, model.ItemCode, model.Quantity, model.PostingDate, model.BlanketAgreementNumber, model.BlanketAgreementLineNo, model.UoMEntry));
        }


        [HttpPost]
        public IHttpActionResult Post([FromBody] RecommendationsConditions model)
        {
            try
            {
                // Any exception is rethrown as an AppEngineException that keeps only the message.
                return Ok(GetService<IRecommendationsService>().GetRecommendations(model));
            }
            catch (Exception ex)
            {
                throw new AppEngineException(ex.Message);
            }
        }
    }
}
