/*
 * Exposes the member rows of a Team record as the OData sub-collection Team(Code)/Members, with
 * list, single read, add, full replace, partial patch and delete actions. Each action loads the
 * parent team by Code and identifies a row by its U_LineNum field. Every change is made on the
 * parent object and followed by Update on that parent. Rows are converted and written through a
 * ProcessForceUdoChildBeanSerializer obtained from ISerializerHandler, while reads use the parent
 * serializer's model.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.OData.Delta;
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using System.Web.Http;
using Microsoft.AspNet.OData;
using Microsoft.AspNet.OData.Builder;
using Microsoft.AspNet.OData.Routing;
using System.Linq;
using System.Collections.Generic;
using CylaLia.ProcessForce.API.Documents.Team;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Team;
using CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.OData
{
    /// <summary>
    /// Prefix for every route in this class, e.g. Team('A')/Members(2).
    /// </summary>
    [ODataRoutePrefix("Team")]

    public class TeamController : ProcessForceODataController<CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Team.Team, ITeam, string>
    {
        protected override string TableName { get { return "@CT_PF_OTEM"; } }
        protected override string KeyName { get { return "Code"; } }
        protected override string ObjectType { get { return "Team"; } }
        /// <summary>
        /// The version here is the enum's default value, not a named member.
        /// </summary>
        protected override eUDOVersion UDOVersion { get { return default(eUDOVersion); } }
        #region TeamMembers

        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({Code})/Members")]
        public IQueryable<TeamMembers> GetTeamMembers([FromODataUri] string Code)
        {
            // The full team is converted to its model, and its Members list is exposed to
            // EnableQuery for in-memory filtering and expansion.
            var instance = this.GetObjectInstance(Code);
            var udoBean = Serializer.ToModel(instance);
            return udoBean.Members.AsQueryable();
        }

        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({Code})/Members({MembersLineNum})")]
        public SingleResult<TeamMembers> GetTeamMembers([FromODataUri] string Code, [FromODataUri] int MembersLineNum)
        {
            ITeam instance = this.GetObjectInstance(Code);
            var udoBean = Serializer.ToModel(instance);
            // If no line number matches, NotFoundException is thrown instead of an empty result
            // being returned.
            var item = udoBean.Members.FirstOrDefault(i => MembersLineNum.Equals(i.U_LineNum));
            if (item == null)
            {
                throw new NotFoundException("Members", "Members");
            }
            // A single-element list lets EnableQuery apply $select and $expand to this one member.
            return SingleResult.Create(new List<TeamMembers>() { item }.AsQueryable());
        }

        [HttpPost]
        [ODataRoute("({Code})/Members")]
        public IHttpActionResult PostTeamMembers([FromODataUri] string Code, TeamMembers model)
        {
            ITeam instance = this.GetObjectInstance(Code);

            // The cast yields null unless the handler registers exactly this serializer type for
            // ITeamMembers.
            ProcessForceUdoChildBeanSerializer<TeamMembers, ITeamMembers> childSerializer = GetService<ISerializerHandler>().Get(typeof(ITeamMembers)) as ProcessForceUdoChildBeanSerializer<TeamMembers, ITeamMembers>;
            instance.Members.Add();
            // Moves to the row that Add just appended; FillNew receives the collection rather than
            // a row, so it relies on the current line to know where to write.
            instance.Members.SetCurrentLine(instance.Members.Count - 1);
            childSerializer.FillNew(instance.Members, model);

            this.Update(instance); 
            // The response is read from the collection while it is still positioned on the new
            // member.
            return this.Ok(childSerializer.ToModel(instance.Members));
        }

        [HttpPut]
        [ODataRoute("({Code})/Members({MembersLineNum})")]
        public IHttpActionResult PutTeamMembers([FromODataUri] string Code, [FromODataUri] int MembersLineNum, TeamMembers model)
        {
            ITeam instance = this.GetObjectInstance(Code);

            ProcessForceUdoChildBeanSerializer<TeamMembers, ITeamMembers> childSerializer = GetService<ISerializerHandler>().Get(typeof(ITeamMembers)) as ProcessForceUdoChildBeanSerializer<TeamMembers, ITeamMembers>;
            
            // The lookup uses the API collection, so the bean found here is the one the serializer
            // overwrites.
            var childInstance = instance.Members.FirstOrDefault(item => MembersLineNum == item.U_LineNum);
            if (childInstance == null)
            {
                throw new NotFoundException("Members not found", "Members not found");
            }

            // PUT semantics: every field of the row is taken from the request model.
            childSerializer.Update(childInstance, model);
            this.Update(instance); 
            return this.Ok(childSerializer.ToModel(childInstance));
        }

        [HttpPatch]
        [ODataRoute("({Code})/Members({MembersLineNum})")]
        public IHttpActionResult PatchTeamMembers([FromODataUri] string Code, [FromODataUri] int MembersLineNum, DeepDelta<TeamMembers> model)
        {
            ITeam instance = this.GetObjectInstance(Code);

            ProcessForceUdoChildBeanSerializer<TeamMembers, ITeamMembers> childSerializer = GetService<ISerializerHandler>().Get(typeof(ITeamMembers)) as ProcessForceUdoChildBeanSerializer<TeamMembers, ITeamMembers>;
            var childInstance = instance.Members.FirstOrDefault(item => MembersLineNum == item.U_LineNum);
            if (childInstance == null)
            {
                throw new NotFoundException("Members", "Members");
            }

            // The existing row is read into a model and only the changed properties of the delta
            // are applied to it; a request sending one field leaves the others as they were.
            var udoBean = childSerializer.ToModel(childInstance);
            model.Patch(udoBean);
            childSerializer.Update(childInstance, udoBean);
            this.Update(instance); 
            return this.Ok(childSerializer.ToModel(childInstance));
        }

        [HttpDelete]
        [ODataRoute("({Code})/Members({MembersLineNum})")]
        public IHttpActionResult DeleteTeamMembers([FromODataUri] string Code, [FromODataUri] int MembersLineNum)
        {
            ITeam instance = this.GetObjectInstance(Code);

            // Searches the master bean's children for a filled row with this line number, so blank
            // rows are skipped.
            var item = (instance.Members as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IMasterBean.Childs
                .FirstOrDefault(childBean => (childBean as ITeamMembers).U_LineNum == MembersLineNum
                    && (childBean as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IsRowFilled()
                );

            if (item != null)
            {
                // DelRowAtPos removes by position, so the bean's CurrentPosition is used rather
                // than the line number.
                int currentPosition = (item as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).CurrentPosition;
                instance.Members.DelRowAtPos(currentPosition);
            }
            else
            {
                throw new NotFoundException("udo", "udo");
            }
            // Update runs only after a row has been removed; the not-found branch throws first.
            this.Update(instance); 
            return this.Ok();
        }

        #endregion
    }
}
