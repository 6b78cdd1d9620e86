/*
 * Serves CostsComparison documents over OData and adds routes for their ExampleBatchSizes child
 * rows, addressed by the parent Code and the row's U_LineNum. Reads load the document with
 * GetObjectInstance and map it with Serializer. Writes get the child-row serializer from
 * ISerializerHandler, change the loaded document and then call Update to save the whole parent.
 * Rows are matched by U_LineNum rather than by list position, and deletion turns that match into a
 * position.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web.Http;
using Microsoft.AspNet.OData;
using Microsoft.AspNet.OData.Routing;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.OData.Delta;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization;
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.ProcessForce.API.Documents.Costing.CostsComparison;
using CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.OData
{
    [Microsoft.AspNet.OData.Routing.ODataRoutePrefix("CostsComparison")]
    public class CostsComparisonController : ProcessForceODataController<Models.Models.CostsComparison.CostsComparison, ICostsComparison, string>
    {
        protected override string TableName => "@CT_PF_OCMP";

        protected override string KeyName => "Code";

        protected override string ObjectType => "CostsComparison";

        protected override CylaLia.AppEngine.Base.Infrastructure.Controllers.eUDOVersion UDOVersion => CylaLia.AppEngine.Base.Infrastructure.Controllers.eUDOVersion.Microtingai;
#region ExampleBatchSizes

		#region Get
		/// <summary>
		/// Loads the document by Code, maps it to a model and returns its ExampleBatchSizes list as
		/// a query, so EnableQuery can apply the client's OData options with expansion up to depth
		/// 10.
		/// </summary>
		[HttpGet]
		[EnableQuery(MaxExpansionDepth = 10)]
		[ODataRoute("({Code})/ExampleBatchSizes")]
		public IQueryable<Models.Models.CostsComparison.ExampleBatchSizes> GetExampleBatchSizes([FromODataUri] string Code)
		{
			var obj = GetObjectInstance(Code);
			return Serializer.ToModel(obj).ExampleBatchSizes.AsQueryable();
		}

		[HttpGet]
		[EnableQuery(MaxExpansionDepth = 10)]
		[ODataRoute("({Code})/ExampleBatchSizes({ExampleBatchSizesLineNum})")]
		public SingleResult<Models.Models.CostsComparison.ExampleBatchSizes> GetExampleBatchSizes([FromODataUri] string Code, [FromODataUri] int ExampleBatchSizesLineNum)
		{
			var udo = GetObjectInstance(Code);
			// Rows are matched by U_LineNum, not by position. If several rows share a number, the
			// first one wins, and if none matches, NotFoundException is thrown.
			var result = Serializer.ToModel(udo).ExampleBatchSizes.FirstOrDefault(item => ExampleBatchSizesLineNum == item.U_LineNum);
			if (result == null)
				throw new NotFoundException("ExampleBatchSizes", "ExampleBatchSizes");
			return SingleResult.Create(
				new List<Models.Models.CostsComparison.ExampleBatchSizes>() { result }.AsQueryable());
		}

		#endregion

		#region Post
		[HttpPost]
		[ODataRoute("({Code})/ExampleBatchSizes")]
		public IHttpActionResult PostExampleBatchSizes([FromODataUri] string Code, Models.Models.CostsComparison.ExampleBatchSizes model)
		{
			var udo = GetObjectInstance(Code);
			// The child-row serializer is looked up by the IExampleBatchSizes interface and cast
			// to the child-bean serializer that offers FillNew, Update and ToModel.
			var serializer = GetService<ISerializerHandler>().Get(typeof(API.Documents.Costing.CostsComparison.IExampleBatchSizes)) as ProcessForceUdoChildBeanSerializer<Models.Models.CostsComparison.ExampleBatchSizes, API.Documents.Costing.CostsComparison.IExampleBatchSizes>;

			// A blank row is appended and made the current line before FillNew copies the model
			// in. For example, with three rows, Add makes Count 4 and SetCurrentLine(3) selects
			// the new row.
			udo.ExampleBatchSizes.Add();
			udo.ExampleBatchSizes.SetCurrentLine(udo.ExampleBatchSizes.Count - 1);
			serializer.FillNew(udo.ExampleBatchSizes, model);

			// The save goes through the whole parent document, and the response is mapped from the
			// collection afterwards.
			Update(udo);
			return Ok(serializer.ToModel(udo.ExampleBatchSizes));
		}
		#endregion

		#region Put
		[HttpPut]
		[ODataRoute("({Code})/ExampleBatchSizes({ExampleBatchSizesLineNum})")]
		public IHttpActionResult PutExampleBatchSizes([FromODataUri] string Code, [FromODataUri] int ExampleBatchSizesLineNum, Models.Models.CostsComparison.ExampleBatchSizes model)
		{
			var doc = GetObjectInstance(Code);
			var serializer = GetService<ISerializerHandler>().Get(typeof(API.Documents.Costing.CostsComparison.IExampleBatchSizes)) as ProcessForceUdoChildBeanSerializer<Models.Models.CostsComparison.ExampleBatchSizes, API.Documents.Costing.CostsComparison.IExampleBatchSizes>;
			// The target row is found by U_LineNum in the loaded document. A missing number throws
			// NotFoundException before anything is changed or saved.
			var childCollectionItem = doc.ExampleBatchSizes.FirstOrDefault(item => ExampleBatchSizesLineNum == item.U_LineNum);
			if (childCollectionItem == null)
				throw new CylaLia.AppEngine.Base.Infrastructure.Exceptions.NotFoundException("ExampleBatchSizes not found", "ExampleBatchSizes not found");
			serializer.Update(childCollectionItem, model);
			Update(doc);
			return Ok(serializer.ToModel(childCollectionItem));
		}
		#endregion

		#region Patch
		[HttpPatch]
		[ODataRoute("({Code})/ExampleBatchSizes({ExampleBatchSizesLineNum})")]
		public IHttpActionResult PatchExampleBatchSizes([FromODataUri] string Code, [FromODataUri] int ExampleBatchSizesLineNum, DeepDelta<Models.Models.CostsComparison.ExampleBatchSizes> model)
		{
			var doc = GetObjectInstance(Code);
			var serializer = GetService<ISerializerHandler>().Get(typeof(API.Documents.Costing.CostsComparison.IExampleBatchSizes)) as ProcessForceUdoChildBeanSerializer<Models.Models.CostsComparison.ExampleBatchSizes, API.Documents.Costing.CostsComparison.IExampleBatchSizes>;
			var childCollectionItem = doc.ExampleBatchSizes.FirstOrDefault(item => ExampleBatchSizesLineNum == item.U_LineNum);
			if (childCollectionItem == null)
				throw new CylaLia.AppEngine.Base.Infrastructure.Exceptions.NotFoundException("ExampleBatchSizes", "ExampleBatchSizes");
			// The stored row is mapped to a model first, so the delta is applied over the saved
			// values and the merged model is written back in full.
			var modelUdoForPatch = serializer.ToModel(childCollectionItem);
			model.Patch(modelUdoForPatch);
			serializer.Update(childCollectionItem, modelUdoForPatch);
			Update(doc);
			return Ok(serializer.ToModel(childCollectionItem));
		}
		#endregion

		#region Delete
		[HttpDelete]
		[ODataRoute("({Code})/ExampleBatchSizes({ExampleBatchSizesLineNum})")]
		public IHttpActionResult DeleteExampleBatchSizes([FromODataUri] string Code, [FromODataUri] int ExampleBatchSizesLineNum)
		{
			var doc = GetObjectInstance(Code);

			// Searches the master bean's Childs for a filled row with the requested U_LineNum, so
			// empty rows are skipped. The matching bean's CurrentPosition then serves as the index
			// for DelRowAtPos.
			var childUdo = (doc.ExampleBatchSizes as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IMasterBean.Childs.FirstOrDefault(childBean =>
				((childBean as API.Documents.Costing.CostsComparison.IExampleBatchSizes).U_LineNum == ExampleBatchSizesLineNum)
				&& (childBean as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IsRowFilled());
			if (childUdo != null)
			{
				var pos = (childUdo as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).CurrentPosition;
				doc.ExampleBatchSizes.DelRowAtPos(pos);
			}
			else
				throw new CylaLia.AppEngine.Base.Infrastructure.Exceptions.NotFoundException("udo", "udo");
			// Update saves the parent with the row removed. An unmatched line number throws before
			// this point, so nothing is saved in that case.
			Update(doc);
			return Ok();
		}
		#endregion
#endregion

    }
}
