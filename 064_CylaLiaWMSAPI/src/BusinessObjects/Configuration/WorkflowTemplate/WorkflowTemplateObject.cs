/*
 * Wraps one record of a user-defined object as a bean whose typed properties read and write the
 * inherited FieldDictionary entry with the same name. The constructor starts it with empty child
 * maps and gives UDOCode and TableName one shared identifier. When the record is added, BeforeAdd
 * generates a code, stores it in both Code and Name, then returns the base hook's result.
 */
using CylaLia.Core2.Beans;

namespace CylaLia.WMS.API.BusinessObjects.Configuration.WorkflowTemplate
{
    public class WorkflowTemplateObject : UDOBean, IWorkflowTemplateObject
    {
        public WorkflowTemplateObject()
        {
            // Both child maps start empty, and this class adds no child entries to them.
            Childs = new System.Collections.Generic.Dictionary<string, CylaLia.Core2.Beans.ChildBeans> { };
            ChildDictionary = new System.Collections.Generic.Dictionary<string, string>();

            UDOCode = "CT_WMS_OWTT";
            TableName = "CT_WMS_OWTT";
        }

        public string Code
        {
            get
            {
                return FieldDictionary["Code"].Value;
            }
            set
            {
                FieldDictionary["Code"].Value = value;
            }
        }

        public string Name
        {
            get
            {
                return FieldDictionary["Name"].Value;
            }
            set
            {
                FieldDictionary["Name"].Value = value;
            }
        }

        public string U_TemplateName
        {
            get
            {
                return FieldDictionary["U_TemplateName"].Value;
            }
            set
            {
                FieldDictionary["U_TemplateName"].Value = value;
            }
        }

        public string U_Key
        {
            get
            {
                return FieldDictionary["U_Key"].Value;
            }
            set
            {
                FieldDictionary["U_Key"].Value = value;
            }
        }

        public string U_Value
        {
            get
            {
                return FieldDictionary["U_Value"].Value;
            }
            set
            {
                FieldDictionary["U_Value"].Value = value;
            }
        }

        protected override bool BeforeAdd()
        {
            // The generator gets this bean and true, whereas DispatchControl passes false and is
            // otherwise the same.
            string nextCode = new UDOCodeGeneratorEx(this, true).NextCode();
            Code = nextCode;
            Name = nextCode;

            // Code and Name are filled before the base hook runs, and its result is passed on
            // unchanged.
            return base.BeforeAdd();
        }
    }
}
