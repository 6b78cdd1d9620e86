namespace CylaLia.ProcessForce.API.Documents.Team
{
    /// <summary>
    /// User defined table TeamMembers.
    /// </summary>
    internal class TeamMembers : CylaLia.ProcessForce.API.Core.ChildBeans, Documents.Team.ITeamMembers, CylaLia.ProcessForce.API.Core.IUDOChildBean, System.Collections.Generic.IEnumerable<Documents.Team.ITeamMembers>, System.Collections.IEnumerable
    {
        /// <summary>
        /// In every property setter below, assigning an equal value does nothing. Strings compare
        /// by content, so re-assigning the same text neither flags the row nor raises the event.
        /// NeedUpdate is set and the event is raised only while RaiseEvents is true. With it false,
        /// the value changes silently and the row is not marked for saving.
        /// </summary>
        private string _code = string.Empty;

        /// <summary>
        ///Code changed
        /// </summary>
        public event System.EventHandler CodeChanged;

        /// <summary>
        ///System number
        /// </summary>
        public string Code { get { return _code; } set { if (_code != value) { _code = value; if (RaiseEvents) { NeedUpdate = true; } if (this.CodeChanged != null && RaiseEvents) { this.CodeChanged(this, System.EventArgs.Empty); } } } }

        private int _lineId;

        /// <summary>
        ///LineId changed
        /// </summary>
        public event System.EventHandler LineIdChanged;

        /// <summary>
        /// 
        /// </summary>
        public int LineId { get { return _lineId; } set { if (_lineId != value) { _lineId = value; if (RaiseEvents) { NeedUpdate = true; } if (this.LineIdChanged != null && RaiseEvents) { this.LineIdChanged(this, System.EventArgs.Empty); } } } }

        private string _object = string.Empty;

        /// <summary>
        ///Object changed
        /// </summary>
        public event System.EventHandler ObjectChanged;

        /// <summary>
        /// 
        /// </summary>
        public string Object { get { return _object; } set { if (_object != value) { _object = value; if (RaiseEvents) { NeedUpdate = true; } if (this.ObjectChanged != null && RaiseEvents) { this.ObjectChanged(this, System.EventArgs.Empty); } } } }

        private int _logInst;

        /// <summary>
        ///LogInst changed
        /// </summary>
        public event System.EventHandler LogInstChanged;

        /// <summary>
        /// 
        /// </summary>
        public int LogInst { get { return _logInst; } set { if (_logInst != value) { _logInst = value; if (RaiseEvents) { NeedUpdate = true; } if (this.LogInstChanged != null && RaiseEvents) { this.LogInstChanged(this, System.EventArgs.Empty); } } } }

        private string _u_TeamCode = string.Empty;

        /// <summary>
        ///U_TeamCode changed
        /// </summary>
        public event System.EventHandler U_TeamCodeChanged;

        /// <summary>
        /// 
        /// </summary>
        public string U_TeamCode { get { return _u_TeamCode; } set { if (_u_TeamCode != value) { _u_TeamCode = value; if (RaiseEvents) { NeedUpdate = true; } if (this.U_TeamCodeChanged != null && RaiseEvents) { this.U_TeamCodeChanged(this, System.EventArgs.Empty); } } } }

        /// <summary>
        /// Any value of zero or below counts as no employee, both here and in the name properties.
        /// </summary>
        private int _u_EmpId;

        /// <summary>
        ///U_EmpId changed
        /// </summary>
        public event System.EventHandler U_EmpIdChanged;

        /// <summary>
        /// 
        /// </summary>
        public int U_EmpId { get { return _u_EmpId; } set { if (_u_EmpId != value) { _u_EmpId = value; if (RaiseEvents) { NeedUpdate = true; } if (this.U_EmpIdChanged != null && RaiseEvents) { this.U_EmpIdChanged(this, System.EventArgs.Empty); } } } }

        private string _u_Remarks = string.Empty;

        /// <summary>
        ///U_Remarks changed
        /// </summary>
        public event System.EventHandler U_RemarksChanged;

        /// <summary>
        /// 
        /// </summary>
        public string U_Remarks { get { return _u_Remarks; } set { if (_u_Remarks != value) { _u_Remarks = value; if (RaiseEvents) { NeedUpdate = true; } if (this.U_RemarksChanged != null && RaiseEvents) { this.U_RemarksChanged(this, System.EventArgs.Empty); } } } }

        /// <summary>
        /// Creates a new instance of TeamMembers
        /// </summary>
        public TeamMembers(CylaLia.ProcessForce.API.Core.ChildBeans child)
            : base(child)
        {
        }

        /// <summary>
        /// Creates a new instance of TeamMembers
        /// </summary>
        /// <param name="master">if set to true this is a master bean</param>
        public TeamMembers(bool master)
            : base(master)
        {
        }

        /// <summary>
        /// Creates a new instance of TeamMembers
        /// </summary>
        /// <param name="master">if set to true this is a master bean</param>
        /// <param name="masterbean">master bean for this object</param>
        public TeamMembers(bool master, CylaLia.ProcessForce.API.Core.IUDOBean masterbean)
            : base(master, masterbean)
        {
        }

        /// <summary>
        /// Checks if current row is filled with data
        /// </summary>
        /// <returns>True if yes, False if no</returns>
        public override bool IsRowFilled()
        {
            // An employee id of zero, the default, or below leaves the row unfilled, even when
            // team code or remarks are set.
            if (U_EmpId > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Gets an enumerator for  TeamMembersCollection
        /// </summary>
        /// <returns>IEnumerator</returns>
        public new System.Collections.Generic.IEnumerator<Documents.Team.ITeamMembers> GetEnumerator()
        {
            // Hides the base enumerator so that enumerating this child yields ITeamMembers items.
            return new CylaLia.ProcessForce.API.Core.ChildBeansEnum<Documents.Team.ITeamMembers>(this);
        }
        /// <summary>
        /// The non-generic enumerator forwards to the generic one, so both walk the rows the same
        /// way.
        /// </summary>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>
        /// Initialise child
        /// </summary>
        public override void InitChild()
        {
            // Keys are the names of the DS_ properties of this class, added before base.InitChild
            // runs.
            List_DynamicFields.Add("DS_RowNum", "RowNumDS");
            List_DynamicFields.Add("DS_MemberFirstName", "MemFrNmDS");
            List_DynamicFields.Add("DS_MemberLastName", "MemLsNmDS");
            base.InitChild();
        }

        /// <summary>
        /// Row number, counted from 1
        /// </summary>
        public string DS_RowNum
        {
            get
            {
                // CurrentPos counts from zero, so the first row shows "1" and the position 4 row
                // shows "5".
                int result = CurrentPos + 1;
                return result.ToString();
            }
        }
        /// <summary>
        /// First name of the team member
        /// </summary>
        public string DS_MemberFirstName
        {
            get
            {
                // An unset employee yields an empty name without calling GetEmployeeData.
                if (U_EmpId <= 0)
                    return "";
                // Every read calls GetEmployeeData again, and the first and last name each make
                // their own call.
                return Tools.EmployeeTools.GetEmployeeData(Token, (int)U_EmpId)["firstName"];
            }
        }

        /// <summary>
        /// Last name of the team member
        /// </summary>
        public string DS_MemberLastName
        {
            get
            {
                // Same guard as for the first name, so an unset employee gives an empty last name.
                if (U_EmpId <= 0)
                    return "";
                return Tools.EmployeeTools.GetEmployeeData(Token, (int)U_EmpId)["lastName"];
            }
        }
    }
}
