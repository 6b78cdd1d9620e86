/*
 * Represents one key/value configuration record of the CT_WMS_OCCT user-defined object. Its Code,
 * Name, U_Key and U_Value columns are string properties read and written through FieldDictionary
 * by column name, and a generated code fills both Code and Name before the record is added.
 */
#region

using CylaLia.Core2;
using System;
using CylaLia.Core2.Beans;
using System.Collections.Generic;

#endregion

namespace CylaLia.Base.ObjectUDO.Configuration
{
    public class CustomConfigObject : UDOBean, ICustomConfigObject
    {
        public CustomConfigObject()
        {
            // The child collections start empty, so this object carries no child tables.
            Childs = new Dictionary<string, ChildBeans>();
            ChildDictionary = new Dictionary<string, string>();
            UDOCode = "CT_WMS_OCCT"; 
            TableName = "CT_WMS_OCCT";  
        }

        public String Code
        {
            get { return FieldDictionary["Code"].Value; }
            set { FieldDictionary["Code"].Value = value; }
        }

        public string Name
        {
            get { return FieldDictionary["Name"].Value; }
            set { FieldDictionary["Name"].Value = value; }
        }

        public String U_Key
        {
            get { return FieldDictionary["U_Key"].Value; }
            set { FieldDictionary["U_Key"].Value = value; }
        }

        public String U_Value
        {
            get { return FieldDictionary["U_Value"].Value; }
            set { FieldDictionary["U_Value"].Value = value; }
        }

		protected override bool BeforeAdd()
		{
			// Code and Name get the same generated value, and both are set before base.BeforeAdd
			// so the base step sees them.
			var code = new UDOCodeGeneratorEx(this, false, "Code").NextCode();
			Code = code;
			Name = code;
			return base.BeforeAdd();
		}
	}
}
