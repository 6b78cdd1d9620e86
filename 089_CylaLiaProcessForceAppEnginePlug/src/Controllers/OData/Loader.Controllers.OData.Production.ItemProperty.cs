/*
 * Serves item property documents through the generic base controller and adds OData routes for the
 * Words child lines of one document, addressed by its Code and a line's U_LineNum. Every action
 * first loads the document with GetObjectInstance. Reads go through the converted model, while
 * writes change the live Words collection and then pass the whole document to Update. Conversion
 * of child lines uses a serializer looked up by the IItemPropertyWords interface.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ItemProperty;
using CylaLia.ProcessForce.API.Documents.ItemProperty;
using System.Web.Http;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization;
using System.Linq;
using System.Collections.Generic;

using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.OData.Delta;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.OData
{
    [Microsoft.AspNet.OData.Routing.ODataRoutePrefixAttribute("ItemProperty")]
    public class ItemPropertyController : ProcessForceODataController<ItemProperty, IItemProperty, string>
    {
        protected override string TableName { get { return "@CT_PF_OIPR"; } }

        protected override string KeyName { get { return "Code"; } }

        protected override string ObjectType { get { return "ItemProperty"; } }

        protected override eUDOVersion UDOVersion { get { return eUDOVersion.UDO40; } }

        #region Words

        /// <summary>
        /// Returning IQueryable lets EnableQuery apply the client's query options, such as $filter,
        /// $orderby and $expand up to depth 10, to the in-memory Words list of the converted model.
        /// </summary>
        [Microsoft.AspNet.OData.EnableQuery(MaxExpansionDepth = 10)]
        [HttpGet]
        [Microsoft.AspNet.OData.Routing.ODataRoute("({Code})/Words")]
        public IQueryable<ItemPropertyWords> GetItemPropertyWords([Microsoft.AspNet.OData.FromODataUri]string Code)
        {
            IItemProperty documentInstance = GetObjectInstance(Code);
            return (Serializer as EntitySerializer<ItemProperty, IItemProperty>).ToModel(documentInstance).Words.AsQueryable();
        }

        [Microsoft.AspNet.OData.EnableQuery(MaxExpansionDepth = 10)]
        [HttpGet]
        [Microsoft.AspNet.OData.Routing.ODataRoute("({Code})/Words({WordsLineNum})")]
        public SingleResult<ItemPropertyWords> GetItemPropertyWords([Microsoft.AspNet.OData.FromODataUri]string Code, [Microsoft.AspNet.OData.FromODataUri]int WordsLineNum)
        {
            IItemProperty documentInstance = GetObjectInstance(Code);
            // Lines are matched by their U_LineNum value, not by list position: with lines whose
            // U_LineNum values are 5 and 7, WordsLineNum 7 picks the second line. A number with no
            // match yields null and a NotFoundException.
            ItemPropertyWords childrenModel = (Serializer as EntitySerializer<ItemProperty, IItemProperty>).ToModel(documentInstance).Words.FirstOrDefault(item => WordsLineNum == item.U_LineNum);
            if (childrenModel == null)
                throw new NotFoundException("Words", "Words");

            // Wrapping the single line in SingleResult keeps OData query options such as $select
            // usable on one entity.
            return SingleResult.Create(new List<ItemPropertyWords>() { childrenModel }.AsQueryable());
        }

        [System.Web.Http.HttpPost]
        [Microsoft.AspNet.OData.Routing.ODataRoute("({Code})/Words")]
        public IHttpActionResult PostItemPropertyWords([Microsoft.AspNet.OData.FromODataUri]string Code, ItemPropertyWords model)
        {
            IItemProperty documentInstance = GetObjectInstance(Code);
            var serializer = GetService<ISerializerHandler>().Get(typeof(IItemPropertyWords)) as ProcessForceUdoChildBeanSerializer<ItemPropertyWords, IItemPropertyWords>;
            // Add appends an empty row, and SetCurrentLine selects it by zero-based index. With 2
            // existing lines, Count becomes 3 and index 2 is selected, so FillNew, which receives
            // the collection rather than a row, fills the row just added.
            documentInstance.Words.Add();
            documentInstance.Words.SetCurrentLine(documentInstance.Words.Count - 1);
            serializer.FillNew(documentInstance.Words, model);
            // The whole document is passed to Update, and the reply is then built from the Words
            // collection after that call.
            Update(documentInstance);
            return Ok(serializer.ToModel(documentInstance.Words));
        }

        [System.Web.Http.HttpPut]
        [Microsoft.AspNet.OData.Routing.ODataRoute("({Code})/Words({WordsLineNum})")]
        public IHttpActionResult PutItemPropertyWords([Microsoft.AspNet.OData.FromODataUri]string Code, [Microsoft.AspNet.OData.FromODataUri]int WordsLineNum, ItemPropertyWords model)
        {
            IItemProperty documentInstance = GetObjectInstance(Code);
            var serializer = GetService<ISerializerHandler>().Get(typeof(IItemPropertyWords)) as ProcessForceUdoChildBeanSerializer<ItemPropertyWords, IItemPropertyWords>;
            // Unlike the GET actions, this searches the live document lines, so serializer.Update
            // changes the matched row itself before the document goes to Update.
            IItemPropertyWords item = documentInstance.Words.FirstOrDefault(line => WordsLineNum == line.U_LineNum);
            if (item == null)
                throw new NotFoundException("Words not found", "Words not found");

            serializer.Update(item, model);

            Update(documentInstance);
            return Ok(serializer.ToModel(item));
        }

        [System.Web.Http.HttpPatch]
        [Microsoft.AspNet.OData.Routing.ODataRoute("({Code})/Words({WordsLineNum})")]
        public IHttpActionResult PatchItemPropertyWords([Microsoft.AspNet.OData.FromODataUri]string Code, [Microsoft.AspNet.OData.FromODataUri]int WordsLineNum, DeepDelta<ItemPropertyWords> model)
        {
            IItemProperty documentInstance = GetObjectInstance(Code);
            var serializer = GetService<ISerializerHandler>().Get(typeof(IItemPropertyWords)) as ProcessForceUdoChildBeanSerializer<ItemPropertyWords, IItemPropertyWords>;
            IItemPropertyWords item = documentInstance.Words.FirstOrDefault(line => WordsLineNum == line.U_LineNum);
            if (item == null)
                throw new NotFoundException("Words", "Words");

            // A PATCH is turned into a full update: the current row becomes a model, the delta is
            // patched onto it, and the merged model goes through the same serializer.Update path
            // as PUT.
            ItemPropertyWords itemModel = serializer.ToModel(item);
            model.Patch(itemModel);
            serializer.Update(item, itemModel);

            Update(documentInstance);
            return Ok(serializer.ToModel(item));
        }

        [System.Web.Http.HttpDelete]
        [Microsoft.AspNet.OData.Routing.ODataRoute("({Code})/Words({WordsLineNum})")]
        public IHttpActionResult DeleteItemPropertyWords([Microsoft.AspNet.OData.FromODataUri]string Code, [Microsoft.AspNet.OData.FromODataUri]int WordsLineNum)
        {
            IItemProperty documentInstance = GetObjectInstance(Code);
            // Deletion searches the master bean's Childs instead of Words and needs both a
            // matching U_LineNum and IsRowFilled. A row that is not filled is therefore reported
            // as not found, even when its number matches.
            IUDOChildBean model = (documentInstance.Words as IAdvancedUDOChildBean).IMasterBean.Childs.FirstOrDefault(childBean => (childBean as CylaLia.ProcessForce.API.Documents.ItemProperty.IItemPropertyWords).U_LineNum == WordsLineNum && (childBean as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IsRowFilled());
            if (model != null)
            {
                // The match supplies a position, and DelRowAtPos removes the row by that position,
                // not by U_LineNum.
                int i = (model as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).CurrentPosition;
                documentInstance.Words.DelRowAtPos(i);
            }
            else { throw new NotFoundException("udo", "udo"); }

            // Update receives the document after the row is removed, and success returns Ok with
            // no body.
            Update(documentInstance);
            return Ok();
        }

        #endregion Words
    }
}
