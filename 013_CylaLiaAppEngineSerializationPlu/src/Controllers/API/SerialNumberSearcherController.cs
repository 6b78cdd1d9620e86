/*
 * Serves PUT routes that search serial numbers using GS1 data from the request body, optionally
 * narrowed by item code, revision, card code and document entry. Each SearchCodes overload fills
 * the filters it lacks with empty strings or 0, calls
 * SerialNumberInternalSearcher.GetSerialNumberCode and returns the matching codes. Each
 * SerialSearchSerialsNumbers overload runs the same search and then loads full master data for
 * those codes through GetSerializationMasterDataListByKeys. The offSet and rowNumber values are
 * passed to the searcher unchanged, with 0 as their default.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers.API;
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.AppEngine.SerializationPlugin.Models.Models.SerializationMasterData;
using CylaLia.AppEngine.SerializationPlugin.Models.Serializers.SerializationMasterData;
using CylaLia.AppEngine.SerializationPlugin.Tools;
using CylaLia.Core2;
using CylaLia.Core2.Beans;
using CylaLia.Core2.Beans.Tools;
using CylaLia.Core2.Connection;
using CylaLia.Core2.DI.Database;
using CylaLia.Serialization.Objects.SerializationMasterData;
using System.Collections.Generic;
using System.Dynamic;
using System.Web.Http;
using SerializationMasterData = CylaLia.AppEngine.SerializationPlugin.Models.Models.SerializationMasterData.SerializationMasterData;

namespace CylaLia.AppEngine.SerializationPlugin.Controllers.API
{
    public class SerialNumberSearcherController : AppEngineSecureController
    {
        /// <summary>
        /// This is the broadest search: no item, revision, card code or document entry filter.
        /// searchOption is handed on as received.
        /// </summary>
        [HttpPut]
        [Route("SearchCodes/{SearchOption}")]
        public List<string> SearchCodes(Dictionary<string, string> gs1Data, int searchOption, int offSet = 0, int rowNumber = 0)
        {
            SerialNumberInternalSearcher searcher = new SerialNumberInternalSearcher();
            // Argument order is token, GS1 data, item code, revision, searchOption, card code,
            // document entry, offSet, rowNumber; every overload keeps this order.
            return searcher.GetSerialNumberCode(Session.Token, gs1Data, "", "", searchOption, "", 0, offSet, rowNumber);
        }

        /// <summary>
        /// Same as the route above, with the item code as the only added filter.
        /// </summary>
        [HttpPut]
        [Route("SearchCodes/{ItemCode}/{SearchOption}")]
        public List<string> SearchCodes(Dictionary<string, string> gs1Data, string itemCode, int searchOption, int offSet = 0, int rowNumber = 0)
        {
            SerialNumberInternalSearcher searcher = new SerialNumberInternalSearcher();
            return searcher.GetSerialNumberCode(Session.Token, gs1Data, itemCode, "", searchOption, "", 0, offSet, rowNumber);
        }

        /// <summary>
        /// Adds a revision on top of the item filter; the card code stays empty and the document
        /// entry stays 0.
        /// </summary>
        [HttpPut]
        [Route("SearchCodes/{ItemCode}/{Revision}/{SearchOption}")]
        public List<string> SearchCodes(Dictionary<string, string> gs1Data, string itemCode, string revision, int searchOption, int offSet = 0, int rowNumber = 0)
        {
            SerialNumberInternalSearcher searcher = new SerialNumberInternalSearcher();
            return searcher.GetSerialNumberCode(Session.Token, gs1Data, itemCode, revision, searchOption, "", 0, offSet, rowNumber);
        }

        /// <summary>
        /// Runs the same search as SearchCodes/{SearchOption}, then resolves each returned code to
        /// a full SerializationMasterData model.
        /// </summary>
        [HttpPut]
        [Route("SearchSerials/{SearchOption}")]
        public List<SerializationMasterData> SerialSearchSerialsNumbers(Dictionary<string, string> gs1Data, int searchOption, int offSet = 0, int rowNumber = 0)
        {
            SerialNumberInternalSearcher searcher = new SerialNumberInternalSearcher();
            List<string> serials = searcher.GetSerialNumberCode(Session.Token, gs1Data, "", "", searchOption, "", 0, offSet, rowNumber);

            // The codes found by the search become the keys for the bulk master-data load.
            return GetSerializationMasterDataListByKeys(Session.Token, serials);
        }

        /// <summary>
        /// This is the item-filtered serial search; the revision and card code are passed as empty
        /// strings.
        /// </summary>
        [HttpPut]
        [Route("SearchSerials/{ItemCode}/{SearchOption}")]
        public List<SerializationMasterData> SerialSearchSerialsNumbers(Dictionary<string, string> gs1Data, string itemCode, int searchOption, int offSet = 0, int rowNumber = 0)
        {
            SerialNumberInternalSearcher searcher = new SerialNumberInternalSearcher();
            List<string> serials = searcher.GetSerialNumberCode(Session.Token, gs1Data, itemCode, "", searchOption, "", 0, offSet, rowNumber);

            return GetSerializationMasterDataListByKeys(Session.Token, serials);
        }

        /// <summary>
        /// This is the item and revision filtered serial search, with no card code and document
        /// entry 0.
        /// </summary>
        [HttpPut]
        [Route("SearchSerials/{ItemCode}/{Revision}/{SearchOption}")]
        public List<SerializationMasterData> SerialSearchSerialsNumbers(Dictionary<string, string> gs1Data, string itemCode, string revision, int searchOption, int offSet = 0, int rowNumber = 0)
        {
            SerialNumberInternalSearcher searcher = new SerialNumberInternalSearcher();
            List<string> serials = searcher.GetSerialNumberCode(Session.Token, gs1Data, itemCode, revision, searchOption, "", 0, offSet, rowNumber);

            return GetSerializationMasterDataListByKeys(Session.Token, serials);
        }

        /// <summary>
        /// Card code and document entry are sent to the searcher only by this route and the next
        /// one; every other route passes an empty card code and 0.
        /// </summary>
        [HttpPut]
        [Route("SearchSerials/{ItemCode}/{Revision}/{CardCode}/{DocEntry}/{SearchOption}")]
        public List<SerializationMasterData> SerialSearchSerialsNumbers(Dictionary<string, string> gs1Data, string itemCode, string revision, string cardCode, int docEntry, int searchOption, int offSet = 0, int rowNumber = 0)
        {
            SerialNumberInternalSearcher searcher = new SerialNumberInternalSearcher();
            // Unlike the other overloads, cardCode and docEntry come from the route instead of
            // defaults.
            List<string> serials = searcher.GetSerialNumberCode(Session.Token, gs1Data, itemCode, revision, searchOption, cardCode, docEntry, offSet, rowNumber);

            return GetSerializationMasterDataListByKeys(Session.Token, serials);
        }

        /// <summary>
        /// This route has no revision segment, so revision is sent as an empty string while the
        /// card code and document filters still apply.
        /// </summary>
        [HttpPut]
        [Route("SearchSerials/{ItemCode}/{CardCode}/{DocEntry}/{SearchOption}")]
        public List<SerializationMasterData> SerialSearchSerialsNumbers(Dictionary<string, string> gs1Data, string itemCode, string cardCode, int docEntry, int searchOption, int offSet = 0, int rowNumber = 0)
        {
            SerialNumberInternalSearcher searcher = new SerialNumberInternalSearcher();
            List<string> serials = searcher.GetSerialNumberCode(Session.Token, gs1Data, itemCode, "", searchOption, cardCode, docEntry, offSet, rowNumber);

            return GetSerializationMasterDataListByKeys(Session.Token, serials);
        }

        /// <summary>
        /// Loads every key in one bulk call for the CT_SR_MasterData object type, then converts
        /// each returned UDO into its model with a single serializer instance. The result follows
        /// the order of the list that the bulk call returns.
        /// </summary>
        internal List<SerializationMasterData> GetSerializationMasterDataListByKeys(string token, List<string> keys)
        {
            List<ISerializationMasterData> udoList = BulkUdoConverter.GetBulkObjects<string, ISerializationMasterData>(token, "CT_SR_MasterData", keys, true);
            SerializationMasterDataSerializer serializer = new SerializationMasterDataSerializer();

            List<SerializationMasterData> modelsList = new List<SerializationMasterData>();

            // One model is added per UDO returned, so the output length equals udoList's length,
            // not necessarily keys' length.
            udoList.ForEach(udo => modelsList.Add(serializer.ToModel(udo)));

            return modelsList;
        }
    }
}
