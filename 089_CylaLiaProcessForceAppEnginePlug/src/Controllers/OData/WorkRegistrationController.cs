/*
 * Serves an OData entity set of work registration documents keyed by a string Code, with
 * navigation routes that read, add, replace, patch and delete rows in the ManufacturingOrders and
 * Employees child collections. Each action first loads the parent document with GetObjectInstance.
 * Reads turn the whole document into a model through the base Serializer and return its child
 * list. Writes get a row serializer from ISerializerHandler, change the live child collection,
 * then save the whole parent with Update. The two regions differ only in the collection and row
 * types they use.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web.Http;
using Microsoft.AspNet.OData;
using Microsoft.AspNet.OData.Query;
using Microsoft.AspNet.OData.Routing;
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.OData;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.OData.Delta;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.WorkRegistration;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.WorkRegistration;
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.OData
{
    /// <summary>
    /// The base controller's generic arguments are the API model, the document interface and string
    /// as the key type, which is the type every action takes for the {Code} segment.
    /// </summary>
    [ODataRoutePrefix("WorkRegistration")]
    public class WorkRegistrationController :
            ProcessForceODataController<
				CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.WorkRegistration.WorkRegistration,
		        CylaLia.ProcessForce.API.Documents.WorkRegistration.IWorkRegistration,
                // PriKey - Type
				string>
    {
        protected override string TableName
        {
            get { return "@CT_PF_OWRG";}
        }


        protected override string KeyName
        {
            get { return "Code"; }
        }



        protected override string ObjectType
        {
            get { return "WorkRegistration"; }
        }

        protected override CylaLia.AppEngine.Base.Infrastructure.Controllers.eUDOVersion UDOVersion
        {
            get { return CylaLia.AppEngine.Base.Infrastructure.Controllers.eUDOVersion.NO2_UDO; }
        }
        #region Navigations
		#region ManufacturingOrders
		/// <summary>
		/// Converts the entire parent to its model and hands back its ManufacturingOrders list as
		/// an in-memory queryable, so EnableQuery applies the client's query options to that list,
		/// with $expand nested at most 10 levels; a document with no rows gives an empty result,
		/// not an error.
		/// </summary>
		[HttpGet]
		[EnableQuery(MaxExpansionDepth = 10)]
		[ODataRoute("({Code})/ManufacturingOrders")]
		public IQueryable<WorkRegistrationManufacturingOrders> GetWorkRegistrationManufacturingOrders([FromODataUri]string Code)
		{
			var entity = GetObjectInstance(Code);
			
			// Serializer is cast to the EntitySerializer for these model and document types to
			// reach ToModel; a serializer of another type would make this cast throw.
			return ((EntitySerializer<
			CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.WorkRegistration.WorkRegistration,
			CylaLia.ProcessForce.API.Documents.WorkRegistration.IWorkRegistration>)Serializer).ToModel(entity).ManufacturingOrders.AsQueryable<WorkRegistrationManufacturingOrders>();
		}

		/// <summary>
		/// Rows are matched on U_LineNum, not on list position: with rows numbered 1, 2 and 5, a
		/// request for (5) returns the third row and a request for (3) throws NotFoundException; if
		/// two rows share a number, the first wins.
		/// </summary>
		[HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({Code})/ManufacturingOrders({ManufacturingOrdersLineNum})")]

		public SingleResult<WorkRegistrationManufacturingOrders> GetWorkRegistrationManufacturingOrders([FromODataUri]string Code, [FromODataUri]int ManufacturingOrdersLineNum)
		{
			IWorkRegistration entity = GetObjectInstance(Code);
			
			var result = ((EntitySerializer<
			CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.WorkRegistration.WorkRegistration,
			CylaLia.ProcessForce.API.Documents.WorkRegistration.IWorkRegistration>)Serializer).ToModel(entity).ManufacturingOrders.FirstOrDefault(item => ManufacturingOrdersLineNum == item.U_LineNum);

			if (result == null)
			{
				throw new NotFoundException("ManufacturingOrders", "ManufacturingOrders"
					);
			}

			// The single row is wrapped in a one-element queryable because SingleResult needs an
			// IQueryable, which also lets EnableQuery apply the request's query options to it.
			return SingleResult.Create(new List<WorkRegistrationManufacturingOrders>(){result}.AsQueryable());
		}
		
		/// <summary>
		/// Appends a new row built from the posted model and returns it as converted back from the
		/// document.
		/// </summary>
		[HttpPost]
		[ODataRoute("({Code})/ManufacturingOrders")]
		public IHttpActionResult PostWorkRegistrationManufacturingOrders([FromODataUri]string Code,WorkRegistrationManufacturingOrders model)
		{
			IWorkRegistration entity = GetObjectInstance(Code);
			// The row serializer is looked up by the document-side row interface and cast to the
			// child serializer for this row's model and interface pair.
			var SerializerChild = (GetService<ISerializerHandler>().Get(typeof (CylaLia.ProcessForce.API.Documents.WorkRegistration.IWorkRegistrationManufacturingOrders)) as ProcessForceUdoChildBeanSerializer<
			CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.WorkRegistration.WorkRegistrationManufacturingOrders,
			CylaLia.ProcessForce.API.Documents.WorkRegistration.IWorkRegistrationManufacturingOrders>);
			entity.ManufacturingOrders.Add();
			entity.ManufacturingOrders.SetCurrentLine(entity.ManufacturingOrders.Count - 1);			
			SerializerChild.FillNew(entity.ManufacturingOrders, model);

			// The row is only kept if the whole parent document is saved here.
			Update(entity);
			
			// The collection's current line is still the row added above, so the response reflects
			// that row as stored.
			return Ok(SerializerChild.ToModel(entity.ManufacturingOrders));
		}
		
		[HttpPut]
        [ODataRoute("({Code})/ManufacturingOrders({ManufacturingOrdersLineNum})")]
		public IHttpActionResult PutWorkRegistrationManufacturingOrders(
			[FromODataUri]string Code, [FromODataUri]int ManufacturingOrdersLineNum, WorkRegistrationManufacturingOrders model)
		{
			IWorkRegistration entity = GetObjectInstance(Code);
			var SerializerChild = (GetService<ISerializerHandler>().Get(typeof (CylaLia.ProcessForce.API.Documents.WorkRegistration.IWorkRegistrationManufacturingOrders)) as ProcessForceUdoChildBeanSerializer<
			CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.WorkRegistration.WorkRegistrationManufacturingOrders,
			CylaLia.ProcessForce.API.Documents.WorkRegistration.IWorkRegistrationManufacturingOrders>);			
			// The lookup runs on the live document rows, not on a model copy, so the changes below
			// land in the document that Update saves.
			var childObject = entity.ManufacturingOrders.FirstOrDefault(item => ManufacturingOrdersLineNum == item.U_LineNum);

			if (null == childObject)
			{
				throw new NotFoundException("ManufacturingOrders not found", "ManufacturingOrders not found");
			}

			// Writes every value from the posted model onto the existing row, replacing it in
			// full, before the parent is saved.
			SerializerChild.Update(childObject, model);

			Update(entity);
			
			return Ok(SerializerChild.ToModel(childObject));
		}

		[HttpPatch]
        [ODataRoute("({Code})/ManufacturingOrders({ManufacturingOrdersLineNum})")]
		public IHttpActionResult PatchWorkRegistrationManufacturingOrders(
			[FromODataUri]string Code, [FromODataUri]int ManufacturingOrdersLineNum, DeepDelta<WorkRegistrationManufacturingOrders> model)
		{
			IWorkRegistration entity = GetObjectInstance(Code);
			var SerializerChild = (GetService<ISerializerHandler>().Get(typeof (CylaLia.ProcessForce.API.Documents.WorkRegistration.IWorkRegistrationManufacturingOrders)) as ProcessForceUdoChildBeanSerializer<
				CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.WorkRegistration.WorkRegistrationManufacturingOrders,
				CylaLia.ProcessForce.API.Documents.WorkRegistration.IWorkRegistrationManufacturingOrders>);
			var childObject = entity.ManufacturingOrders.FirstOrDefault(item => ManufacturingOrdersLineNum == item.U_LineNum);

			if (null == childObject)
			{
				throw new NotFoundException("ManufacturingOrders", "ManufacturingOrders");
			}

			// A full model is built from the stored row, the delta overwrites only the properties
			// the client sent, and the merged model is written back; fields left out of the
			// request keep their stored values, which is why the row is read before the patch is
			// applied.
			var model_childObject = SerializerChild.ToModel(childObject);
			model.Patch(model_childObject);
			SerializerChild.Update(childObject, model_childObject);

			Update(entity);
			
			return Ok(SerializerChild.ToModel(childObject));
		}
		
		[HttpDelete]
        [ODataRoute("({Code})/ManufacturingOrders({ManufacturingOrdersLineNum})")]
		public IHttpActionResult DeleteWorkRegistrationManufacturingOrders([FromODataUri]string Code, [FromODataUri]int ManufacturingOrdersLineNum)
		{
			IWorkRegistration entity = GetObjectInstance(Code);

			// The collection is cast through object to IAdvancedUDOChildBean to reach the master
			// bean's Childs; a row is picked only if its U_LineNum matches and IsRowFilled is
			// true, so unfilled rows carrying that number are passed over.
			var objectToDelete =	((IAdvancedUDOChildBean)(object)(entity.ManufacturingOrders)).IMasterBean.Childs.FirstOrDefault(childBean => ((IWorkRegistrationManufacturingOrders)childBean).U_LineNum ==  ManufacturingOrdersLineNum && (childBean as IAdvancedUDOChildBean).IsRowFilled());
				

			if (null != objectToDelete){
				
			// DelRowAtPos takes a position, not a line number, so the matched bean's
			// CurrentPosition supplies the index to remove.
			int positionToDelete = (objectToDelete as
					IAdvancedUDOChildBean).CurrentPosition;

			entity.ManufacturingOrders.DelRowAtPos(positionToDelete);
			
			}else{
				throw new NotFoundException("udo", "udo");
			}

			// The removal is saved with the parent and the response is 200 with no body.
			Update(entity);
			
			return Ok();
		}
        #endregion
		#region Employees
		/// <summary>
		/// Same flow as the ManufacturingOrders list: the full parent model is built and its
		/// Employees list is exposed to EnableQuery.
		/// </summary>
		[HttpGet]
		[EnableQuery(MaxExpansionDepth = 10)]
		[ODataRoute("({Code})/Employees")]
		public IQueryable<WorkRegistrationEmployees> GetWorkRegistrationEmployees([FromODataUri]string Code)
		{
			var entity = GetObjectInstance(Code);
			
			return ((EntitySerializer<
			CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.WorkRegistration.WorkRegistration,
			CylaLia.ProcessForce.API.Documents.WorkRegistration.IWorkRegistration>)Serializer).ToModel(entity).Employees.AsQueryable<WorkRegistrationEmployees>();
		}

		[HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({Code})/Employees({EmployeesLineNum})")]

		public SingleResult<WorkRegistrationEmployees> GetWorkRegistrationEmployees([FromODataUri]string Code, [FromODataUri]int EmployeesLineNum)
		{
			IWorkRegistration entity = GetObjectInstance(Code);
			
			// Like the ManufacturingOrders lookup, this matches U_LineNum on the converted model
			// and takes the first match.
			var result = ((EntitySerializer<
			CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.WorkRegistration.WorkRegistration,
			CylaLia.ProcessForce.API.Documents.WorkRegistration.IWorkRegistration>)Serializer).ToModel(entity).Employees.FirstOrDefault(item => EmployeesLineNum == item.U_LineNum);

			if (result == null)
			{
				throw new NotFoundException("Employees", "Employees"
					);
			}

			return SingleResult.Create(new List<WorkRegistrationEmployees>(){result}.AsQueryable());
		}
		
		/// <summary>
		/// Appends an Employees row from the posted model; the cursor must point at the new row
		/// before FillNew runs.
		/// </summary>
		[HttpPost]
		[ODataRoute("({Code})/Employees")]
		public IHttpActionResult PostWorkRegistrationEmployees([FromODataUri]string Code,WorkRegistrationEmployees model)
		{
			IWorkRegistration entity = GetObjectInstance(Code);
			var SerializerChild = (GetService<ISerializerHandler>().Get(typeof (CylaLia.ProcessForce.API.Documents.WorkRegistration.IWorkRegistrationEmployees)) as ProcessForceUdoChildBeanSerializer<
			CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.WorkRegistration.WorkRegistrationEmployees,
			CylaLia.ProcessForce.API.Documents.WorkRegistration.IWorkRegistrationEmployees>);
			// Count - 1 is the index of the row Add just appended, so the new employee row becomes
			// current.
			entity.Employees.Add();
			entity.Employees.SetCurrentLine(entity.Employees.Count - 1);			
			SerializerChild.FillNew(entity.Employees, model);

			Update(entity);
			
			return Ok(SerializerChild.ToModel(entity.Employees));
		}
		
		[HttpPut]
        [ODataRoute("({Code})/Employees({EmployeesLineNum})")]
		public IHttpActionResult PutWorkRegistrationEmployees(
			[FromODataUri]string Code, [FromODataUri]int EmployeesLineNum, WorkRegistrationEmployees model)
		{
			IWorkRegistration entity = GetObjectInstance(Code);
			var SerializerChild = (GetService<ISerializerHandler>().Get(typeof (CylaLia.ProcessForce.API.Documents.WorkRegistration.IWorkRegistrationEmployees)) as ProcessForceUdoChildBeanSerializer<
			CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.WorkRegistration.WorkRegistrationEmployees,
			CylaLia.ProcessForce.API.Documents.WorkRegistration.IWorkRegistrationEmployees>);			
			// Searches the live Employees rows by U_LineNum; list order does not matter, only the
			// number.
			var childObject = entity.Employees.FirstOrDefault(item => EmployeesLineNum == item.U_LineNum);

			if (null == childObject)
			{
				throw new NotFoundException("Employees not found", "Employees not found");
			}

			// Overwrites the whole row from the request body before the parent document is saved.
			SerializerChild.Update(childObject, model);

			Update(entity);
			
			return Ok(SerializerChild.ToModel(childObject));
		}

		[HttpPatch]
        [ODataRoute("({Code})/Employees({EmployeesLineNum})")]
		public IHttpActionResult PatchWorkRegistrationEmployees(
			[FromODataUri]string Code, [FromODataUri]int EmployeesLineNum, DeepDelta<WorkRegistrationEmployees> model)
		{
			IWorkRegistration entity = GetObjectInstance(Code);
			var SerializerChild = (GetService<ISerializerHandler>().Get(typeof (CylaLia.ProcessForce.API.Documents.WorkRegistration.IWorkRegistrationEmployees)) as ProcessForceUdoChildBeanSerializer<
				CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.WorkRegistration.WorkRegistrationEmployees,
				CylaLia.ProcessForce.API.Documents.WorkRegistration.IWorkRegistrationEmployees>);
			var childObject = entity.Employees.FirstOrDefault(item => EmployeesLineNum == item.U_LineNum);

			if (null == childObject)
			{
				throw new NotFoundException("Employees", "Employees");
			}

			// Read, patch and write back, in that order, so properties missing from the delta keep
			// their stored employee values.
			var model_childObject = SerializerChild.ToModel(childObject);
			model.Patch(model_childObject);
			SerializerChild.Update(childObject, model_childObject);

			Update(entity);
			
			return Ok(SerializerChild.ToModel(childObject));
		}
		
		[HttpDelete]
        [ODataRoute("({Code})/Employees({EmployeesLineNum})")]
		public IHttpActionResult DeleteWorkRegistrationEmployees([FromODataUri]string Code, [FromODataUri]int EmployeesLineNum)
		{
			IWorkRegistration entity = GetObjectInstance(Code);

			// Only a filled row whose U_LineNum matches is chosen, found through the master bean's
			// Childs as in the ManufacturingOrders delete.
			var objectToDelete =	((IAdvancedUDOChildBean)(object)(entity.Employees)).IMasterBean.Childs.FirstOrDefault(childBean => ((IWorkRegistrationEmployees)childBean).U_LineNum ==  EmployeesLineNum && (childBean as IAdvancedUDOChildBean).IsRowFilled());
				

			if (null != objectToDelete){
				
			int positionToDelete = (objectToDelete as
					IAdvancedUDOChildBean).CurrentPosition;

			// Removes by the matched bean's CurrentPosition, which can differ from its line number
			// once rows have been deleted.
			entity.Employees.DelRowAtPos(positionToDelete);
			
			}else{
				throw new NotFoundException("udo", "udo");
			}

			// Nothing is stored until the parent is saved here; an unknown line number has already
			// thrown NotFoundException, so no save happens in that case.
			Update(entity);
			
			return Ok();
		}
        #endregion
        #endregion

    }
}
