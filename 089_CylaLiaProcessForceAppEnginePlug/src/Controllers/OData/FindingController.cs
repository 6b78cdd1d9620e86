/*
 * Serves a Finding entity set over OData, backed by @CT_PF_OIFN, and adds routes for the Classes
 * child lines of one finding, addressed as Finding(Code)/Classes(LineNum). Each action loads the
 * parent with GetObjectInstance and finds the child by its stored U_LineNum value, not by its
 * position. Reads go through the base Serializer to build the full Finding model. Writes fetch a
 * child-line serializer for IClass from the ISerializerHandler service. After any change, the
 * whole parent instance is passed to Update.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.OData.Delta;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Finding;

using CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers;
using CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.Finding;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.Inspection.Finding;
using System.Collections.Generic;
using System.Linq;
using System.Web.Http;
using Microsoft.AspNet.OData;
using Microsoft.AspNet.OData.Routing;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.OData
{
	[ODataRoutePrefix("Finding")]
    public class FindingController : ProcessForceODataController<
   Models.Models.Finding.Finding,
   IFinding, string>
    {
        protected override string TableName
        {
            get { return "@CT_PF_OIFN"; }
        }

        protected override string KeyName
        {
            get { return "Code"; }
        } 

        /// <summary>
        /// The object type string is InspectionFinding, which differs from both the route prefix
        /// and the class name.
        /// </summary>
        protected override string ObjectType
        {
            get { return "InspectionFinding"; }
        }

        protected override eUDOVersion UDOVersion
        {
            get { return eUDOVersion.UDOVersion2; }
        }

    
        /// <summary>
        /// EnableQuery lets clients apply OData query options such as $filter to the returned
        /// lines, with $expand nested at most ten levels deep.
        /// </summary>
        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({Code})/Classes")]
        public IQueryable<Class> GetClass([FromODataUri] string Code)
        {
                var instance = GetObjectInstance(Code);
                var model = Serializer.ToModel(instance);
                return model.Classes.AsQueryable();
        }

        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({Code})/Classes({ClassesLineNum})")]
        public SingleResult<Class> GetClass([FromODataUri] string Code, [FromODataUri] int ClassesLineNum)
        {
                var instance = GetObjectInstance(Code);
                var model = Serializer.ToModel(instance);

                // Matching is on U_LineNum, not on list position. With lines stored as 0, 3 and 7,
                // Classes(3) returns the second line. If two lines share a number, FirstOrDefault
                // returns the first.
                var modelPart = model.Classes.FirstOrDefault(item =>
                {
                    return ClassesLineNum == item.U_LineNum;
                });

                if (modelPart == null)
                    throw new CylaLia.AppEngine.Base.Infrastructure.Exceptions.NotFoundException("Classes", "Classes");

                return SingleResult.Create(new List<Class> { modelPart }.AsQueryable());
        }

        [HttpPost]
        [ODataRoute("({Code})/Classes")]
        public IHttpActionResult PostClass([FromODataUri] string Code, Class model)
        {
                var instance = GetObjectInstance(Code);
                // The child-line serializer is looked up by the IClass interface rather than taken
                // from the base Serializer, which converts the whole Finding.
                ProcessForceUdoChildBeanSerializer<Class, API.Documents.PlantMaintenance.Inspection.Finding.IClass> serializer =
                    GetService<ISerializerHandler>().Get(typeof(API.Documents.PlantMaintenance.Inspection.Finding.IClass)) as ProcessForceUdoChildBeanSerializer<Class, API.Documents.PlantMaintenance.Inspection.Finding.IClass>;
                // Add creates a line, and SetCurrentLine selects index Count - 1, the last one; if
                // Count is 3 after Add, index 2 is selected. FillNew receives the whole
                // collection, so it depends on that current line.
                instance.Classes.Add();
                instance.Classes.SetCurrentLine(instance.Classes.Count - 1);
                serializer.FillNew(instance.Classes, model);
                Update(instance);

                return Ok(serializer.ToModel(instance.Classes));
        }

        [HttpPut]
        [ODataRoute("({Code})/Classes({ClassesLineNum})")]
        public IHttpActionResult PutClass([FromODataUri] string Code, [FromODataUri] int ClassesLineNum, Class model)
        {
                var instance = GetObjectInstance(Code);
                ProcessForceUdoChildBeanSerializer<Class, API.Documents.PlantMaintenance.Inspection.Finding.IClass> serializer =
                    GetService<ISerializerHandler>().Get(typeof(API.Documents.PlantMaintenance.Inspection.Finding.IClass)) as ProcessForceUdoChildBeanSerializer<Class, API.Documents.PlantMaintenance.Inspection.Finding.IClass>;

                // Unlike the GET actions, this search runs over the child beans themselves. So
                // modelPart is a bean, and serializer.Update overwrites it with the posted model
                // before the parent is updated.
                var modelPart = instance.Classes.FirstOrDefault(item =>
                {
                    return ClassesLineNum == item.U_LineNum;   
                });

                if(modelPart == null)
                    throw new CylaLia.AppEngine.Base.Infrastructure.Exceptions.NotFoundException("Classes not found", "Classes not found");

                serializer.Update(modelPart, model);
                Update(instance);

                return Ok(serializer.ToModel(modelPart));
        }
        
        [HttpPatch]
        [ODataRoute("({Code})/Classes({ClassesLineNum})")]
        public IHttpActionResult PatchClass([FromODataUri] string Code, [FromODataUri] int ClassesLineNum, DeepDelta<Class> model)
        {
            var instance = GetObjectInstance(Code);
            ProcessForceUdoChildBeanSerializer<Class, API.Documents.PlantMaintenance.Inspection.Finding.IClass> serializer =
                GetService<ISerializerHandler>().Get(typeof(API.Documents.PlantMaintenance.Inspection.Finding.IClass)) as ProcessForceUdoChildBeanSerializer<Class, API.Documents.PlantMaintenance.Inspection.Finding.IClass>;

                var instancePart = instance.Classes.FirstOrDefault(item =>
                {
                    return ClassesLineNum == item.U_LineNum;
                });

                if(instancePart == null)
                    throw new CylaLia.AppEngine.Base.Infrastructure.Exceptions.NotFoundException("Classes", "Classes");

                // The patch starts from the line's current values. The bean is turned into a
                // model, the delta is applied to that model, and the result is written back
                // through the same serializer.
                var modelPart = serializer.ToModel(instancePart);
                model.Patch(modelPart);

                serializer.Update(instancePart, modelPart);
                Update(instance);

                return Ok(serializer.ToModel(instancePart));
        }

        [HttpDelete]
        [ODataRoute("({Code})/Classes({ClassesLineNum})")]
        public IHttpActionResult DeleteClass([FromODataUri] string Code, [FromODataUri] int ClassesLineNum)
        {
                var instance = GetObjectInstance(Code);
                // Delete searches the master bean's Childs collection instead of instance.Classes
                // and skips rows for which IsRowFilled is false. The match's CurrentPosition gives
                // the position that DelRowAtPos removes.
                var model = ((IEnumerable<API.Core.IUDOChildBean>)(instance.Classes as API.Core.IAdvancedUDOChildBean).IMasterBean.Childs).FirstOrDefault(childBean => (childBean as API.Documents.PlantMaintenance.Inspection.Finding.IClass).U_LineNum == ClassesLineNum && (childBean as API.Core.IAdvancedUDOChildBean).IsRowFilled());
                if (model != null)
                {
                    var pos = (model as API.Core.IAdvancedUDOChildBean).CurrentPosition;
                    instance.Classes.DelRowAtPos(pos);
                }
                else
                    throw new CylaLia.AppEngine.Base.Infrastructure.Exceptions.NotFoundException("udo", "udo");

                Update(instance);

                return Ok();
        }

    }

}
