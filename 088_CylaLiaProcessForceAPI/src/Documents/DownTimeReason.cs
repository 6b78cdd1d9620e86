/*
 * Maps a master-data user-defined object for downtime reason codes onto typed properties, each
 * reading and writing an inherited FieldDictionary entry by field name. The constructor binds the
 * object to its UDO code and table, and registers GroupName as an extra user data source. When a
 * form's user data sources are filled, the base fill runs first, and then GroupName is resolved
 * from the reason group table.
 */
using CylaLia.ProcessForce.API.Core;
using PostSharp.Patterns.Diagnostics;
using SAPbouiCOM;
using System;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Documents
{
    [Log]
    class DownTimeReason : UDOBean, IDownTimeReason
    {
        public string U_ReasonGroup { get => FieldDictionary["U_ReasonGroup"].Value; set => FieldDictionary["U_ReasonGroup"].Value = value; }
        public string U_Remarks { get => FieldDictionary["U_Remarks"].Value; set => FieldDictionary["U_Remarks"].Value = value; }
        public string GroupName { get => FieldDictionary["GroupName"].Value; set => FieldDictionary["GroupName"].Value = value; }
        public String Name { get => FieldDictionary["Name"].Value; set => FieldDictionary["Name"].Value = value; }
        public String Code { get => FieldDictionary["Code"].Value; set => FieldDictionary["Code"].Value = value; }
        public DownTimeReason() : base()
        {
            DocumentType = UDOTypes.MasterData;
            NewMechanism = true;
            ChildDictionary = new Dictionary<string, string>();
            UDOCode = "CT_PF_DTReasonCodes";
            TableName = "CT_PF_ODTRS";
            Childs = new Dictionary<string, ChildBeans>();
            ChildDictionary = new Dictionary<string, string>();
            // GroupName is declared as a string user data source under the same name as its
            // FieldDictionary key, so the lookup below has a target on the form.
            CylaLia.ProcessForce.API.Core.Structures.UDSDeclaration a = new CylaLia.ProcessForce.API.Core.Structures.UDSDeclaration("GroupName", "GroupName", typeof(string));
            this.UDSDeclaration.Add(a);
        }

        public override void FillAllUserDataSource(Form frm)
        {
            base.FillAllUserDataSource(frm);
            // A null or empty group code skips the query and clears GroupName instead.
            if (!string.IsNullOrEmpty(U_ReasonGroup))
            {
                var q = new CylaLia.Core.DI.Database.QueryManager();
                q.SimpleTableName = "@CT_PF_ODTRG";
                q.SetSimpleWhereFields("Code");
                q.SetSimpleResultFields("Name");
                // Looks up Name in @CT_PF_ODTRG where Code equals U_ReasonGroup, using the
                // inherited Token. The first result field becomes GroupName, and the recordset is
                // disposed when the using block ends.
                using (var rs = q.ExecuteSimpleParameters(Token, U_ReasonGroup))
                {
                    GroupName = rs.Fields.Item(0).Value;
                }
            }
            else GroupName = string.Empty;
        }
    }


}
