/*
 * Generates batch numbers for an item revision and also serves batch template records through the
 * generic base. Six GET overloads differ only in which route segments they accept. Each one fills
 * in the missing values (a count of 1 for GenerateBatch, an empty classification, empty MOR and
 * pick numbers) and calls GenBatches. GenBatches looks up the revision name with the session token
 * and hands everything to BatchNumberGenerator.GenerateBatches. The resulting list is returned as
 * the response body, not wrapped in an action result.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.ProcessForce.API.Generators;
using CylaLia.ProcessForce.API.Tools;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.BatchTemplate;
using System;
using System.Collections.Generic;
using System.Web.Http;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.Api
{
    public class BatchTemplateController : ProcessForceController<BatchTemplate, CylaLia.ProcessForce.API.Documents.BatchTemplate.IBatchTemplate, string>
    {
        protected override string TableName => "@CT_PF_OBTM";

        protected override string KeyName => "Code";

        protected override string ObjectType => "BatchTemplate";

        protected override eUDOVersion UDOVersion => eUDOVersion.Lagacy;

        /// <summary>
        /// The GenerateBatches routes have four, five and seven segments, and the GenerateBatch
        /// routes have three, four and six, so no two templates with the same name compete for one
        /// request.
        /// </summary>
        [HttpGet]
        [Route("GenerateBatches/{ItemCode}/{RevisionCode}/{NumberOfBatches}/{SAPDocument}/{Classification}/{MORNumber}/{PickNumber}")]
        public List<BatchNumberGeneratedResults> GenerateBatches(string ItemCode, string RevisionCode, int NumberOfBatches, bool SAPDocument, string Classification, string MORNumber, string PickNumber)
        {
            return GenBatches(ItemCode, Classification, RevisionCode, NumberOfBatches, SAPDocument, MORNumber, PickNumber);
        }

        [HttpGet]
        [Route("GenerateBatches/{ItemCode}/{RevisionCode}/{NumberOfBatches}/{SAPDocument}/{Classification}")]
        public List<BatchNumberGeneratedResults> GenerateBatches(string ItemCode, string RevisionCode, int NumberOfBatches, bool SAPDocument, string Classification)
        {
            return GenBatches(ItemCode, Classification, RevisionCode, NumberOfBatches, SAPDocument, "", "");
        }

        [HttpGet]
        [Route("GenerateBatches/{ItemCode}/{RevisionCode}/{NumberOfBatches}/{SAPDocument}")]
        public List<BatchNumberGeneratedResults> GenerateBatches(string ItemCode, string RevisionCode, int NumberOfBatches, bool SAPDocument)
        {
            return GenBatches(ItemCode, String.Empty, RevisionCode, NumberOfBatches, SAPDocument, "", "");
        }

        /// <summary>
        /// For example, GenerateBatch/ITEM/REV/true/CLS becomes GenBatches(ITEM, CLS, REV, 1, true,
        /// "", "").
        /// </summary>
        [HttpGet]
        [Route("GenerateBatch/{ItemCode}/{RevisionCode}/{SAPDocument}/{Classification}")]
        public List<BatchNumberGeneratedResults> GenerateBatch(string ItemCode, string RevisionCode, bool SAPDocument, string Classification)
        {
            return GenBatches(ItemCode, Classification, RevisionCode, 1, SAPDocument, "", "");
        }

        [HttpGet]
        [Route("GenerateBatch/{ItemCode}/{RevisionCode}/{SAPDocument}")]
        public List<BatchNumberGeneratedResults> GenerateBatch(string ItemCode, string RevisionCode, bool SAPDocument)
        {
            return GenBatches(ItemCode, String.Empty, RevisionCode, 1, SAPDocument, "", "");
        }

        [HttpGet]
        [Route("GenerateBatch/{ItemCode}/{RevisionCode}/{SAPDocument}/{Classification}/{MORNumber}/{PickNumber}")]
        public List<BatchNumberGeneratedResults> GenerateBatch(string ItemCode, string RevisionCode, bool SAPDocument, string Classification, string MORNumber, string PickNumber)
        {
            return GenBatches(ItemCode, Classification, RevisionCode, 1, SAPDocument, MORNumber, PickNumber);
        }

        /// <summary>
        /// Takes Classification before RevisionCode, the reverse of the public actions, so callers
        /// must swap them when passing them on. Every caller supplies all arguments, so the
        /// defaults are never reached.
        /// </summary>
        private List<BatchNumberGeneratedResults> GenBatches(string ItemCode, string Classification, string RevisionCode, int NumberOfBatches, bool SAPDocument = true, string MORNumber = "", string PickNumber = "")
        {
            string RevisionName = ItemUtils.GetRevisionName(ItemCode, RevisionCode, Session.Token);

            // The generator fills SAPDocEntry and SAPDocNum, but they are dropped here; callers
            // only see the batch list.
            int SAPDocEntry, SAPDocNum;
            return BatchNumberGenerator.GenerateBatches(Session.Token, ItemCode, Classification, RevisionCode, RevisionName, NumberOfBatches, out SAPDocEntry, out SAPDocNum, SAPDocument, MORNumber, PickNumber);
        }
    }
}
