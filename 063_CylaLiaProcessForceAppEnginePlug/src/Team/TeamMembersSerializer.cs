/*
 * Maps single team-member rows between the TeamMembers model and the ITeamMembers child bean.
 * ToModel reads team code, employee, remarks and line number. Update and FillNew write those
 * fields back: the team code is always assigned, while employee and remarks are skipped when
 * absent. FillNewExtended does the same but also writes the line number through the bean's name
 * indexer.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.ProcessForce.API.Documents.Team;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Team;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.Team{
    public class TeamMembersSerializer
        : ProcessForceUdoChildBeanSerializer<CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Team.TeamMembers, global::CylaLia.ProcessForce.API.Documents.Team.ITeamMembers>
    {
        public override CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Team.TeamMembers ToModel(CylaLia.ProcessForce.API.Documents.Team.ITeamMembers udoChild)
        {
            // There is no null-conditional here, unlike in the checklist serializer. A bean that
            // does not implement IAdvancedUDOChildBean therefore fails with NullReferenceException
            // before any field is mapped.
            var parent = (udoChild as global::CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).Parent;
    
            var model = new CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Team.TeamMembers();
            model.U_TeamCode = udoChild.U_TeamCode;
            model.U_EmpId = udoChild.U_EmpId;
            model.U_Remarks = udoChild.U_Remarks;
            model.U_LineNum = udoChild.U_LineNum;
            UDFsToModel(udoChild, model);
            
            return model;
        }
        
        public override CylaLia.ProcessForce.API.Documents.Team.ITeamMembers Update
            (CylaLia.ProcessForce.API.Documents.Team.ITeamMembers udoChild, CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Team.TeamMembers model)
        {
            var parent = (udoChild as global::CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).Parent;
    
            // This is assigned without a guard, so a model whose U_TeamCode is null passes null to
            // the bean instead of keeping the stored code.
            udoChild.U_TeamCode = model.U_TeamCode;
            if (model.U_EmpId.HasValue)
            {
                udoChild.U_EmpId = model.U_EmpId.Value;
            }
            if (model.U_Remarks != null)
            {
                udoChild.U_Remarks = model.U_Remarks;
            }
            UDFsToUdo(udoChild, model);
            return udoChild;
        }

        public override CylaLia.ProcessForce.API.Documents.Team.ITeamMembers FillNew
            (CylaLia.ProcessForce.API.Documents.Team.ITeamMembers udoChild, CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Team.TeamMembers model)
        {
            var parent = (udoChild as global::CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).Parent;
    
            udoChild.U_TeamCode = model.U_TeamCode;
            if (model.U_EmpId.HasValue)
            {
                udoChild.U_EmpId = model.U_EmpId.Value;
            }
            if (model.U_Remarks != null)
            {
                udoChild.U_Remarks = model.U_Remarks;
            }
            UDFsToUdo(udoChild, model);
            return udoChild;
        }

        /// <summary>
        /// This differs from FillNew only in its first step. It writes U_LineNum through the bean's
        /// string indexer; no typed setter in this file assigns U_LineNum, so the indexer is the
        /// only way the model's line number reaches the row.
        /// </summary>
        protected override CylaLia.ProcessForce.API.Documents.Team.ITeamMembers FillNewExtended
            (CylaLia.ProcessForce.API.Documents.Team.ITeamMembers udoChild, CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Team.TeamMembers model)
        {
            var parent = (udoChild as global::CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).Parent;
    
            // nameof yields the literal key "U_LineNum". Renaming the model property would
            // silently change the key the bean receives.
            udoChild[nameof(model.U_LineNum)] = model.U_LineNum;
            udoChild.U_TeamCode = model.U_TeamCode;
            if (model.U_EmpId.HasValue)
            {
                udoChild.U_EmpId = model.U_EmpId.Value;
            }
            if (model.U_Remarks != null)
            {
                udoChild.U_Remarks = model.U_Remarks;
            }
            UDFsToUdo(udoChild, model);
            return udoChild;
        }
    }
}
