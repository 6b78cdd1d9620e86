/*
 * Handles pick-and-pack work: listing item batches, creating pick orders and pick receipts,
 * generating batches and serials, reading serial data and removing lines from pick orders and
 * receipts. The injected base service does the work for each action, using the session's company.
 * For pick orders and receipts, the controller also fetches the matching serializer from
 * SerializerHandler and passes it in with the posted model. The model the service returns then
 * replaces the posted one in the response.
 */
using System;
using System.Collections.Generic;
using System.Web.Http;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.API;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization;
using CylaLia.AppEngine.Plugins.PDCPlugin.Models;
using CylaLia.AppEngine.Plugins.PDCPlugin.Models.PickAndPack;
using CylaLia.AppEngine.Plugins.PDCPlugin.Services;
using CylaLia.ProcessForce.API;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.PickOrder;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.PickReceipt;
using CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.PickOrder;
using CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.PickReceipt;

namespace CylaLia.AppEngine.Plugins.PDCPlugin.Controllers
{
    public class PickAndPackController : AppEngineSecureController
    {
        private IBaseService _baseService;

        public PickAndPackController(IBaseService service)
        {
            _baseService = service;
        }

        protected IProcessForceCompany Company => Session.GetCompany<IProcessForceCompany>();

        public ISerializerHandler SerializerHandler => GetService<ISerializerHandler>();

        [HttpPost]
        [Route("GetItemBatches")]
        public IHttpActionResult GetBatches(ItemData data)
        {
            // Item, revision, warehouse, bin location and the HasBin flag are passed as separate
            // values rather than as the ItemData object.
            var itemBatches = _baseService.GetBatches(data.ItemCode, data.RevisionCode, data.WhsCode, data.BinLocation,
                data.HasBin, Company);

            // The explicit type argument fixes the response content as a list of BatchSerialModel,
            // so this compiles only while the service returns that type.
            return Ok<List<BatchSerialModel>>(itemBatches); // batch list
        }

        [HttpPost]
        [Route("CreatePickOrder")]
        public IHttpActionResult CreatePickOrder(PickOrder pickOrderModel)
        {
            // The serializer is resolved here and handed to the service along with the model, so
            // the service receives its converter from the controller.
            var pickOrderSerializer = SerializerHandler.Get<PickOrderSerializer>();

            pickOrderModel = _baseService.CreatePickOrder(pickOrderModel, pickOrderSerializer, Company);

            return Ok(pickOrderModel);
        }

        [HttpPost]
        [Route("CreatePickReceipt")]
        public IHttpActionResult CreatePickReceipt(PickReceipt pickReceiptModel)
        {
            var pickReceiptSerializer = SerializerHandler.Get<PickReceiptSerializer>();

            pickReceiptModel = _baseService.CreatePickReceipt(pickReceiptModel, pickReceiptSerializer, Company);

            return Ok(pickReceiptModel);
        }

        [HttpPost]
        [Route("GenerateBatch")]
        public IHttpActionResult GenerateBatch(BatchRequiredData batchReqData)
        {
            var generatedBatchData = _baseService.GenerateBatch(batchReqData, Company);

            return Ok(generatedBatchData);
        }

        [HttpPost]
        [Route("GenerateSerials")]
        public IHttpActionResult GenerateSerials(SerialRequiredData serialRequiredData)
        {
            var generatedSerialDataList = _baseService.GenerateSerials(serialRequiredData, Company);

            return Ok(generatedSerialDataList);
        }

        [HttpPost]
        [Route("GetSerialsData")]
        public IHttpActionResult GetSerialsData(SerialWhsReqData serialWhsReqData)
        {
            var generatedSerialDataList = _baseService.GetSerialsData(serialWhsReqData, Company);

            return Ok(generatedSerialDataList);
        }

        [HttpPost]
        [Route("RemoveLinesFromPickReceipt")]
        public IHttpActionResult RemoveLinesFromPickReceipt(Tuple<int, int, int> tuple)
        {
            // The service returns a tuple of the same shape, which replaces the posted one in the
            // response. The meaning of its three integers is set by the service.
            tuple = _baseService.RemoveLinesFromPickReceipt(tuple, Company);
            return Ok(tuple);
        }

        [HttpPost]
        [Route("RemoveLinesFromPickOrder")]
        public IHttpActionResult RemoveLinesFromPickOrder(Tuple<int, int, int> tuple)
        {
            tuple = _baseService.RemoveLinesFromPickOrder(tuple, Company);
            return Ok(tuple);
        }
    }
}
