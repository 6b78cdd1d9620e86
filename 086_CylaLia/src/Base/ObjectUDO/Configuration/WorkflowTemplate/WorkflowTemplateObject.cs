/*
 * Represents a workflow template record of the CT_WMS_OWTT user-defined object. Its Code, Name,
 * U_TemplateName, U_Key and U_Value columns are string properties read and written through
 * FieldDictionary by column name. The class is internal, so code outside this assembly cannot name
 * it directly.
 */
#region

using CylaLia.Core2;
using System;
using CylaLia.Core2.Beans;
using System.Collections.Generic;

#endregion

namespace CylaLia.Base.ObjectUDO.Configuration.WorkflowTemplate
{
    internal class WorkflowTemplateObject : UDOBean, IWorkflowTemplateObject
    {
        public WorkflowTemplateObject()
        {
            Childs = new Dictionary<string, ChildBeans>();
            ChildDictionary = new Dictionary<string, string>();
            // UDOCode and TableName hold the same string, which WMSBaseInfo.CreateObject and
            // ImplementObject also match on.
            UDOCode = "CT_WMS_OWTT"; 
            TableName = "CT_WMS_OWTT";  
        }

        public String Code
        {
            get { return FieldDictionary["Code"].Value; }
            set { FieldDictionary["Code"].Value = value; }
        }

        public String Name
        {
            get { return FieldDictionary["Name"].Value; }
            set { FieldDictionary["Name"].Value = value; }
        }

        public String U_TemplateName
        {
            get { return FieldDictionary["U_TemplateName"].Value; }
            set { FieldDictionary["U_TemplateName"].Value = value; }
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
            // Unlike CustomConfigObject, the generator gets true as its second argument. The
            // result becomes both Code and Name before the base hook runs.
            var code = new UDOCodeGeneratorEx(this, true, "Code").NextCode();
            Code = code;
			Name = code;
            return base.BeforeAdd();
		}
	}
}
