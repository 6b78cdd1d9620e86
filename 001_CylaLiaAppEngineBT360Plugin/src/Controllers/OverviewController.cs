/*
 * Serves the overview sections for one batch, each as a GET route of the form
 * Name/{itemCode}/{sysNumber}/{guid}. Every action passes the three URL segments, still as
 * strings, to the IOverviewService method that shares its name, and returns the result with HTTP
 * 200. The actions share no state, and the service is fetched through GetService on every call. A
 * new section needs a service method plus a route of the same shape here.
 */
using System.Web.Http;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.API;
using CylaLia.AppEngine.BT360Plugin.Services;

namespace CylaLia.AppEngine.BT360Plugin.Controllers
{
    public class OverviewController : AppEngineSecureController
    {
        /// <summary>
        /// The {itemCode}, {sysNumber} and {guid} placeholders bind to the parameters below by
        /// name, so renaming either side breaks the binding. A URL that lacks any of the three
        /// segments matches no route here.
        /// </summary>
        [HttpGet, Route("Overview/{itemCode}/{sysNumber}/{guid}")]
        public IHttpActionResult Overview(
            [FromUri] string itemCode,
            [FromUri] string sysNumber,
            [FromUri] string guid)
        {
            return Ok(GetService<IOverviewService>().GetOverview(itemCode, sysNumber, guid));
        }

        /// <summary>
        /// Same three segments as the main overview; only the route prefix and the service method
        /// change.
        /// </summary>
        [HttpGet, Route("OverviewComplaints/{itemCode}/{sysNumber}/{guid}")]
        public IHttpActionResult OverviewComplaints(
            [FromUri] string itemCode,
            [FromUri] string sysNumber,
            [FromUri] string guid)
        {
            return Ok(GetService<IOverviewService>().GetOverviewComplaints(itemCode, sysNumber, guid));
        }

        [HttpGet, Route("OverviewCreditNotes/{itemCode}/{sysNumber}/{guid}")]
        public IHttpActionResult OverviewCreditNotes(
            [FromUri] string itemCode,
            [FromUri] string sysNumber,
            [FromUri] string guid)
        {
            return Ok(GetService<IOverviewService>().GetOverviewCreditNotes(itemCode, sysNumber, guid));
        }

        [HttpGet, Route("OverviewCustomers/{itemCode}/{sysNumber}/{guid}")]
        public IHttpActionResult OverviewCustomers(
            [FromUri] string itemCode,
            [FromUri] string sysNumber,
            [FromUri] string guid)
        {
            return Ok(GetService<IOverviewService>().GetOverviewCustomers(itemCode, sysNumber, guid));
        }

        [HttpGet, Route("OverviewDeliveries/{itemCode}/{sysNumber}/{guid}")]
        public IHttpActionResult OverviewDeliveries(
            [FromUri] string itemCode,
            [FromUri] string sysNumber,
            [FromUri] string guid)
        {
            return Ok(GetService<IOverviewService>().GetOverviewDeliveries(itemCode, sysNumber, guid));
        }

        [HttpGet, Route("OverviewInventory/{itemCode}/{sysNumber}/{guid}")]
        public IHttpActionResult OverviewInventory(
            [FromUri] string itemCode,
            [FromUri] string sysNumber,
            [FromUri] string guid)
        {
            // Inventory uses the same key as the other sections, so a client can load any section
            // from one batch selection.
            return Ok(GetService<IOverviewService>().GetOverviewInventory(itemCode, sysNumber, guid));
        }

        [HttpGet, Route("OverviewProductionOrders/{itemCode}/{sysNumber}/{guid}")]
        public IHttpActionResult OverviewProductionOrders(
            [FromUri] string itemCode,
            [FromUri] string sysNumber,
            [FromUri] string guid)
        {
            return Ok(GetService<IOverviewService>().GetOverviewProductionOrders(itemCode, sysNumber, guid));
        }

        [HttpGet, Route("OverviewProductsAffected/{itemCode}/{sysNumber}/{guid}")]
        public IHttpActionResult OverviewProductsAffected(
            [FromUri] string itemCode,
            [FromUri] string sysNumber,
            [FromUri] string guid)
        {
            return Ok(GetService<IOverviewService>().GetOverviewProductsAffected(itemCode, sysNumber, guid));
        }

        [HttpGet, Route("OverviewReturns/{itemCode}/{sysNumber}/{guid}")]
        public IHttpActionResult OverviewReturns(
            [FromUri] string itemCode,
            [FromUri] string sysNumber,
            [FromUri] string guid)
        {
            return Ok(GetService<IOverviewService>().GetOverviewReturns(itemCode, sysNumber, guid));
        }

        [HttpGet, Route("OverviewQCTests/{itemCode}/{sysNumber}/{guid}")]
        public IHttpActionResult OverviewQCTests(
            [FromUri] string itemCode,
            [FromUri] string sysNumber,
            [FromUri] string guid)
        {
            // The route segment reads QCTests, while the service method is GetOverviewQCTests.
            return Ok(GetService<IOverviewService>().GetOverviewQCTests(itemCode, sysNumber, guid));
        }
    }
}
