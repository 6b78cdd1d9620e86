/*
 * Wraps an SAPbobsCOM.TeamMembers COM object behind the TeamMembers interface and forwards each
 * property and method to the held object. Enum values pass through Wrapper.ConvertEnum in both
 * directions. The UserFields child is wrapped on first access and registered in the inherited
 * disposables list. SetCurrentLine and Add call the COM object first, then pass it to the
 * inherited Execute with the method name. DisposeImp releases the COM object and sets the
 * reference to null, so members that read teammembers fail after disposal.
 */
using System;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Common;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.TeamMembers))]
    internal class TeamMembersSap : BaseCOMBridge, TeamMembers, IDisposable, IBaseSap
    {
        /// <summary>
        /// Every forwarding member reads this field, and SetOriginalSapObject or disposal replaces
        /// it.
        /// </summary>
        SAPbobsCOM.TeamMembers teammembers;
        public SAPbobsCOM.TeamMembers OriginalSapObject
        {
            get
            {
                return this.teammembers;
            }
            private set
            {
                this.teammembers = value;
            }
        }
        public TeamMembersSap(SAPbobsCOM.TeamMembers __teammembers)
        {
            this.teammembers = ((SAPbobsCOM.TeamMembers)(__teammembers));
        }
        /// <summary>
        /// Token is only stored and returned here, and no member shown reads it.
        /// </summary>
        string token;
        public string Token
        {
            get
            {
                return this.token;
            }
            set
            {
                this.token = value;
            }
        }
        CylaLia.BaseLayer.DI.UserFields userfields;
        public CylaLia.BaseLayer.DI.UserFields UserFields
        {
            get
            {
                if ((this.userfields == null))
                {
                    // The wrapper is built once and cached, so repeated reads return the same
                    // instance.
                    this.userfields = ((CylaLia.BaseLayer.DI.UserFields)(CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.UserFields>(this.teammembers.UserFields, this)));
                    // The descriptor's lambda reads teammembers.UserFields again on each call, so
                    // it reflects whichever COM object the field holds at that moment.
                    this.disposables.Add(new CylaLia.SAP.BaseCom.DisposeDecriptor()
                    {
                        BaseObject = this.userfields,
                        GetOriginSAPValueMethod = () =>
                        {
                            return this.teammembers.UserFields;
                        },
                        NameProperty = "UserFields",
                    });
                }
                return this.userfields;
            }
        }
        public int Count
        {
            get
            {
                return this.teammembers.Count;
            }
        }
        public int TeamID
        {
            get
            {
                return this.teammembers.TeamID;
            }
        }
        public int EmployeeID
        {
            get
            {
                return this.teammembers.EmployeeID;
            }
            set
            {
                this.teammembers.EmployeeID = value;
            }
        }
        public CylaLia.BaseLayer.DI.BoRoleInTeam RoleInTeam
        {
            get
            {
                return ((CylaLia.BaseLayer.DI.BoRoleInTeam)(CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoRoleInTeam>(this.teammembers.RoleInTeam)));
            }
            set
            {
                this.teammembers.RoleInTeam = CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoRoleInTeam>(value);
            }
        }
        public void SetCurrentLine(int LineNum)
        {
            this.teammembers.SetCurrentLine(LineNum);
            this.Execute(this.OriginalSapObject, "SetCurrentLine");
        }
        public void Add()
        {
            this.teammembers.Add();
            this.Execute(this.OriginalSapObject, "Add");
        }
        public override void DisposeImp()
        {
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(this.OriginalSapObject);
            this.OriginalSapObject = null;
        }
        public override object GetOriginalSapObject()
        {
            return this.teammembers;
        }
        public override void SetOriginalSapObject(object newObject)
        {
            this.teammembers = ((SAPbobsCOM.TeamMembers)(newObject));
        }
    }
}
