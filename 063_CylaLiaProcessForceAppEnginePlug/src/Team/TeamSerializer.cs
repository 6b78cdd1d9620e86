/*
 * Maps a whole team document, the header plus its member lines, between the Team model and the
 * ITeam bean. ToModel copies the header fields and turns each filled member row into a TeamMembers
 * model. Update patches the header, deletes the bean rows the model no longer lists, and then
 * matches model members to rows by U_LineNum, where 0 means a new row. FillNew and FillNewExtended
 * fill a new document: they optionally clear existing member rows first, then append one row per
 * model member. The extended form also writes system keys and line numbers through the name
 * indexer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CylaLia.ProcessForce.API.Documents.Team;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Team;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.Team{
    public class TeamSerializer
        : ProcessForceUdoBeanSerializer<CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Team.Team, global::CylaLia.ProcessForce.API.Documents.Team.ITeam>
    {
        public override CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Team.Team ToModel(CylaLia.ProcessForce.API.Documents.Team.ITeam udo)
        {
            var model = new CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Team.Team();
            model.Code = udo.Code;
            model.Name = udo.Name;
            model.DocEntry = udo.DocEntry;
            model.Object = udo.Object;
            model.LogInst = udo.LogInst;
            model.UserSign = udo.UserSign;
            model.U_TeamCode = udo.U_TeamCode;
            model.U_TeamName = udo.U_TeamName;
            model.U_TeamChargehandId = udo.U_TeamChargehandId;
            model.U_TeamDate = udo.U_TeamDate;
            model.U_ShfCode = udo.U_ShfCode;
            model.U_Remarks = udo.U_Remarks;
            UDFsToModel(udo, model);
            // Members is always a non-null list, and it is empty when no row is filled.
            model.Members = new List<CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Team.TeamMembers>();
            // Rows for which IsRowFilled is false are dropped, so a blank trailing row held by the
            // bean never shows up as a member. ToList is needed because ForEach exists only on
            // List.
            udo.Members
                .Where(udoMembers => (udoMembers as global::CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IsRowFilled())
                .ToList()
                .ForEach(udoMembers =>
            {
                var m = new CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Team.TeamMembers();
                model.Members.Add(m);
                m.U_TeamCode = udoMembers.U_TeamCode;
                m.U_EmpId = udoMembers.U_EmpId;
                m.U_Remarks = udoMembers.U_Remarks;
                m.U_LineNum = udoMembers.U_LineNum;
                UDFsToModel(udoMembers, m);
            });
            return model;
        }
        
        public override CylaLia.ProcessForce.API.Documents.Team.ITeam Update(CylaLia.ProcessForce.API.Documents.Team.ITeam udo,
            CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Team.Team model)
        {
            if (model.U_TeamCode != null)
            {
                udo.U_TeamCode = model.U_TeamCode;
            }
            if (model.U_TeamName != null)
            {
                udo.U_TeamName = model.U_TeamName;
            }
            if (model.U_TeamChargehandId.HasValue)
            {
                udo.U_TeamChargehandId = model.U_TeamChargehandId.Value;
            }
            if (model.U_TeamDate.HasValue)
            {
                udo.U_TeamDate = model.U_TeamDate.Value;
            }
            if (model.U_ShfCode != null)
            {
                udo.U_ShfCode = model.U_ShfCode;
            }
            if (model.U_Remarks != null)
            {
                udo.U_Remarks = model.U_Remarks;
            }
            UDFsToUdo(udo, model);
            
            // A missing list is treated as empty. Together with the deletion below, this means
            // Members = null removes every existing member row, not "leave members alone".
            if (model.Members == null)
            {
                model.Members = new List<CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Team.TeamMembers>();
            }
            
            // Childs exposes all member rows. Rows are matched by U_LineNum here, while
            // udo.Members itself addresses only the current line.
            var membersMasterBean = (udo.Members as global::CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IMasterBean.Childs;
            
            // A row is removed when its U_LineNum is absent from the model or when it is unfilled.
            // OrderByDescending collects every position before the first deletion and deletes the
            // highest first. For example, with positions 1 and 3, deleting 3 and then 1 removes
            // the right rows; deleting 1 first would shift the old row 3 to position 2.
            foreach (var i in membersMasterBean.Where(childBean => 
                !model.Members.Any(members => childBean.U_LineNum == members.U_LineNum) || !(childBean as global::CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IsRowFilled())
                .Select(i => (i as global::CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i))
            {
                udo.Members.DelRowAtPos(i);
            }

            model.Members.ForEach(members =>
            {
                CylaLia.ProcessForce.API.Documents.Team.ITeamMembers childBeanProperty = null;
                // A line number of 0 marks a member to be added. For example, a model with members
                // [LineNum 2, LineNum 0] updates row 2 in place and writes the second member onto
                // a new or empty last row.
                if (members.U_LineNum == 0)
                {
                    // The code moves to the last row and reuses it if it is still empty; otherwise
                    // it appends a row and moves onto it. This way an empty placeholder is filled
                    // instead of being left blank behind a new row.
                    udo.Members.SetCurrentLine(udo.Members.Count - 1);
                    if ((udo.Members as global::CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IsRowFilled())
                    {
                        udo.Members.Add();
                        udo.Members.SetCurrentLine(udo.Members.Count - 1);
                    }

                    // udo.Members serves as the target because the bean exposes the current line's
                    // fields through it, as just positioned.
                    childBeanProperty = udo.Members;
                }
                else
                {
                    // Any nonzero number is looked up among the existing rows. Positions are not
                    // used, because the deletions above have shifted them.
                    childBeanProperty = membersMasterBean
                        .FirstOrDefault(childBean => childBean.U_LineNum == members.U_LineNum) as
                        CylaLia.ProcessForce.API.Documents.Team.ITeamMembers ;
                    // This throws NotFoundException naming U_LineNum and the number. The header
                    // changes, the deletions and the members earlier in the list have already been
                    // applied by then.
                    if (childBeanProperty == null)
                    {
                        throw new global::CylaLia.AppEngine.Base.Infrastructure.Exceptions
                            .NotFoundException(nameof(CylaLia.ProcessForce.API.Documents.Team.ITeamMembers.U_LineNum),
                                $"{members.U_LineNum}");
                    }
                }
                // The team code is copied even when null, while employee and remarks are written
                // only when present.
                childBeanProperty.U_TeamCode = members.U_TeamCode;
                if (members.U_EmpId.HasValue)
                {
                    childBeanProperty.U_EmpId = members.U_EmpId.Value;
                }
                if (members.U_Remarks != null)
                {
                    childBeanProperty.U_Remarks = members.U_Remarks;
                }
                UDFsToUdo(childBeanProperty, members);
            });
            
            return udo;
        }

        public override CylaLia.ProcessForce.API.Documents.Team.ITeam FillNew(CylaLia.ProcessForce.API.Documents.Team.ITeam udo,
            CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Team.Team model)
        {
            
            // This is assigned without a guard, unlike in Update, so a null team code reaches the
            // new bean as null.
            udo.U_TeamCode = model.U_TeamCode;
            if (model.U_TeamName != null)
            {
                udo.U_TeamName = model.U_TeamName;
            }
            if (model.U_TeamChargehandId.HasValue)
            {
                udo.U_TeamChargehandId = model.U_TeamChargehandId.Value;
            }
            if (model.U_TeamDate.HasValue)
            {
                udo.U_TeamDate = model.U_TeamDate.Value;
            }
            if (model.U_ShfCode != null)
            {
                udo.U_ShfCode = model.U_ShfCode;
            }
            if (model.U_Remarks != null)
            {
                udo.U_Remarks = model.U_Remarks;
            }
            UDFsToUdo(udo, model);
            if (model.Members == null)
            {
                model.Members = new List<CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Team.TeamMembers>();
            }
            var membersMasterBean = (udo.Members as global::CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IMasterBean.Childs;
            // A missing WithDefauls counts as false: false clears all existing lines first, true
            // keeps them and appends after.
            if (!model.WithDefauls.GetValueOrDefault())
            {
                // Every existing member row is removed, highest position first so that the pending
                // positions stay valid.
                foreach (var i in membersMasterBean.Select(i => (i as global::CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i))
                {
                    udo.Members.DelRowAtPos(i);
                }
            }
            // Each member goes onto the last row if it is empty, otherwise onto a newly appended
            // row. The model's U_LineNum is not written here.
            model.Members.ForEach(members =>
            {
                udo.Members.SetCurrentLine(udo.Members.Count - 1);
                if ((udo.Members as global::CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IsRowFilled())
                {
                    udo.Members.Add();
                    udo.Members.SetCurrentLine(udo.Members.Count - 1);
                }
                // These writes go through udo.Members, so they land on the line selected just
                // above.
                udo.Members.U_TeamCode = members.U_TeamCode;
                if (members.U_EmpId.HasValue)
                {
                    udo.Members.U_EmpId = members.U_EmpId.Value;
                }
                if (members.U_Remarks != null)
                {
                    udo.Members.U_Remarks = members.U_Remarks;
                }
                UDFsToUdo(udo.Members, members);
            });
            
            return udo;
        }

        /// <summary>
        /// This repeats FillNew but first writes Code, Name, DocEntry, Object, LogInst and UserSign
        /// through the bean's string indexer. The keys come from nameof and so equal the model
        /// property names.
        /// </summary>
        protected override CylaLia.ProcessForce.API.Documents.Team.ITeam FillNewExtended(CylaLia.ProcessForce.API.Documents.Team.ITeam udo, CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Team.Team model)
        {
            udo[nameof(model.Code)] = model.Code;
            udo[nameof(model.Name)] = model.Name;
            udo[nameof(model.DocEntry)] = model.DocEntry;
            udo[nameof(model.Object)] = model.Object;
            udo[nameof(model.LogInst)] = model.LogInst;
            udo[nameof(model.UserSign)] = model.UserSign;
                    
            udo.U_TeamCode = model.U_TeamCode;
            if (model.U_TeamName != null)
            {
                udo.U_TeamName = model.U_TeamName;
            }
            if (model.U_TeamChargehandId.HasValue)
            {
                udo.U_TeamChargehandId = model.U_TeamChargehandId.Value;
            }
            if (model.U_TeamDate.HasValue)
            {
                udo.U_TeamDate = model.U_TeamDate.Value;
            }
            if (model.U_ShfCode != null)
            {
                udo.U_ShfCode = model.U_ShfCode;
            }
            if (model.U_Remarks != null)
            {
                udo.U_Remarks = model.U_Remarks;
            }
            UDFsToUdo(udo, model);
            if (model.Members == null)
            {
                model.Members = new List<CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Team.TeamMembers>();
            }
            var membersMasterBean = (udo.Members as global::CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IMasterBean.Childs;
            // As in FillNew, a missing WithDefauls means false, which clears all existing member
            // rows before the model's rows are appended.
            if (!model.WithDefauls.GetValueOrDefault())
            {
                foreach (var i in membersMasterBean.Select(i => (i as global::CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i))
                {
                    udo.Members.DelRowAtPos(i);
                }
            }
            model.Members.ForEach(members =>
            {
                udo.Members.SetCurrentLine(udo.Members.Count - 1);
                if ((udo.Members as global::CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IsRowFilled())
                {
                    udo.Members.Add();
                    udo.Members.SetCurrentLine(udo.Members.Count - 1);
                }
                // The model's line number is carried into each new row through the indexer. This
                // is the one step FillNew lacks for members.
                udo.Members[nameof(members.U_LineNum)] = members.U_LineNum;
                udo.Members.U_TeamCode = members.U_TeamCode;
                if (members.U_EmpId.HasValue)
                {
                    udo.Members.U_EmpId = members.U_EmpId.Value;
                }
                if (members.U_Remarks != null)
                {
                    udo.Members.U_Remarks = members.U_Remarks;
                }
                UDFsToUdo(udo.Members, members);
            });
            
            return udo;
        }
    }
}
