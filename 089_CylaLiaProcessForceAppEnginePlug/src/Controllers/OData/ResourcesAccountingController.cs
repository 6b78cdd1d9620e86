/*
 * Exposes the Accounts child rows of a resources-accounting record as an OData sub-collection,
 * addressed by the parent Code and each row's U_LineNum. Every action first loads the parent
 * object with GetObjectInstance and then works on its Accounts collection. Write actions save the
 * whole parent through Update and then return the changed row as its model. Reads use the
 * controller's Serializer, while writes fetch a child-row serializer from the registered
 * ISerializerHandler. Rows are matched by U_LineNum rather than by list index, except that delete
 * turns the match into a position.
 */
using System.Linq;
using System.Net.Http;
using System.Web.Http;
using Microsoft.AspNet.OData;
using Microsoft.AspNet.OData.Routing;
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.OData.Delta;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization;
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.Costing.ResourcesAccounting;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ResourcesAccounting;
using CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.OData
{
    [ODataRoutePrefix("ResourcesAccounting")]
    public class ResourcesAccountingController : ProcessForceODataController<ResourcesAccounting, IResourcesAccounting, string>
    {
        /// <summary>
        /// These overrides give the base controller the table, key field, object type and UDO
        /// version it uses for the parent record.
        /// </summary>
        protected override string TableName => "@CT_PF_ORAC";
        protected override string KeyName => "Code";
        protected override string ObjectType => "ResourcesAccounting";
        protected override eUDOVersion UDOVersion => eUDOVersion.ProcessForce;

        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({Code})/Accounts")]
        public IQueryable<ResourcesAccountingAccounts> GetResourcesAccountingAccounts(
            [FromODataUri] string Code)
        {
            // Converts the whole parent to its model and returns its Accounts list as IQueryable,
            // so EnableQuery can apply query options and expansion up to ten levels.
            var udo = GetObjectInstance(Code);
            return Serializer.ToModel(udo)
                             .Accounts.AsQueryable();
        }

        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({Code})/Accounts({AccountsLineNum})")]
        public SingleResult<ResourcesAccountingAccounts> GetResourcesAccountingAccounts(
            [FromODataUri] string Code, [FromODataUri] int AccountsLineNum)
        {
            var udo = GetObjectInstance(Code);
            // Matches on the row's stored U_LineNum value, not on its index in the list.
            var t   = Serializer.ToModel(udo)
                                .Accounts.FirstOrDefault(item => AccountsLineNum == item.U_LineNum);
            if (t == null)
            {
                throw new NotFoundException("Accounts", "Accounts");
            }
            // Wrapping the one row in a one-element queryable lets EnableQuery still apply $select
            // and $expand to it.
            return SingleResult.Create(new[]
                                       {
                                           t
                                       }.AsQueryable());
        }

        [HttpPost]
        [ODataRoute("({Code})/Accounts")]
        public IHttpActionResult PostResourcesAccountingAccounts([FromODataUri] string Code,
                                                                 ResourcesAccountingAccounts model)
        {
            var udo = GetObjectInstance(Code);
            // Child rows are written with the serializer registered for
            // IResourcesAccountingAccounts rather than the controller's parent Serializer.
            var serializerHandler =
                GetService<ISerializerHandler>()
                    .Get(typeof(IResourcesAccountingAccounts)) as
                    ProcessForceUdoChildBeanSerializer<ResourcesAccountingAccounts,
                        IResourcesAccountingAccounts>;
            // Add appends an empty row, and moving the current line to the last index makes
            // FillNew write into that new row rather than into whichever row was current.
            udo.Accounts.Add();
            udo.Accounts.SetCurrentLine(udo.Accounts.Count - 1);
            serializerHandler.FillNew(udo.Accounts, model);
            // Nothing is persisted until the parent is saved as a whole.
            Update(udo);
            // ToModel is given the collection, whose current line is still the newly added row.
            return Ok(serializerHandler.ToModel(udo.Accounts));
        }

        [HttpPut]
        [ODataRoute("({Code})/Accounts({AccountsLineNum})")]
        public IHttpActionResult PutResourcesAccountingAccounts([FromODataUri] string Code,
                                                                [FromODataUri]
                                                                int AccountsLineNum,
                                                                ResourcesAccountingAccounts model)
        {
            var udo = GetObjectInstance(Code);
            var serializerHandler =
                GetService<ISerializerHandler>()
                    .Get(typeof(IResourcesAccountingAccounts)) as
                    ProcessForceUdoChildBeanSerializer<ResourcesAccountingAccounts,
                        IResourcesAccountingAccounts>;
            // An unknown line number stops the request before anything is written or saved.
            var child = udo.Accounts.FirstOrDefault(item => AccountsLineNum == item.U_LineNum);
            if (child == null)
            {
                throw new NotFoundException("Accounts not found",
                                            "Accounts not found");
            }
            // Writes the supplied model into the matched row, and then saves the parent so the
            // change persists.
            serializerHandler.Update(child, model);
            Update(udo);
            return Ok(serializerHandler.ToModel(child));
        }

        [HttpPatch]
        [ODataRoute("({Code})/Accounts({AccountsLineNum})")]
        public IHttpActionResult PatchResourcesAccountingAccounts(
            [FromODataUri] string Code, [FromODataUri] int AccountsLineNum,
            DeepDelta<ResourcesAccountingAccounts> model)
        {
            var udo = GetObjectInstance(Code);
            var serializerHandler =
                GetService<ISerializerHandler>()
                    .Get(typeof(IResourcesAccountingAccounts)) as
                    ProcessForceUdoChildBeanSerializer<ResourcesAccountingAccounts,
                        IResourcesAccountingAccounts>;
            var child = udo.Accounts.FirstOrDefault(item => AccountsLineNum == item.U_LineNum);
            if (child == null)
            {
                throw new NotFoundException("Accounts", "Accounts");
            }
            // Reads the row's current values into a model and overlays only the fields carried in
            // the delta. The merged model is then written back, so fields the request omits keep
            // their stored values.
            var data = serializerHandler.ToModel(child);
            model.Patch(data);
            serializerHandler.Update(child, data);
            Update(udo);
            return Ok(serializerHandler.ToModel(child));
        }

        [HttpDelete]
        [ODataRoute("({Code})/Accounts({AccountsLineNum})")]
        public IHttpActionResult DeleteResourcesAccountingAccounts([FromODataUri] string Code,
                                                                   [FromODataUri]
                                                                   int AccountsLineNum)
        {
            var udo = GetObjectInstance(Code);
            // Searches the master bean's child list for a row that is filled and has the matching
            // U_LineNum, because deletion works by position rather than by row object.
            var row = (udo.Accounts as IAdvancedUDOChildBean).IMasterBean.Childs.FirstOrDefault(
                childBean => ((childBean as IResourcesAccountingAccounts).U_LineNum ==
                              AccountsLineNum) &&
                             ((childBean as IAdvancedUDOChildBean).IsRowFilled()));
            if (row != null)
            {
                // CurrentPosition is that row's index, which DelRowAtPos needs.
                var delPos = (row as IAdvancedUDOChildBean).CurrentPosition;
                udo.Accounts.DelRowAtPos(delPos);
            }
            else
            {
                // An unmatched or unfilled line number ends the request with NotFoundException
                // before anything is saved.
                throw new NotFoundException("udo", "udo");
            }
            // Saving the parent commits the row removal, and the response carries no body.
            Update(udo);
            return Ok();
        }
    }
}
