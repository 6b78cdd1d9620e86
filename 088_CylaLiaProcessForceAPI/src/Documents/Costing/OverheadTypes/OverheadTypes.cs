/*
 * Maps the overhead type master-data record to typed properties and sets its metadata. Each
 * property reads and writes its column through FieldDictionary by name. The constructor fixes the
 * document type, UDO code and table name, and starts with empty child, child-name and
 * dynamic-field dictionaries.
 */
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Enumerators;
using System;

namespace CylaLia.ProcessForce.API.Documents.Costing.OverheadTypes
{
    internal class OverheadTypes : UDOBean, IOverheadTypes
    {
        public string Code { get => FieldDictionary["Code"].Value; set { FieldDictionary["Code"].Value = value; } }
        public string Name { get => FieldDictionary["Name"].Value; set { FieldDictionary["Name"].Value = value; } }
        public DateTime UpdateDate { get => FieldDictionary["UpdateDate"].Value; set { FieldDictionary["UpdateDate"].Value = value; } }
        /// <summary>
        /// The U_Type column is read and written as an OverheadType value, not a string.
        /// </summary>
        public OverheadType U_Type { get => FieldDictionary["U_Type"].Value; set { FieldDictionary["U_Type"].Value = value; } }

        public OverheadTypes()
        {
            DocumentType = UDOTypes.MasterData;
            UDOCode = "CT_PF_OverheadType";
            TableName = "CT_PF_OOHT";
            Childs = new System.Collections.Generic.Dictionary<string, ChildBeans>();
            ChildDictionary = new System.Collections.Generic.Dictionary<string, string>();
            List_DynamicFields = new System.Collections.Generic.Dictionary<string, string>();
            NewMechanism = true;
        }
    }
}
