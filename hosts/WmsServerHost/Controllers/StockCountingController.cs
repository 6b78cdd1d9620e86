using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Web.Http;
using CylaLia.Base;
using CylaLia.WebAPI.Model.BusinessItem;
using CylaLia.WebAPI.Tools;
using CylaLia.WMS.API.BusinessObjects.InventoryCounting.Header;
using CylaLia.WMS.API.Queries.InventoryCounting;
using CylaLia.WMS.API.Services.InventoryCounting;
using CylaLia.WMS.API.Services.InventoryCounting.Actions;

namespace CylaLia.Service.Host.Controllers
{
    /// <summary>
    /// The stock counting of 064 (InventoryCounting): a WMS counting (@CT_WMS_OINC) started under a name, and its counted
    /// lines (@CT_WMS_INC1) added through the counting's service, which the WMS plug-in's sync then carries into SAP's
    /// inventory counting (InventoryCountingSerivice.SaveToOINC). No workflow file names these routes (the counting's
    /// workflow files are absent): they are the host's, each handing on to 064's logic.
    /// </summary>
    public class StockCountingController : BaseController
    {
        /// <summary>
        /// A new counting, started (StockCountingHeaderService); a name an open counting holds is refused with the
        /// service's message. The answer is the counting's Code, found by its name as the service checks it.
        /// </summary>
        [HttpPost, Route("api/StockCounting")]
        public BusinessItem Start([FromBody] BusinessItem value)
        {
            string name = value["Name"];
            var refusal = InventoryCountingServiceManager.GetStockCountingHeaderService().CreateNewStockCountingHeader(Connection.Token, IsHana, name, StatusType.Started, Translator);
            if (!string.IsNullOrEmpty(refusal))
                throw new Exception(refusal);
            using (var rs = new InventoryCountingQueries(IsHana).GetStockCountingOpenHeadersByName(Connection.Token, name))
                value["Code"] = Convert.ToString(rs.Fields.Item("Code").Value);
            return value;
        }

        /// <summary>The counted lines of a counting, per item, warehouse and bin (InventoryCountingSerivice.GetItemsInfo).</summary>
        [HttpGet, Route("api/StockCounting/{code}/Items", Name = "StockCountingItems")]
        public HttpResponseMessage Items(string code)
        {
            var list = InventoryCountingServiceManager.GetInventoryCountingSerivice(code, Connection).GetItemsInfo(Translator, false, false) ?? new List<SimpleBusinessItem>();
            return ResponseTools.GetListResponse(Request, "StockCountingItems", null, list.Count, 0, list, 1, list.Count);
        }

        /// <summary>
        /// A counted quantity of an item without batches or serials in a warehouse (and bin, SU): the counting's
        /// AddNonManagedItemAction, which refuses an item another open counting holds there; the service stores the
        /// line. The answer is the counting's lines.
        /// </summary>
        [HttpPut, HttpPost, Route("api/StockCounting/{code}/Items")]
        public HttpResponseMessage AddItem(string code, [FromBody] BusinessItem value)
        {
            var service = InventoryCountingServiceManager.GetInventoryCountingSerivice(code, Connection);
            service.Execute(new AddNonManagedItemAction(value["ItemCode"], value["WhsCode"], Optional(value, "BinAbs"), Optional(value, "SUCode"),
                value.Header.GetValue<decimal>("Quantity"), code, Connection.Token, IsHana), Connection.Token);
            return Items(code);
        }

        /// <summary>
        /// A new storage unit counted in a warehouse (and bin, inside a master SU): 086's
        /// LicensePlateManager.CreateNewSUFromStockCounting stores it open (@CT_WMS_OSTU, its code and SSCC from the WMS
        /// install's generators) and the counting's AddSUAction takes it as a line. The answer is the counting's storage
        /// units (InventoryCountingSerivice.GetSUList).
        /// </summary>
        [HttpPost, Route("api/StockCounting/{code}/SU", Name = "StockCountingSUs")]
        public HttpResponseMessage AddNewSU(string code, [FromBody] BusinessItem value)
        {
            string whs = value["WhsCode"];
            var binAbs = Optional(value, "BinAbs");
            var master = Optional(value, "MasterSUCode");
            var suCode = CylaLia.WebAPI.LicensePlates.LicensePlateManager.CreateNewSUFromStockCounting(Connection, whs, string.IsNullOrEmpty(binAbs) ? 0 : int.Parse(binAbs), master);
            var service = InventoryCountingServiceManager.GetInventoryCountingSerivice(code, Connection);
            service.Execute(new AddSUAction(suCode, whs, binAbs, master), Connection.Token);
            var list = service.GetSUList() ?? new List<SimpleBusinessItem>();
            return ResponseTools.GetListResponse(Request, "StockCountingSUs", null, list.Count, 0, list, 1, list.Count);
        }

        private static string Optional(BusinessItem value, string name)
        {
            return value.Header.Exists(p => p.Name.Equals(name, StringComparison.InvariantCultureIgnoreCase)) ? Convert.ToString(value.Header[name]) : "";
        }
    }
}
