/*
 * Maps one record of a user-defined object to typed properties, each reading and writing the
 * inherited FieldDictionary entry of the same name. The constructor gives it empty child maps and
 * one identifier shared by UDOCode and TableName. DocEntry, Canceled and Transfered have only
 * getters, and every other property can also be set. Before an add, BeforeAdd puts one generated
 * code into both Code and Name and then returns the base hook's result.
 */
using System;
using System.Collections.Generic;
using CylaLia.Core2.Beans;
using CylaLia.Core2.DI.Attributes;

namespace CylaLia.WMS.API.BusinessObjects.DispatchControl
{
    public class DispatchControl : UDOBean, IDispatchControl
    {
        public DispatchControl()
        {
            // No child bean entries or child name mappings are set up, and nothing in this class
            // adds any.
            Childs = new Dictionary<string, ChildBeans> { };
            ChildDictionary = new Dictionary<string, string>();

            // UDOCode and TableName take the same value, as in the workflow template bean.
            UDOCode = "CT_WMS_OVDA";
            TableName = "CT_WMS_OVDA";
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
        public int DocEntry
        {
            get
            {
                // The same Value member is returned here as int, elsewhere as string, double or
                // DateTime. Each entry's stored value must therefore convert to the property's
                // declared type for its getter to succeed.
                return FieldDictionary["DocEntry"].Value;
            }
        }
        
        /// <summary>
        /// Canceled and Transfered have no setters, so they can be read through this bean but not
        /// changed by it.
        /// </summary>
        public string Canceled
        {
            get
            {
                return FieldDictionary["Canceled"].Value;
            }
        }
        public string Transfered
        {
            get
            {
                return FieldDictionary["Transfered"].Value;
            }
        }
        public string Object
        {
            get
            {
                return FieldDictionary["Object"].Value;
            }
            set
            {
                FieldDictionary["Object"].Value = value;
            }
        }
        /// <summary>
        /// LogInst and UserSign are int-typed, so their entries must convert to int in both
        /// directions, as DocEntry's must when read.
        /// </summary>
        public int LogInst
        {
            get
            {
                return FieldDictionary["LogInst"].Value;
            }
            set
            {
                FieldDictionary["LogInst"].Value = value;
            }
        }
        public int UserSign
        {
            get
            {
                return FieldDictionary["UserSign"].Value;
            }
            set
            {
                FieldDictionary["UserSign"].Value = value;
            }
        }
        public DateTime CreateDate
        {
            get
            {
                return FieldDictionary["CreateDate"].Value;
            }
            set
            {
                FieldDictionary["CreateDate"].Value = value;
            }
        }

        /// <summary>
        /// CreateTime is a separate entry from CreateDate and alone carries the TimeType attribute,
        /// although both are DateTime.
        /// </summary>
        [TimeType] 
        public DateTime CreateTime
        {
            get
            {
                return FieldDictionary["CreateTime"].Value;
            }
            set
            {
                FieldDictionary["CreateTime"].Value = value;
            }
        }
        public DateTime UpdateDate
        {
            get
            {
                return FieldDictionary["UpdateDate"].Value;
            }
            set
            {
                FieldDictionary["UpdateDate"].Value = value;
            }
        }

        /// <summary>
        /// UpdateTime carries the same TimeType marker as CreateTime and is stored apart from
        /// UpdateDate.
        /// </summary>
        [TimeType]
        public DateTime UpdateTime
        {
            get
            {
                return FieldDictionary["UpdateTime"].Value;
            }
            set
            {
                FieldDictionary["UpdateTime"].Value = value;
            }
        }
        public string DataSource
        {
            get
            {
                return FieldDictionary["DataSource"].Value;
            }
            set
            {
                FieldDictionary["DataSource"].Value = value;
            }
        }
        /// <summary>
        /// U_DocBaseEntry and U_LineNum are typed as string here, unlike the int DocEntry.
        /// </summary>
        public string U_DocBaseEntry
        {
            get
            {
                return FieldDictionary["U_DocBaseEntry"].Value;
            }
            set
            {
                FieldDictionary["U_DocBaseEntry"].Value = value;
            }
        }
        public string U_Header
        {
            get
            {
                return FieldDictionary["U_Header"].Value;
            }
            set
            {
                FieldDictionary["U_Header"].Value = value;
            }
        }
        public string U_Status
        {
            get
            {
                return FieldDictionary["U_Status"].Value;
            }
            set
            {
                FieldDictionary["U_Status"].Value = value;
            }
        }
        public string U_LineNum
        {
            get
            {
                return FieldDictionary["U_LineNum"].Value;
            }
            set
            {
                FieldDictionary["U_LineNum"].Value = value;
            }
        }
        public string U_Type
        {
            get
            {
                return FieldDictionary["U_Type"].Value;
            }
            set
            {
                FieldDictionary["U_Type"].Value = value;
            }
        }
        public string U_DistNumber
        {
            get
            {
                return FieldDictionary["U_DistNumber"].Value;
            }
            set
            {
                FieldDictionary["U_DistNumber"].Value = value;
            }
        }
        /// <summary>
        /// U_DocQty and U_CheckQty are doubles, so their entries must convert to and from double.
        /// </summary>
        public double U_DocQty
        {
            get
            {
                return FieldDictionary["U_DocQty"].Value;
            }
            set
            {
                FieldDictionary["U_DocQty"].Value = value;
            }
        }
        public double U_CheckQty
        {
            get
            {
                return FieldDictionary["U_CheckQty"].Value;
            }
            set
            {
                FieldDictionary["U_CheckQty"].Value = value;
            }
        }
        public string U_SUCode
        {
            get
            {
                return FieldDictionary["U_SUCode"].Value;
            }
            set
            {
                FieldDictionary["U_SUCode"].Value = value;
            }
        }

        protected override bool BeforeAdd()
        {
            // Passes false to the generator where WorkflowTemplateObject passes true. The one
            // generated code becomes both Code and Name.
            string nextCode = new UDOCodeGeneratorEx(this, false).NextCode();
            Code = nextCode;
            Name = nextCode;

            // Code and Name are set before the base hook runs, and its boolean is returned as is.
            return base.BeforeAdd();
        }
    }
}
