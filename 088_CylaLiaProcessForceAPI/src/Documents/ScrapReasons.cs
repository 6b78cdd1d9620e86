/*
 * Binds a master-data user-defined object for scrap reason codes to its table and exposes the
 * reason group, remarks and group name through field dictionary entries. The constructor registers
 * a string user data source for the group name. When the form's data sources are filled, the group
 * name is looked up by the reason group's code, or cleared when no group is set.
 */
using System.Collections.Generic;
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Core.Structures;

namespace CylaLia.ProcessForce.API.Documents
{
    internal class ScrapReasons : UDOBean, IScrapReasons
    {
        public string U_ReasonGroup {
            get => FieldDictionary["U_ReasonGroup"].Value;
            set => FieldDictionary["U_ReasonGroup"].Value = value;
        }

        public string U_Remarks
        {
            get => FieldDictionary["U_Remarks"].Value;
            set => FieldDictionary["U_Remarks"].Value = value;
        }

        public string GroupName
        {
            get => FieldDictionary["GroupName"].Value;
            set => FieldDictionary["GroupName"].Value = value;
        }

        public ScrapReasons()
        {
            DocumentType = UDOTypes.MasterData;
            NewMechanism = true;

            ChildDictionary = new Dictionary<string, string>();
            UDOCode = "CT_PF_SCReasonCodes";
            TableName = "CT_PF_OSCRS";
            
            Childs = new Dictionary<string, ChildBeans>();
            ChildDictionary = new Dictionary<string, string>();

            // Declares GroupName as a form user data source so the looked-up group name has
            // somewhere to be shown.
            var udsGroupName = new UDSDeclaration("GroupName", "GroupName", typeof(string));
            UDSDeclaration.Add(udsGroupName);
        }

        public override void FillAllUserDataSource(SAPbouiCOM.Form frm)
        {
            // Runs the base fill first; the lookup below reads U_ReasonGroup only after it.
            base.FillAllUserDataSource(frm);

            // A null or empty group skips the query and clears the name, so a previous record's
            // group name does not stay on the form.
            if (string.IsNullOrEmpty(U_ReasonGroup))
            {
                GroupName = string.Empty;
                return;
            }
            
            //get group name
            var query = new QueryManager();
            query.SimpleTableName = "@CT_PF_OSCRG";
            query.SetSimpleWhereFields(new[] { "Code" });
            query.SetSimpleResultFields(new string[] { "Name"});

            using (var rs = query.ExecuteSimpleParameters(Token, new object[] { U_ReasonGroup }))
            {
                // Takes the first result column, which is Name, since that is the only result
                // field requested.
                GroupName = rs.Fields.Item(0).Value;
            }
        }
    }
}
