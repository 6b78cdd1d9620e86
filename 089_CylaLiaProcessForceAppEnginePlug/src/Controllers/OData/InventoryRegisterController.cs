/*
 * Exposes inventory registers over OData, keyed by DocEntry, and adds routes for the Lines child
 * collection of one register. Every Lines action first loads the whole register with
 * GetObjectInstance. Reads convert it through the base Serializer, while writes change the loaded
 * object with the child-line serializer and then save the entire register with Update. Lines are
 * addressed by their U_LineNum value, not by their position.
 */
namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.OData
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Web.Http;
    using Microsoft.AspNet.OData;
    using Microsoft.AspNet.OData.Routing;

    using CylaLia.AppEngine.Base.Infrastructure.Controllers;
    using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
    using CylaLia.AppEngine.Base.Infrastructure.Controllers.OData.Delta;
    using CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization;
    using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.InventoryRegister;
    using CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers;
    using CylaLia.ProcessForce.API.Core;
    using CylaLia.ProcessForce.API.Documents.InventoryRegister;

    [ODataRoutePrefix("InventoryRegister")]
    public class InventoryRegisterController : ProcessForceODataController<InventoryRegister, IInventoryRegister, int>
    {
        protected override string TableName => "@CT_PF_OIRG";

        protected override string KeyName => "DocEntry";

        protected override string ObjectType => "InventoryRegistry";

        /// <summary>
        /// Unlike most controllers here, which choose eUDOVersion.UDO, this one selects UMD.
        /// </summary>
        protected override eUDOVersion UDOVersion => eUDOVersion.UMD;

        /// <summary>
        /// Returns all lines of one register as an IQueryable so that EnableQuery can apply the
        /// client's query options, with $expand nesting limited to a depth of 10.
        /// </summary>
        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({DocEntry})/Lines")]
        public IQueryable<InventoryRegisterLines> GetInventoryRegisterLines([FromODataUri] int DocEntry)
        {
            var udo = GetObjectInstance(DocEntry);

            return Serializer.ToModel(udo).Lines.AsQueryable();
        }

        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({DocEntry})/Lines({LinesLineNum})")]
        public SingleResult<InventoryRegisterLines> GetInventoryRegisterLines([FromODataUri] int DocEntry, [FromODataUri] int LinesLineNum)
        {
            var udo = GetObjectInstance(DocEntry);

            // Matches on U_LineNum rather than on position, so line number 5 of a register may sit
            // at any index of the list.
            InventoryRegisterLines res = Serializer.ToModel(udo).Lines.FirstOrDefault(item => LinesLineNum == item.U_LineNum);
            if (res == null)
            {
                throw new NotFoundException("Lines", "Lines");
            }

            return SingleResult.Create(new List<InventoryRegisterLines> { res }.AsQueryable());
        }

        [HttpPost]
        [ODataRoute("({DocEntry})/Lines")]
        public IHttpActionResult PostInventoryRegisterLines([FromODataUri] int DocEntry, InventoryRegisterLines model)
        {
            var udo = GetObjectInstance(DocEntry);
            // Looks up the child-line serializer by the IInventoryRegisterLines interface and
            // casts it to the type that offers FillNew, Update and ToModel for lines.
            var serializer = GetService<ISerializerHandler>().Get(typeof(IInventoryRegisterLines)) as ProcessForceUdoChildBeanSerializer<InventoryRegisterLines, IInventoryRegisterLines>;

            udo.Lines.Add();
            // Positions the collection on the added row so that FillNew, which receives the whole
            // collection, fills that row. For example, with 3 lines, Count becomes 4 and index 3
            // is selected.
            udo.Lines.SetCurrentLine(udo.Lines.Count - 1);

            serializer.FillNew(udo.Lines, model);
            Update(udo);

            return Ok(serializer.ToModel(udo.Lines));
        }

        [HttpPut]
        [ODataRoute("({DocEntry})/Lines({LinesLineNum})")]
        public IHttpActionResult PutInventoryRegisterLines([FromODataUri] int DocEntry, [FromODataUri] int LinesLineNum, InventoryRegisterLines model)
        {
            var udo = GetObjectInstance(DocEntry);

            var serializer = GetService<ISerializerHandler>().Get(typeof(IInventoryRegisterLines)) as ProcessForceUdoChildBeanSerializer<InventoryRegisterLines, IInventoryRegisterLines>;

            // Finds the line to replace by U_LineNum; a missing line is reported as not found
            // rather than added.
            IInventoryRegisterLines oLine = udo.Lines.Where(item => LinesLineNum == item.U_LineNum).FirstOrDefault();

            if (oLine == null)
            {
                throw new NotFoundException("Lines not found", "Lines not found");
            }

            // Writes the request model into the found line before the whole register is saved.
            serializer.Update(oLine, model);
            Update(udo);

            return Ok(serializer.ToModel(oLine));
        }

        [HttpPatch]
        [ODataRoute("({DocEntry})/Lines({LinesLineNum})")]
        public IHttpActionResult PatchInventoryRegisterLines([FromODataUri] int DocEntry, [FromODataUri] int LinesLineNum, DeepDelta<InventoryRegisterLines> model)
        {
            var udo = GetObjectInstance(DocEntry);

            var serializer = GetService<ISerializerHandler>().Get(typeof(IInventoryRegisterLines)) as ProcessForceUdoChildBeanSerializer<InventoryRegisterLines, IInventoryRegisterLines>;

            var oLine = udo.Lines.Where(item => LinesLineNum == item.U_LineNum).FirstOrDefault();

            if (oLine == null)
            {
                throw new NotFoundException("Lines", "Lines");
            }

            // Starts from the stored line so that properties absent from the delta keep their
            // values: if the request changes only one field, the others are written back
            // unchanged.
            var tmpModel = serializer.ToModel(oLine);

            model.Patch(tmpModel);
            serializer.Update(oLine, tmpModel);

            Update(udo);

            return Ok(serializer.ToModel(oLine));
        }

        [HttpDelete]
        [ODataRoute("({DocEntry})/Lines({LinesLineNum})")]
        public IHttpActionResult DeleteInventoryRegisterLines([FromODataUri] int DocEntry, [FromODataUri] int LinesLineNum)
        {
            var udo = GetObjectInstance(DocEntry);

            // Searches the master bean's child beans instead of udo.Lines, requiring a matching
            // U_LineNum and a filled row. The found bean's CurrentPosition then serves as the row
            // index to delete.
            var bean = (udo.Lines as IAdvancedUDOChildBean).IMasterBean.Childs
                              .FirstOrDefault(
                                  childBean => (childBean as IInventoryRegisterLines).U_LineNum == LinesLineNum && (childBean as IAdvancedUDOChildBean).IsRowFilled());

            if (bean == null)
            {
                throw new NotFoundException("udo", "udo");
            }

            var iLine = (bean as IAdvancedUDOChildBean).CurrentPosition;
            udo.Lines.DelRowAtPos(iLine);

            Update(udo);

            return Ok();
        }
    }
}
