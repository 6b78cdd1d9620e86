/*
 * Maps a master-data user-defined object for rework reason codes onto typed properties backed by
 * FieldDictionary entries. It adds a GroupName user data source. After the base fill of a form's
 * user data sources, it fills GroupName by looking up the name of the rework reason group that
 * matches U_ReasonGroup.
 */
using CylaLia.ProcessForce.API.Core;
using PostSharp.Patterns.Diagnostics;
using SAPbouiCOM;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Documents
{
    [Log]
    class ReworkReason : UDOBean, IReworkReason
    {
        public string U_ReasonGroup { get => FieldDictionary["U_ReasonGroup"].Value; set => FieldDictionary["U_ReasonGroup"].Value = value; }
        public string U_Remarks { get => FieldDictionary["U_Remarks"].Value; set => FieldDictionary["U_Remarks"].Value = value; }
        public string GroupName { get => FieldDictionary["GroupName"].Value; set => FieldDictionary["GroupName"].Value = value; }

        public ReworkReason() : base()
        {
            DocumentType = UDOTypes.MasterData;
            NewMechanism = true;
            ChildDictionary = new Dictionary<string, string>();
            UDOCode = "CT_PF_RWReasonCodes";
            TableName = "CT_PF_ORWRS";
            Childs = new Dictionary<string, ChildBeans>();
            ChildDictionary = new Dictionary<string, string>();
            // Without this declaration, the GroupName entry set in FillAllUserDataSource would
            // have no user data source on the form.
            CylaLia.ProcessForce.API.Core.Structures.UDSDeclaration a = new CylaLia.ProcessForce.API.Core.Structures.UDSDeclaration("GroupName", "GroupName", typeof(string));
            UDSDeclaration.Add(a);
        }

        public override void FillAllUserDataSource(Form frm)
        {
            base.FillAllUserDataSource(frm);
            // A null or empty group code clears GroupName rather than querying with an empty key.
            if (!string.IsNullOrEmpty(U_ReasonGroup))
            {
                var q = new CylaLia.Core.DI.Database.QueryManager();
                q.SimpleTableName = "@CT_PF_ORWRG";
                q.SetSimpleWhereFields("Code");
                q.SetSimpleResultFields("Name");
                // Selects Name from @CT_PF_ORWRG where Code equals U_ReasonGroup and takes the
                // first result field.
                using (var rs = q.ExecuteSimpleParameters(Token, U_ReasonGroup))
                {
                    GroupName = rs.Fields.Item(0).Value;
                }
            }
            else GroupName = string.Empty;
        }
    }


}
