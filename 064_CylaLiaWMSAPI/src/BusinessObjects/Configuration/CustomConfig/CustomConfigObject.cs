/*
 * Wraps one key/value entry of the "CT_WMS_OCCT" user-defined object, mapping Code, Name, U_Key
 * and U_Value onto FieldDictionary entries. Before an add, it gives the record a generated code.
 */
using CylaLia.Core2.Beans;
using System.Collections.Generic;

namespace CylaLia.WMS.API.BusinessObjects.Configuration.CustomConfig
{
    public class CustomConfigObject : UDOBean, ICustomConfigObject
    {
        public CustomConfigObject()
        {
            Childs = new Dictionary<string, ChildBeans>();
            ChildDictionary = new Dictionary<string, string>();
            UDOCode = "CT_WMS_OCCT";
            TableName = "CT_WMS_OCCT";
        }

        public string Code { get => FieldDictionary["Code"].Value; set => FieldDictionary["Code"].Value = value; }
        public string Name { get => FieldDictionary["Name"].Value; set => FieldDictionary["Name"].Value = value; }
        public string U_Key { get => FieldDictionary["U_Key"].Value; set => FieldDictionary["U_Key"].Value = value; }
        public string U_Value { get => FieldDictionary["U_Value"].Value; set => FieldDictionary["U_Value"].Value = value; }

        protected override bool BeforeAdd()
        {
            // The generated code becomes both Code and Name, and the base BeforeAdd result is
            // returned only after both are set.
            string strTemp = new UDOCodeGeneratorEx(this, false, "Code").NextCode();
            this.Code = strTemp;
            this.Name = strTemp;

            return base.BeforeAdd();
        }
    }
}
