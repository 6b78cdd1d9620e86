/*
 * Exposes the Revisions and BomConfigurations child collections of a Substitute document as OData
 * sub-resources, each addressed by the parent Code and the child's U_LineNum. Every action first
 * loads the parent by Code with GetObjectInstance. Reads turn the whole parent into a model with
 * the controller's entity serializer and pick the children from it. Writes get a child serializer
 * from ISerializerHandler, change the child rows on the loaded parent, and only then save the
 * whole parent with this.Update(obj). The two regions use the same steps, so a change to one
 * usually belongs in the other too.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.OData.Delta;
using CylaLia.ProcessForce.API.Documents.Inventory.Substitute;
using CylaLia.ProcessForce.API.Core;
using System.Linq;
using System.Web.Http;
using Microsoft.AspNet.OData;
using Microsoft.AspNet.OData.Routing;
using CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Substitute;
using System.Collections.Generic;



namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.OData
{

    /// <summary>
    /// Each route below is relative to this prefix, so a single revision is addressed as
    /// Substitute('A1')/Revisions(3), where 3 is matched against U_LineNum.
    /// </summary>
    [ODataRoutePrefix("Substitute")]
    public class SubstituteController : ProcessForceODataController<Substitute, ISubstitute, string>
    {
        /// <summary>
        /// These four overrides are not read by any action in this class.
        /// </summary>
        protected override string TableName
        {
            get { return "@CT_PF_OSIT"; }
        }

        protected override string KeyName
        {
            get { return "Code"; }
        }

        protected override string ObjectType
        {
            get { return "Substitute"; }
        }

        protected override eUDOVersion UDOVersion
        {
            get
            {
                return eUDOVersion.VER3;
            }
        }

        #region Revisions

        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
		[ODataRoute("({Code})/Revisions")]
        public IQueryable<SubstituteRevision> GetSubstituteRevision([FromODataUri] string Code)
        { // composition
            // The whole parent is turned into a model before Revisions is taken from it.
            // EnableQuery then applies $filter, $select and $expand to the returned in-memory
            // sequence.
            var obj = GetObjectInstance(Code);

            return ((EntitySerializer<Substitute, ISubstitute>)this.Serializer).ToModel(obj).Revisions.AsQueryable();
        }

        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
		[ODataRoute("({Code})/Revisions({RevisionsLineNum})")]
        public SingleResult<SubstituteRevision> GetSubstituteRevision([FromODataUri] string Code, [FromODataUri] int RevisionsLineNum)
        { // composition
            var obj = GetObjectInstance(Code);

            // The line number is matched against U_LineNum, not against a position in the list. If
            // two rows share a number, the first one is returned.
            var child = ((EntitySerializer<Substitute, ISubstitute>)this.Serializer).ToModel(obj).Revisions.FirstOrDefault(item => RevisionsLineNum == item.U_LineNum);

            if (child == null)
            {
                throw new NotFoundException("Revisions", "Revisions");
            }

            // Wrapping the single child in SingleResult lets EnableQuery still apply $select and
            // $expand to it.
            return SingleResult.Create(new List<SubstituteRevision> { child }.AsQueryable());
        }

        [HttpPost]
		[ODataRoute("({Code})/Revisions")]
        public IHttpActionResult PostSubstituteRevision([FromODataUri] string Code, SubstituteRevision model)
        { // composition
            var obj = GetObjectInstance(Code);
            var serializer = GetService<ISerializerHandler>().Get(typeof(ISubstituteRevision)) as ProcessForceUdoChildBeanSerializer<SubstituteRevision, ISubstituteRevision>;

            // Add appends an empty row. SetCurrentLine then moves to index Count-1, which is that
            // new row. For example, with two existing rows Add makes three and the current line
            // becomes 2. FillNew is then given the collection with that row selected.
            obj.Revisions.Add();
            obj.Revisions.SetCurrentLine(obj.Revisions.Count-1);

            serializer.FillNew(obj.Revisions, model);

            // Nothing is saved before this call, which saves the whole parent. If the save throws,
            // no Ok response is returned.
            this.Update(obj);

            // ToModel is given the collection itself, still positioned on the new row, so the
            // response holds the row just added.
            return Ok(serializer.ToModel(obj.Revisions));
        }

        [HttpPut]
		[ODataRoute("({Code})/Revisions({RevisionsLineNum})")]
        public IHttpActionResult PutSubstituteRevision([FromODataUri] string Code, [FromODataUri] int RevisionsLineNum, SubstituteRevision model)
        { // composition
            var obj = GetObjectInstance(Code);
            var serializer = GetService<ISerializerHandler>().Get(typeof(ISubstituteRevision)) as ProcessForceUdoChildBeanSerializer<SubstituteRevision, ISubstituteRevision>;

            // PUT searches the child beans directly instead of a serialized model, because it must
            // change the bean that will be saved.
            var child = obj.Revisions.FirstOrDefault(item => RevisionsLineNum == item.U_LineNum);

            if (child == null)
            {
                throw new NotFoundException("Revisions not found", "Revisions not found");
            }

            // Update writes the whole model onto the child. Properties missing from the request
            // body are therefore written as the model's values for them, unlike PATCH.
            serializer.Update(child, model);

            this.Update(obj);

            return Ok(serializer.ToModel(child));
        }

        [HttpPatch]
		[ODataRoute("({Code})/Revisions({RevisionsLineNum})")]
        public IHttpActionResult PatchSubstituteRevision([FromODataUri] string Code, [FromODataUri] int RevisionsLineNum, DeepDelta<SubstituteRevision> model)
        { // composition
            var obj = GetObjectInstance(Code);
            var serializer = GetService<ISerializerHandler>().Get(typeof(ISubstituteRevision)) as ProcessForceUdoChildBeanSerializer<SubstituteRevision, ISubstituteRevision>;

            var child = obj.Revisions.FirstOrDefault(item => RevisionsLineNum == item.U_LineNum);
            if (child == null)
            {
                throw new NotFoundException("Revisions", "Revisions");
            }
            // For PATCH, the child's current state is first turned into a model. The delta then
            // sets only the properties the client sent. The full merged model is written back, so
            // the fields that were not sent keep their stored values.
            var modelPatch = serializer.ToModel(child);
            model.Patch(modelPatch);

            serializer.Update(child, modelPatch);

            this.Update(obj);

            return Ok(serializer.ToModel(child));
        }

        [HttpDelete]
        [ODataRoute("({Code})/Revisions({RevisionsLineNum})")]
        public IHttpActionResult DeleteSubstituteRevision([FromODataUri] string Code, [FromODataUri] int RevisionsLineNum)
        {
            var obj = GetObjectInstance(Code);

            // The search runs over the master bean's Childs, not the Revisions collection. A row
            // matches only if it has the requested U_LineNum and IsRowFilled returns true.
            var child = (obj.Revisions as IAdvancedUDOChildBean).IMasterBean.Childs.FirstOrDefault(childBean => (childBean as ISubstituteRevision).U_LineNum == RevisionsLineNum && (childBean as IAdvancedUDOChildBean).IsRowFilled());

            if (child != null)
            {
                // The row's CurrentPosition is the position DelRowAtPos needs. This is why the
                // lookup above goes through IAdvancedUDOChildBean and not U_LineNum alone.
                var position = (child as IAdvancedUDOChildBean).CurrentPosition;
                obj.Revisions.DelRowAtPos(position);
            }
            else
            {
                // An unmatched line number raises NotFoundException before anything is saved.
                throw new NotFoundException("udo","udo");
            }

            // The removal only takes effect when the parent is saved here.
            this.Update(obj);

            // A successful delete returns an empty Ok with no body.
            return Ok();
        }
		        #endregion


        #region BomConfigurations

        /// <summary>
        /// Each BomConfigurations action follows the same steps as its Revisions counterpart, using
        /// the BomConfigurations collection and its own child serializer.
        /// </summary>
        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
		[ODataRoute("({Code})/BomConfigurations")]
        public IQueryable<SubstituteBomConfiguration> GetSubstituteBomConfiguration([FromODataUri] string Code)
        { // composition
            var obj = GetObjectInstance(Code);

            return ((EntitySerializer<Substitute, ISubstitute>)this.Serializer).ToModel(obj).BomConfigurations.AsQueryable();
        }

        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
		[ODataRoute("({Code})/BomConfigurations({BomConfigurationsLineNum})")]
        public SingleResult<SubstituteBomConfiguration> GetSubstituteBomConfiguration([FromODataUri] string Code, [FromODataUri] int BomConfigurationsLineNum)
        { // composition
            var obj = GetObjectInstance(Code);

            // The lookup reads from a freshly serialized model, so a missing
            // BomConfigurationsLineNum leads to the NotFoundException below. It does not return an
            // empty result.
            var child = ((EntitySerializer<Substitute, ISubstitute>)this.Serializer).ToModel(obj).BomConfigurations.FirstOrDefault(item => BomConfigurationsLineNum == item.U_LineNum);

            if (child == null)
            {
                throw new NotFoundException("BomConfigurations", "BomConfigurations");
            }

            return SingleResult.Create(new List<SubstituteBomConfiguration> { child }.AsQueryable());
        }

        [HttpPost]
		[ODataRoute("({Code})/BomConfigurations")]
        public IHttpActionResult PostSubstituteBomConfiguration([FromODataUri] string Code, SubstituteBomConfiguration model)
        { // composition
            var obj = GetObjectInstance(Code);
            var serializer = GetService<ISerializerHandler>().Get(typeof(ISubstituteBomConfiguration)) as ProcessForceUdoChildBeanSerializer<SubstituteBomConfiguration, ISubstituteBomConfiguration>;

            // As with revisions, the new row is appended and made current before FillNew copies
            // the posted model into it.
            obj.BomConfigurations.Add();
            obj.BomConfigurations.SetCurrentLine(obj.BomConfigurations.Count-1);

            serializer.FillNew(obj.BomConfigurations, model);

            // The whole Substitute is saved with the new configuration row, using the same Update
            // as every other write here.
            this.Update(obj);

            return Ok(serializer.ToModel(obj.BomConfigurations));
        }

        [HttpPut]
		[ODataRoute("({Code})/BomConfigurations({BomConfigurationsLineNum})")]
        public IHttpActionResult PutSubstituteBomConfiguration([FromODataUri] string Code, [FromODataUri] int BomConfigurationsLineNum, SubstituteBomConfiguration model)
        { // composition
            var obj = GetObjectInstance(Code);
            var serializer = GetService<ISerializerHandler>().Get(typeof(ISubstituteBomConfiguration)) as ProcessForceUdoChildBeanSerializer<SubstituteBomConfiguration, ISubstituteBomConfiguration>;

            var child = obj.BomConfigurations.FirstOrDefault(item => BomConfigurationsLineNum == item.U_LineNum);

            if (child == null)
            {
                throw new NotFoundException("BomConfigurations not found", "BomConfigurations not found");
            }

            serializer.Update(child, model);

            this.Update(obj);

            return Ok(serializer.ToModel(child));
        }

        [HttpPatch]
		[ODataRoute("({Code})/BomConfigurations({BomConfigurationsLineNum})")]
        public IHttpActionResult PatchSubstituteBomConfiguration([FromODataUri] string Code, [FromODataUri] int BomConfigurationsLineNum, DeepDelta<SubstituteBomConfiguration> model)
        { // composition
            var obj = GetObjectInstance(Code);
            var serializer = GetService<ISerializerHandler>().Get(typeof(ISubstituteBomConfiguration)) as ProcessForceUdoChildBeanSerializer<SubstituteBomConfiguration, ISubstituteBomConfiguration>;

            var child = obj.BomConfigurations.FirstOrDefault(item => BomConfigurationsLineNum == item.U_LineNum);
            if (child == null)
            {
                throw new NotFoundException("BomConfigurations", "BomConfigurations");
            }
            var modelPatch = serializer.ToModel(child);
            // Only the properties present in the DeepDelta overwrite values on modelPatch. The
            // rest keep what ToModel read from the stored row.
            model.Patch(modelPatch);

            serializer.Update(child, modelPatch);

            this.Update(obj);

            return Ok(serializer.ToModel(child));
        }

        [HttpDelete]
        [ODataRoute("({Code})/BomConfigurations({BomConfigurationsLineNum})")]
        public IHttpActionResult DeleteSubstituteBomConfiguration([FromODataUri] string Code, [FromODataUri] int BomConfigurationsLineNum)
        {
            var obj = GetObjectInstance(Code);

            // The search uses the same master-bean scan as the revision delete. It requires a
            // matching U_LineNum and a filled row before it takes a position.
            var child = (obj.BomConfigurations as IAdvancedUDOChildBean).IMasterBean.Childs.FirstOrDefault(childBean => (childBean as ISubstituteBomConfiguration).U_LineNum == BomConfigurationsLineNum && (childBean as IAdvancedUDOChildBean).IsRowFilled());

            if (child != null)
            {
                var position = (child as IAdvancedUDOChildBean).CurrentPosition;
                // The row is removed by its position in the collection, which comes from the
                // matched child bean.
                obj.BomConfigurations.DelRowAtPos(position);
            }
            else
            {
                throw new NotFoundException("udo","udo");
            }

            // Removal and save happen in this order, so the response is sent only after the parent
            // has been updated.
            this.Update(obj);

            return Ok();
        }
		        #endregion


    }
}
