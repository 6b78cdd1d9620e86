/*
 * OData batch controller for storage units that exposes each unit's StorageUnitLines as a child
 * collection. Every action loads the parent UDO by its Code through GetObjectInstance. Reads
 * convert that UDO to a model with Serializer. Writes change the UDO's lines through the child
 * serializer from ISerializerHandler and then save the whole parent with Update. Lines are found
 * by matching U_LineNum, not by their place in the collection.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.OData;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.OData.Delta;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization;
using CylaLia.WMS.API.BusinessObjects.StorageUnit;
using CylaLia.WMS.AppEngine.Plugin.Models.Models.StorageUnit;
using StorageUnit = CylaLia.WMS.AppEngine.Plugin.Models.Models.StorageUnit.StorageUnit;
using StorageUnitLine = CylaLia.WMS.AppEngine.Plugin.Models.Models.StorageUnit.StorageUnitLine;
using System.Linq;
using System.Web.Http;
using Microsoft.AspNet.OData;
using Microsoft.AspNet.OData.Routing;

namespace CylaLia.WMS.AppEngine.Plugin.Controllers.OData
{
    /// <summary>
    /// The routes below join this prefix, so one line is addressed as
    /// StorageUnit({Code})/StorageUnitLines({LineNum}).
    /// </summary>
    [ODataRoutePrefix("StorageUnit")]
	public class StorageUnitController : AppEngineCore2ODataBatchController<StorageUnit, IStorageUnit, string>
	{
		protected override string TableName
		{
			get
			{
				return "@CT_WMS_OSTU";
			}
		}

		protected override string KeyName
		{
			get
			{
				return "Code";
			}
		}

		
		#region Extensions
		protected override string ObjectType
		{
			get
			{
				return "CT_WMS_OSTU";
			}
		}

		protected override eUDOVersion UDOVersion
		{
			get
			{
				return eUDOVersion.UDO1;
			}
		}
		 		/// <summary>
		 		/// EnableQuery applies OData query options to the returned lines and allows
		 		/// expansion at most 10 levels deep.
		 		/// </summary>
		 		[HttpGet, EnableQuery(MaxExpansionDepth = 10)]
		[ODataRoute("({Code})/StorageUnitLines")]
		public IQueryable<StorageUnitLine> GetStorageUnitLine([FromODataUri]string Code)
		{
			var udo = this.GetObjectInstance(Code);
			// Lines are read from the converted model, not from the UDO, so the query runs over an
			// in-memory list.
			var model = this.Serializer.ToModel(udo);
			var childs = model.StorageUnitLines;
			return childs.AsQueryable();
		}

		[HttpGet, EnableQuery(MaxExpansionDepth = 10)]
		[ODataRoute("({Code})/StorageUnitLines({StorageUnitLinesLineNum})")]
		public SingleResult<StorageUnitLine> GetStorageUnitLine([FromODataUri] string Code, [FromODataUri] int StorageUnitLinesLineNum)
		{
			var udo = this.GetObjectInstance(Code);
			var model = this.Serializer.ToModel(udo);
			// If several lines share a U_LineNum, the first one is returned.
			var child = model.StorageUnitLines.FirstOrDefault(item => StorageUnitLinesLineNum == item.U_LineNum);
			if (child == null)
				throw new CylaLia.AppEngine.Base.Infrastructure.Exceptions.NotFoundException("StorageUnitLines","StorageUnitLines");
			// Wrapping the single line in SingleResult lets EnableQuery apply options such as
			// $select to one entity.
			return SingleResult.Create(new[] { child }.AsQueryable());
		}

		[HttpPost, ODataRoute("({Code})/StorageUnitLines")]
		public IHttpActionResult PostStorageUnitLine([FromODataUri]string Code, StorageUnitLine model)
		{
			var udo = this.GetObjectInstance(Code);
			var childSerilizer = this.GetService<ISerializerHandler>().Get(typeof(IStorageUnitLine)) as UdoChildBeanSerializer<StorageUnitLine, IStorageUnitLine>;
			// A new empty row is appended and made current so that FillNew writes the posted
			// values into it: with 3 existing lines, Count becomes 4 and index 3 is selected.
			udo.StorageUnitLines.Add();
			udo.StorageUnitLines.SetCurrentLine(udo.StorageUnitLines.Count-1);
			childSerilizer.FillNew(udo.StorageUnitLines, model);
			// Saves the whole parent, which persists the new line.
			this.Update(udo);
			// ToModel is given the collection while it is still positioned on the new row.
			return Ok(childSerilizer.ToModel(udo.StorageUnitLines));
		}

		[HttpPut, ODataRoute("({Code})/StorageUnitLines({StorageUnitLinesLineNum})")]
		public IHttpActionResult PutStorageUnitLine([FromODataUri]string Code, [FromODataUri]int StorageUnitLinesLineNum, StorageUnitLine model)
		{
            IStorageUnit udo = this.GetObjectInstance(Code);
			var childSerilizer = this.GetService<ISerializerHandler>().Get(typeof(IStorageUnitLine)) as UdoChildBeanSerializer<StorageUnitLine, IStorageUnitLine>;
			// This lookup works on the UDO's line beans, not on a model, so the match can be
			// changed in place.
			var child = udo.StorageUnitLines.FirstOrDefault(item => StorageUnitLinesLineNum == item.U_LineNum);
			if (child == null)
				throw new CylaLia.AppEngine.Base.Infrastructure.Exceptions.NotFoundException("StorageUnitLines not found", "StorageUnitLines not found");
			// The full posted model overwrites the line, as PUT replaces the entity.
			childSerilizer.Update(child, model);
			this.Update(udo);
			return Ok(childSerilizer.ToModel(child));
		}

		[HttpPatch, ODataRoute("({Code})/StorageUnitLines({StorageUnitLinesLineNum})")]
		public IHttpActionResult PatchStorageUnitLine([FromODataUri] string Code, [FromODataUri] int StorageUnitLinesLineNum, DeepDelta<StorageUnitLine> model)
		{
            IStorageUnit udo = this.GetObjectInstance(Code);
			var childSerilizer = this.GetService<ISerializerHandler>().Get(typeof(IStorageUnitLine)) as UdoChildBeanSerializer<StorageUnitLine, IStorageUnitLine>;
			var child = udo.StorageUnitLines.FirstOrDefault(item => StorageUnitLinesLineNum == item.U_LineNum);
			if (child == null)
				throw new CylaLia.AppEngine.Base.Infrastructure.Exceptions.NotFoundException("StorageUnitLines", "StorageUnitLines");
			// For PATCH, the stored values are read into a model and the delta is applied to it.
			// The merged model is then written back, so fields missing from the request keep their
			// values.
			var current = childSerilizer.ToModel(child);
			model.Patch(current);
			childSerilizer.Update(child, current);
			this.Update(udo);
			return Ok(childSerilizer.ToModel(child));
		}

		[HttpDelete, ODataRoute("({Code})/StorageUnitLines({StorageUnitLinesLineNum})")]
		public IHttpActionResult DeleteStorageUnitLine([FromODataUri] string Code, [FromODataUri] int StorageUnitLinesLineNum)
		{
			IStorageUnit udo = this.GetObjectInstance(Code);
			var child = udo.StorageUnitLines.FirstOrDefault(item => StorageUnitLinesLineNum == item.U_LineNum);
			if (child != null)
			{
				// Deletion is by the bean's CurrentPosition in the collection, not by its
				// U_LineNum.
				int pos = (child as CylaLia.Core2.Beans.IAdvancedUDOChildBean).CurrentPosition;
				udo.StorageUnitLines.DelRowAtPos(pos);
			}
			else
				throw new CylaLia.AppEngine.Base.Infrastructure.Exceptions.NotFoundException("udo", "udo");
			// This runs only after a line has been removed, because a missing line throws first.
			this.Update(udo);
			return Ok();
		}
		#endregion
	}
}
