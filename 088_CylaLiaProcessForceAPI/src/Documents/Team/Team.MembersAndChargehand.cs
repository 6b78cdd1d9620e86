/*
 * Holds the Team master-data document's header fields, its member lines and its chargehand
 * lookups. The U_ShfCode and U_Remarks setters raise their change events only when the value
 * differs and RaiseEvents is true. The constructor registers the table and UDO names, the
 * "teamMemMtx" child collection and the dynamic chargehand fields, and it hooks team-code changes
 * so that every member line is kept in step. BeforeAdd checks the required fields, then fills Code
 * and Name from the generator before the base add runs.
 */
using System;
using System.Collections.Generic;
using System.Xml.Schema;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Tools;

namespace CylaLia.ProcessForce.API.Documents.Team
{
    internal partial class Team : UDOBean, ITeam
    {
        /// <summary>
        /// These delegates back the custom event accessors below, and the matching setters invoke
        /// them.
        /// </summary>
        private EventHandler remarksChangedHandler;
        private EventHandler shfCodeChangedHandler;
        private string _code = string.Empty;
        private string _name = string.Empty;
        private string _canceled = string.Empty;
        private string _object = string.Empty;
        private string _transfered = string.Empty;
        private DateTime _createDate = DateTime.Today;
        private DateTime _createTime = DateTime.Now;
        private DateTime _updateDate = DateTime.Today;
        private DateTime _updateTime = DateTime.Now;
        private string _dataSource = string.Empty;

        private string _u_TeamCode = string.Empty; //Team Code

        public event EventHandler U_ShfCodeChanged
        {
            add { shfCodeChangedHandler += value; }
            remove { shfCodeChangedHandler -= value; }
        }
        private string _u_TeamName = string.Empty;

        private DateTime _u_TeamDate = DateTime.Today;

        private string _u_ShfCode = string.Empty;
        public string U_ShfCode
        {
            get { return _u_ShfCode; }
            set
            {
                // Assigning an equal string fires nothing, because string != compares by value.
                if (_u_ShfCode != value)
                {
                    _u_ShfCode = value;
                    if (shfCodeChangedHandler != null && RaiseEvents)
                        shfCodeChangedHandler(this, EventArgs.Empty);
                }
            }
        }
        public event EventHandler U_RemarksChanged
        {
            add { remarksChangedHandler += value; }
            remove { remarksChangedHandler -= value; }
        }
        private string _u_Remarks = string.Empty;
        public string U_Remarks
        {
            get { return _u_Remarks; }
            set
            {
                if (_u_Remarks != value)
                {
                    _u_Remarks = value;
                    if (remarksChangedHandler != null && RaiseEvents)
                        remarksChangedHandler(this, EventArgs.Empty);
                }
            }
        }

        public ITeamMembers Members
        {
            // The "as" cast yields null if the current child is not an ITeamMembers, while the
            // setter's direct cast throws for a value that is not a ChildBeans.
            get { return (Childs["teamMemMtx"].CurrentChild as ITeamMembers); }
            set { Childs["teamMemMtx"].CurrentChild = (ChildBeans)value; }
        }
       
        public string DS_ChargehandFirstName
        {
            get
            {
                // Each read calls GetEmployeeData with U_TeamChargehandId and returns its
                // "firstName" entry.
                return EmployeeTools.GetEmployeeData(Token, this.U_TeamChargehandId)["firstName"];

            }
        }
        public string DS_ChargehandLastName
        {
            get
            {
                // A chargehand id of zero or less means no chargehand, so an empty string is
                // returned without a lookup.
                if (this.U_TeamChargehandId <= 0)
                {
                    return "";
                }
                return EmployeeTools.GetEmployeeData(Token, this.U_TeamChargehandId)["lastName"];
            }
        }
        public string DS_ChargehandFullName
        {
            get
            {
                if (this.U_TeamChargehandId <= 0)
                {
                    return "";
                }
                // Both names are read through their properties, so one read makes two lookups; for
                // example, "Ann" and "Lee" give "Ann Lee".
                return $"{this.DS_ChargehandFirstName} {this.DS_ChargehandLastName}";
            }
        }

        public Team()
        {
            DocumentType = UDOTypes.MasterData;
            ChildDictionary = new Dictionary<string, string>();
            // Maps the child table CT_PF_TEM1 to the key "teamMemMtx" that Childs and Members use.
            ChildDictionary.Add("CT_PF_TEM1", "teamMemMtx");
            UDOCode = "CT_PF_Team";
            TableName = "CT_PF_OTEM";
            List_DynamicFields = new Dictionary<string, string>();
            // These map each DS_ property to its dynamic field name.
            List_DynamicFields.Add("DS_ChargehandFirstName", "ChhFrNmDS");
            List_DynamicFields.Add("DS_ChargehandLastName", "ChhLsNmDS");
            List_DynamicFields.Add("DS_ChargehandFullName", "ChhFlNmDS");
            Childs = new Dictionary<string, ChildBeans>();
            // The member collection receives this document as its parent, and Members reads it
            // through the "teamMemMtx" key.
            Childs.Add("teamMemMtx", new TeamMembers(true, this as IUDOBean));
            U_TeamCodeChanged += Team_U_TeamCodeChanged;
        }

        private void Team_U_TeamCodeChanged(object sender, EventArgs e)
        {
            // An empty team code is not pushed down, so the member lines keep their previous code.
            if (string.IsNullOrEmpty(U_TeamCode))
                return;
            for (int i = 0; i < Members.Count; i++)
            {
                // Each line is made current before it is written, so the loop leaves the last line
                // current.
                Members.SetCurrentLine(i);
                Members.U_TeamCode = U_TeamCode;
            }
        }

        protected override bool BeforeAdd()
        {
           
            // Both required fields are checked before a code is generated.
            if (string.IsNullOrEmpty(this.U_TeamCode))
                throw new CylaLia.ProcessForce.API.Core.UDOException("Please fill the U_TeamCode field.", "Team");
            
            if (this.U_TeamChargehandId <= 0)
                throw new CylaLia.ProcessForce.API.Core.UDOException("Please fill the U_TeamChargehandId field.", "Team");

            // The generated value becomes both Code and Name.
            string code = new UDOCodeGeneratorEx(this, true, "Code").NextCode();
            Code = code;
            Name = code;
            return base.BeforeAdd();
        }

    }
}
