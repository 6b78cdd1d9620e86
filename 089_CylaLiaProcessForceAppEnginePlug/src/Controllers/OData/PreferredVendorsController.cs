/*
 * Serves the preferred vendors object over OData and adds endpoints that read and change its Rows
 * collection one line at a time. Each endpoint loads the parent by Code with GetObjectInstance and
 * works on its child rows. Write endpoints then save the whole parent with Update, so a row change
 * is persisted as an update of the parent object. Rows are addressed by their U_LineNum value, not
 * by their index in the collection.
 */
using System.Linq;
using System.Net.Http;
using System.Web.Http;
using Microsoft.AspNet.OData;
using Microsoft.AspNet.OData.Routing;
using Microsoft.CSharp.RuntimeBinder;
using NLog;
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.OData.Delta;
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.ItemDetails.PreferredVendors;
using CylaLia.ProcessForce.API.Documents.ItemDetails;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.PreferredVendors;
using CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.OData
{
    [ODataRoutePrefix("PreferredVendors")]
    public class PreferredVendorsController : ProcessForceODataController<PreferredVendors, IPreferredVendors, string>
    {
        protected override string TableName => "@CT_PF_OPVR";
        protected override string KeyName => nameof(PreferredVendors.Code);
        protected override string ObjectType => "PreferredVendors";
        /// <summary>
        /// Unlike the sibling controllers shown here, this object is declared as UDO version V0.
        /// </summary>
        protected override eUDOVersion UDOVersion => eUDOVersion.V0;


        #region Rows
        [HttpGet, EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({Code})/Rows")]
        public IQueryable<PreferredVendorsRows> GetPreferredVendorsRows([FromODataUri] string Code)
        {
            // The whole parent is serialized and its rows are returned from memory, so EnableQuery
            // filters and pages them after loading instead of in the database.
            var pm = GetObjectInstance(Code);
            var pmModel = Serializer.ToModel(pm);
            return pmModel.Rows.AsQueryable();
        }

        [HttpGet, EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({Code})/Rows({RowsLineNum})")]
        public SingleResult<PreferredVendorsRows> GetPreferredVendorsRows([FromODataUri] string Code, [FromODataUri] int RowsLineNum)
        {
            var pm = GetObjectInstance(Code);
            var pmModel = Serializer.ToModel(pm);
            // RowsLineNum is matched against U_LineNum, so Rows(5) finds the row whose line number
            // is 5 even when it sits at index 2.
            var RowsModel = pmModel.Rows.FirstOrDefault(item => RowsLineNum == item.U_LineNum);
            if (RowsModel == null)
                throw new NotFoundException("Rows", "Rows");

            return SingleResult.Create(new[] { RowsModel }.AsQueryable());
        }

        [HttpPost]
        [ODataRoute("({Code})/Rows")]
        public IHttpActionResult PostPreferredVendorsRows([FromODataUri] string Code, PreferredVendorsRows model)
        {
            var pm = GetObjectInstance(Code);
            var RowsSerializer = GetService<ISerializerHandler>().Get(typeof(IPreferredVendorsRows)) as ProcessForceUdoChildBeanSerializer<PreferredVendorsRows, IPreferredVendorsRows>;

            // Add appends an empty row and SetCurrentLine moves the cursor onto it; with 3 rows,
            // Add makes 4 and Count - 1 selects index 3. FillNew and ToModel then act on that
            // current row, so this order must be kept.
            pm.Rows.Add();
            pm.Rows.SetCurrentLine(pm.Rows.Count - 1);

            RowsSerializer.FillNew(pm.Rows, model);
            Update(pm);

            return Ok(RowsSerializer.ToModel(pm.Rows));
        }

        [HttpPut]
        [ODataRoute("({Code})/Rows({RowsLineNum})")]
        public IHttpActionResult PutPreferredVendorsRows([FromODataUri] string Code, [FromODataUri] int RowsLineNum, PreferredVendorsRows model)
        {
            var pm = GetObjectInstance(Code);
            var RowsSerializer = GetService<ISerializerHandler>().Get(typeof(IPreferredVendorsRows)) as ProcessForceUdoChildBeanSerializer<PreferredVendorsRows, IPreferredVendorsRows>;

            // The row is looked up by line number before anything is written, so an unknown number
            // throws NotFoundException and nothing is saved.
            var Rows = pm.Rows.FirstOrDefault(item => RowsLineNum == item.U_LineNum);
            if (Rows == null)
                throw new NotFoundException("Rows not found", "Rows not found");

            RowsSerializer.Update(Rows, model);
            Update(pm);
            return Ok(RowsSerializer.ToModel(Rows));
        }

        [HttpPatch]
        [ODataRoute("({Code})/Rows({RowsLineNum})")]
        public IHttpActionResult PatchPreferredVendorsRows([FromODataUri] string Code, [FromODataUri] int RowsLineNum, DeepDelta<PreferredVendorsRows> model)
        {
            var pm = GetObjectInstance(Code);
            var RowsSerializer = GetService<ISerializerHandler>().Get(typeof(IPreferredVendorsRows)) as ProcessForceUdoChildBeanSerializer<PreferredVendorsRows, IPreferredVendorsRows>;
            var Rows = pm.Rows.FirstOrDefault(item => RowsLineNum == item.U_LineNum);
            if (Rows == null)
                throw new NotFoundException("Rows", "Rows");

            // The stored row is turned into a model first, so the delta overwrites only the
            // properties the client sent and the others keep their saved values.
            var RowsModel = RowsSerializer.ToModel(Rows);
            model.Patch(RowsModel);
            RowsSerializer.Update(Rows, RowsModel);

            Update(pm);
            return Ok(RowsSerializer.ToModel(Rows));
        }

        [HttpDelete]
        [ODataRoute("({Code})/Rows({RowsLineNum})")]
        public IHttpActionResult DeletePreferredVendorsRows([FromODataUri] string Code, [FromODataUri] int RowsLineNum)
        {
            var PM = GetObjectInstance(Code);
            // The row is found among the master bean's Childs by line number, and only filled rows
            // count. It is removed by its CurrentPosition because DelRowAtPos takes a position
            // while the route gives a line number.
            var child = (PM.Rows as IAdvancedUDOChildBean).IMasterBean.Childs.FirstOrDefault(childBean =>
                (((childBean as IPreferredVendorsRows)).U_LineNum == RowsLineNum) && ((childBean as IAdvancedUDOChildBean).IsRowFilled()));
            if (child != null)
            {
                var position = (child as IAdvancedUDOChildBean).CurrentPosition;
                PM.Rows.DelRowAtPos(position);
            }
            else
            {
                // When no filled row has that line number, the parent is left unsaved and
                // NotFoundException is thrown.
                throw new NotFoundException("udo", "udo");
            }

            Update(PM);
            return Ok();
        }
        #endregion

    }
}
