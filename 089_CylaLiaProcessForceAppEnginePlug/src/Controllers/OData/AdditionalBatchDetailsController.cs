/*
 * Exposes two child collections of an AdditionalBatchDetails record, Properties and Attachments,
 * as OData sub-resources under the parent's Code. Every action first loads the parent through
 * GetObjectInstance, finds or creates the child row, and makes its changes on that row. Rows are
 * matched by their U_LineNum value, not by their index in the collection. Each write action
 * finishes by calling Update on the whole parent, so a child edit is saved only as part of its
 * parent. Child values are converted to and from models by a child serializer obtained from the
 * registered ISerializerHandler.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web.Http;
using Microsoft.AspNet.OData;
using Microsoft.AspNet.OData.Routing;
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.OData.Delta;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization;
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.AdditionalBatchDetails;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.AdditionalBatchDetails;
using CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers;


namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.OData
{
    [ODataRoutePrefix("AdditionalBatchDetails")]
    public class AdditionalBatchDetailsController : ProcessForceODataController<AdditionalBatchDetails, IAdditionalBatchDetails, string>
    {
        /// <summary>
        /// These four overrides give the base ProcessForceODataController the table, key field,
        /// object type name and UDO version it works with for this entity.
        /// </summary>
        protected override string TableName => "@CT_PF_OABT";


        protected override string KeyName => "Code";


        protected override string ObjectType => "AdditionalBatchDetails";

        protected override eUDOVersion UDOVersion => eUDOVersion.v1;
        #region Properties
        /// <summary>
        /// Converts the whole parent to its model and returns only the Properties list as
        /// IQueryable, so EnableQuery can apply the client's query options, with expansion up to 10
        /// levels deep.
        /// </summary>
        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({Code})/Properties")]
        public IQueryable<AdditionalBatchDetailsProperties> GetAdditionalBatchDetailsProperties(
            [FromODataUri] string Code)
        {
            var bean = GetObjectInstance(Code);
            return Serializer.ToModel(bean).Properties.AsQueryable();

        }

        /// <summary>
        /// Finds the first row in the converted model whose U_LineNum equals the URL value. A
        /// missing row throws NotFoundException instead of returning an empty result.
        /// </summary>
        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({Code})/Properties({PropertiesLineNum})")]
        public SingleResult<AdditionalBatchDetailsProperties> GetAdditionalBatchDetailsProperties(
            [FromODataUri] string Code,
            [FromODataUri] int PropertiesLineNum)
        {
            var bean = GetObjectInstance(Code);

            var data = Serializer.ToModel(bean).Properties.FirstOrDefault(item => PropertiesLineNum == item.U_LineNum);
            if (data == null)
            {
                throw new NotFoundException("Properties", "Properties");
            }
            // The match is wrapped in a one-item queryable so SingleResult can return it as a
            // single entity while query options still apply.
            return SingleResult.Create(new List<AdditionalBatchDetailsProperties>() { data }.AsQueryable());


        }

        /// <summary>
        /// Adds a new Properties row to the loaded parent, fills it from the posted model and saves
        /// the parent.
        /// </summary>
        [HttpPost]
        [ODataRoute("({Code})/Properties")]
        public IHttpActionResult PostAdditionalBatchDetailsProperties([FromODataUri] string Code,
            AdditionalBatchDetailsProperties model)
        {
            var bean = GetObjectInstance(Code);
            var childBeanSerializer =
                GetService<ISerializerHandler>()
                .Get(typeof(IAdditionalBatchDetailsProperties)) as ProcessForceUdoChildBeanSerializer<
                    AdditionalBatchDetailsProperties, IAdditionalBatchDetailsProperties>;
            // Add appends an empty row, and SetCurrentLine moves to the last index so FillNew
            // writes into that new row rather than an existing one; with three rows, Add makes
            // four and the current line becomes 3.
            bean.Properties.Add();
            bean.Properties.SetCurrentLine(bean.Properties.Count - 1);
            childBeanSerializer.FillNew(bean.Properties, model);
            // Update saves the parent; the new row is stored only through this call.
            Update(bean);
            return Ok(childBeanSerializer.ToModel(bean.Properties));

        }

        /// <summary>
        /// Replaces the values of one existing row with the sent model, using the child
        /// serializer's Update.
        /// </summary>
        [HttpPut]
        [ODataRoute("({Code})/Properties({PropertiesLineNum})")]
        public IHttpActionResult PutAdditionalBatchDetailsProperties(
            [FromODataUri] string Code,
            [FromODataUri] int PropertiesLineNum,
            AdditionalBatchDetailsProperties model)

        {
            var bean = GetObjectInstance(Code);
            var childBeanSerializer =
                GetService<ISerializerHandler>()
                .Get(typeof(IAdditionalBatchDetailsProperties)) as ProcessForceUdoChildBeanSerializer<
                    AdditionalBatchDetailsProperties, IAdditionalBatchDetailsProperties>;

            // The row is looked up on the live parent, not on a converted model, so the
            // serializer's Update changes the row that Update(bean) then saves.
            var childBean = bean.Properties.FirstOrDefault(item => PropertiesLineNum == item.U_LineNum);
            if (childBean == null)
            {
                throw new NotFoundException("Properties not found", "Properties not found");
            }
            childBeanSerializer.Update(childBean, model);
            Update(bean);
            return Ok(childBeanSerializer.ToModel(childBean));
        }

        /// <summary>
        /// Applies a partial change to one row: only the fields present in the DeepDelta change,
        /// and the others keep their stored values.
        /// </summary>
        [HttpPatch]
        [ODataRoute("({Code})/Properties({PropertiesLineNum})")]
        public IHttpActionResult PatchAdditionalBatchDetailsProperties(
            [FromODataUri] string Code,
            [FromODataUri] int PropertiesLineNum,
            DeepDelta<AdditionalBatchDetailsProperties> model)
        {
            var bean = GetObjectInstance(Code);
            var childBeanSerializer =
                GetService<ISerializerHandler>()
                .Get(typeof(IAdditionalBatchDetailsProperties)) as ProcessForceUdoChildBeanSerializer<
                    AdditionalBatchDetailsProperties, IAdditionalBatchDetailsProperties>;

            var childBean = bean.Properties.FirstOrDefault(item => PropertiesLineNum == item.U_LineNum);
            if (childBean == null)
            {
                throw new NotFoundException("Properties", "Properties");
            }
            // The current values are read into a model first and the delta is applied on top of
            // it. Writing the merged model back keeps the fields the request left out.
            var childBeanViewModel = childBeanSerializer.ToModel(childBean);
            model.Patch(childBeanViewModel);
            childBeanSerializer.Update(childBean, childBeanViewModel);

            Update(bean);
            return Ok(childBeanSerializer.ToModel(childBean));

        }

        /// <summary>
        /// Removes one Properties row, chosen by U_LineNum, and saves the parent. The response is
        /// an empty Ok.
        /// </summary>
        [HttpDelete]
        [ODataRoute("({Code})/Properties({PropertiesLineNum})")]
        public IHttpActionResult DeleteAdditionalBatchDetailsProperties(
            [FromODataUri] string Code,
            [FromODataUri] int PropertiesLineNum)
        {
            var bean = GetObjectInstance(Code);

            // Searches the master's child rows for a filled row with the requested U_LineNum;
            // IsRowFilled keeps empty rows out of the match.
            var childBean = (bean.Properties as IAdvancedUDOChildBean).IMasterBean.Childs.FirstOrDefault(child => (child as IAdditionalBatchDetailsProperties).U_LineNum == PropertiesLineNum && (child as IAdvancedUDOChildBean).IsRowFilled());

            if (childBean != null)
            {
                // Deletion works by position, not line number, so the matched row's
                // CurrentPosition is read first; for example, a row with U_LineNum 5 at position 2
                // is removed with DelRowAtPos(2).
                var atPos = (childBean as IAdvancedUDOChildBean).CurrentPosition;
                bean.Properties.DelRowAtPos(atPos);
            }
            else
            {
                throw new NotFoundException("udo", "udo");
            }

            // Reached only when a row was deleted, because the else branch throws; this save makes
            // the deletion stick.
            Update(bean);
            return Ok();
        }
        #endregion


        #region Attachments
        /// <summary>
        /// Works like the Properties list action, but returns the Attachments list of the converted
        /// parent, with query options applied by EnableQuery.
        /// </summary>
        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({Code})/Attachments")]
        public IQueryable<AdditionalBatchDetailsAttachments> GetAdditionalBatchDetailsAttachments(
            [FromODataUri] string Code)
        {
            var bean = GetObjectInstance(Code);
            return Serializer.ToModel(bean).Attachments.AsQueryable();

        }

        /// <summary>
        /// Finds the first Attachments row whose U_LineNum matches the URL value and returns it as
        /// a single entity, or throws NotFoundException.
        /// </summary>
        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({Code})/Attachments({AttachmentsLineNum})")]
        public SingleResult<AdditionalBatchDetailsAttachments> GetAdditionalBatchDetailsAttachments(
            [FromODataUri] string Code,
            [FromODataUri] int AttachmentsLineNum)
        {
            var bean = GetObjectInstance(Code);

            var data = Serializer.ToModel(bean).Attachments.FirstOrDefault(item => AttachmentsLineNum == item.U_LineNum);
            if (data == null)
            {
                throw new NotFoundException("Attachments", "Attachments");
            }
            return SingleResult.Create(new List<AdditionalBatchDetailsAttachments>() { data }.AsQueryable());


        }

        /// <summary>
        /// Appends an empty Attachments row, moves to the last index so FillNew fills the new row,
        /// saves the parent and returns the converted result.
        /// </summary>
        [HttpPost]
        [ODataRoute("({Code})/Attachments")]
        public IHttpActionResult PostAdditionalBatchDetailsAttachments([FromODataUri] string Code,
            AdditionalBatchDetailsAttachments model)
        {
            var bean = GetObjectInstance(Code);
            var childBeanSerializer =
                GetService<ISerializerHandler>()
                .Get(typeof(IAdditionalBatchDetailsAttachments)) as ProcessForceUdoChildBeanSerializer<
                    AdditionalBatchDetailsAttachments, IAdditionalBatchDetailsAttachments>;
            bean.Attachments.Add();
            bean.Attachments.SetCurrentLine(bean.Attachments.Count - 1);
            childBeanSerializer.FillNew(bean.Attachments, model);
            Update(bean);
            return Ok(childBeanSerializer.ToModel(bean.Attachments));

        }

        /// <summary>
        /// Overwrites one Attachments row, found on the live parent by U_LineNum, with the sent
        /// model and then saves the parent.
        /// </summary>
        [HttpPut]
        [ODataRoute("({Code})/Attachments({AttachmentsLineNum})")]
        public IHttpActionResult PutAdditionalBatchDetailsAttachments(
            [FromODataUri] string Code,
            [FromODataUri] int AttachmentsLineNum,
            AdditionalBatchDetailsAttachments model)

        {
            var bean = GetObjectInstance(Code);
            var childBeanSerializer =
                GetService<ISerializerHandler>()
                .Get(typeof(IAdditionalBatchDetailsAttachments)) as ProcessForceUdoChildBeanSerializer<
                    AdditionalBatchDetailsAttachments, IAdditionalBatchDetailsAttachments>;

            var childBean = bean.Attachments.FirstOrDefault(item => AttachmentsLineNum == item.U_LineNum);
            if (childBean == null)
            {
                throw new NotFoundException("Attachments not found", "Attachments not found");
            }
            childBeanSerializer.Update(childBean, model);
            Update(bean);
            return Ok(childBeanSerializer.ToModel(childBean));
        }

        /// <summary>
        /// Merges a partial change into one Attachments row. The row's current model is built first
        /// so the delta changes only the fields it carries.
        /// </summary>
        [HttpPatch]
        [ODataRoute("({Code})/Attachments({AttachmentsLineNum})")]
        public IHttpActionResult PatchAdditionalBatchDetailsAttachments(
            [FromODataUri] string Code,
            [FromODataUri] int AttachmentsLineNum,
            DeepDelta<AdditionalBatchDetailsAttachments> model)
        {
            var bean = GetObjectInstance(Code);
            var childBeanSerializer =
                GetService<ISerializerHandler>()
                .Get(typeof(IAdditionalBatchDetailsAttachments)) as ProcessForceUdoChildBeanSerializer<
                    AdditionalBatchDetailsAttachments, IAdditionalBatchDetailsAttachments>;

            var childBean = bean.Attachments.FirstOrDefault(item => AttachmentsLineNum == item.U_LineNum);
            if (childBean == null)
            {
                throw new NotFoundException("Attachments", "Attachments");
            }
            var childBeanViewModel = childBeanSerializer.ToModel(childBean);
            model.Patch(childBeanViewModel);
            childBeanSerializer.Update(childBean, childBeanViewModel);

            Update(bean);
            return Ok(childBeanSerializer.ToModel(childBean));

        }

        /// <summary>
        /// Deletes the filled Attachments row with the given U_LineNum by its CurrentPosition, then
        /// saves the parent. If no such row exists, it throws and nothing is saved.
        /// </summary>
        [HttpDelete]
        [ODataRoute("({Code})/Attachments({AttachmentsLineNum})")]
        public IHttpActionResult DeleteAdditionalBatchDetailsAttachments(
            [FromODataUri] string Code,
            [FromODataUri] int AttachmentsLineNum)
        {
            var bean = GetObjectInstance(Code);

            var childBean = (bean.Attachments as IAdvancedUDOChildBean).IMasterBean.Childs.FirstOrDefault(child => (child as IAdditionalBatchDetailsAttachments).U_LineNum == AttachmentsLineNum && (child as IAdvancedUDOChildBean).IsRowFilled());

            if (childBean != null)
            {
                var atPos = (childBean as IAdvancedUDOChildBean).CurrentPosition;
                bean.Attachments.DelRowAtPos(atPos);
            }
            else
            {
                throw new NotFoundException("udo", "udo");
            }

            Update(bean);
            return Ok();
        }
        #endregion



    }
}
