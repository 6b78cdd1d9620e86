/*
 * Exposes read-only Web API endpoints for production process flows and relationship maps. Each
 * action resolves its service through GetService on every call and returns the service's result
 * unchanged. The flow actions come in pairs that differ only in the boolean they pass: false in
 * the plain routes and true in the GetAllRelated routes. The relationship routes end in an
 * optional segment that defaults to true when it is omitted.
 */
using System.Web.Http;
using System;
using CylaLia.AppEngine.PPF.Api.Services;
using CylaLia.AppEngine.PPF.Models.ProductionProcessFlow;
using CylaLia.AppEngine.PPF.Models.RelationshipMap;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.API;

namespace CylaLia.AppEngine.PPF.Controllers.Api
{
	public class ProductionProcessFlowController : AppEngineSecureController
	{
		[HttpGet]
		[Route("GetOperationsForMorResourceLine/{MORDocEntry}/{MORResLineNum}")]
		public ManufacturingOrdersFlow GetOperationsForMorResourceLine(Int32 MORDocEntry, Int32 MORResLineNum)
		{			
			// Only the false flag sets this apart from
			// GetAllRelatedMorsOperationsForMorResourceLine, which sends the same two route
			// values.
			return GetService<IProductionProcessFlowService>().GetProcessFlowForMorResourceLineNum(MORDocEntry, MORResLineNum, false);
		}

		[HttpGet]
		[Route("GetAllRelatedMorsOperationsForMorResourceLine/{MORDocEntry}/{MORResLineNum}")]
		public ManufacturingOrdersFlow GetAllRelatedMorsOperationsForMorResourceLine(Int32 MORDocEntry, Int32 MORResLineNum)
		{
			// This is the same service call as above, but with true.
			return GetService<IProductionProcessFlowService>().GetProcessFlowForMorResourceLineNum(MORDocEntry, MORResLineNum, true);
		}

		[HttpGet]
		[Route("GetOperationsForMor/{MORDocEntry}")]
		public ManufacturingOrdersFlow GetOperationsForMor(Int32 MORDocEntry)
		{
			// This variant has no resource line segment, so it calls the service's per-order
			// method instead.
			return GetService<IProductionProcessFlowService>().GetProcessFlowForMor(MORDocEntry, false);
		}

		[HttpGet]
		[Route("GetAllRelatedMorsOperationsForMor/{MORDocEntry}")]
		public ManufacturingOrdersFlow GetAllRelatedMorsOperationsForMor(Int32 MORDocEntry)
		{
			return GetService<IProductionProcessFlowService>().GetProcessFlowForMor(MORDocEntry, true);
		}



	}
	public class RelationshipMapController : AppEngineSecureController
	{

		[HttpGet]
		[Route("GetRelationshipsForRecommendations/{RecommendationCode}/{IncludeUnrealizedRecommendations?}")]
		public RelationshipMap GetRelationshipsForRecommendations(String RecommendationCode,Boolean IncludeUnrealizedRecommendations = true)
		{
			return GetService<IRelationshipMapSerivce>().GetRelationshipMapForRecommendation(RecommendationCode, IncludeUnrealizedRecommendations);
		}


		[HttpGet]
		[Route("GetRelationshipsForScenarios/{ScenarioCode}/{IncludeUnrealizedRecommendations?}")]
		public RelationshipMap GetRelationshipsForScenarios(String ScenarioCode, Boolean IncludeUnrealizedRecommendations = true)
		{
			// Null stands for the run id here. This lets this route and the RunId route below
			// share one service method. The two actions are C# overloads told apart by their route
			// templates.
			return GetService<IRelationshipMapSerivce>().GetRelationshipMapForScenario(ScenarioCode,null, IncludeUnrealizedRecommendations);
		}

		[HttpGet]
		[Route("GetRelationshipsForScenariosRunId/{ScenarioCode}/{RunId}/{IncludeUnrealizedRecommendations?}")]
		public RelationshipMap GetRelationshipsForScenarios(String ScenarioCode,String RunId ,Boolean IncludeUnrealizedRecommendations = true)
		{
			// RunId comes from its own route segment and is passed as a string without parsing.
			return GetService<IRelationshipMapSerivce>().GetRelationshipMapForScenario(ScenarioCode, RunId, IncludeUnrealizedRecommendations);
		}

		[HttpGet]
		[Route("GetRelationshipsForDocument/{DocumentType}/{Key}/{LineNum}/{IncludeUnrealizedRecommendations?}")]
		public RelationshipMap GetRelationshipsForDocument(String DocumentType, String Key,Int32 LineNum, Boolean IncludeUnrealizedRecommendations = true)
		{
			// LineNum is a required segment, unlike the issue/receipt route below.
			return GetService<IRelationshipMapSerivce>().GetRelationshipMapForDocument(DocumentType, Key, LineNum, IncludeUnrealizedRecommendations );
		}

		[HttpGet]
		[Route("GetRelationshipsForIssueReceipt/{DocumentType}/{Key}/{IncludeUnrealizedRecommendations?}")]
		public RelationshipMap GetRelationshipsForIssueReceipt(String DocumentType, String Key, Boolean IncludeUnrealizedRecommendations = true)
		{
			// The route has no line segment, so 0 is passed as the line number.
			return GetService<IRelationshipMapSerivce>().GetRelationshipMapForIssueReceipt(DocumentType, Key, 0, IncludeUnrealizedRecommendations);
		}

		/// <summary>
		/// Conditions arrive in the JSON body rather than the URL. With an empty body Web API binds
		/// null, and that null is passed to the service as it is.
		/// </summary>
		[HttpPost]
		[Route("GetRelationships")]
		public RelationshipMap GetRelationships([FromBody] RelationshipQueryConditions conditions)
		{
			return GetService<IRelationshipMapSerivce>().GetRelationshipMap(conditions);
		}
	}
}
