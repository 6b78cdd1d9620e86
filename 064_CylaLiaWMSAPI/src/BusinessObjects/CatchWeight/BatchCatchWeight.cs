/*
 * Represents one record of the "CT_CW_OBTN" user-defined object as a bean whose typed properties
 * read and write entries of the inherited FieldDictionary by key. The constructor sets the object
 * code and table name and starts with empty child collections. Just before an add, BeforeAdd fills
 * Code and Name from a generated code and then hands over to the base class.
 */
using CylaLia.Core2.Beans;
using CylaLia.Core2.DI.Attributes;
using System;
using System.Collections.Generic;

namespace CylaLia.WMS.API.BusinessObjects.CatchWeight
{
    public class BatchCatchWeight : UDOBean, IBatchCatchWeight
    {
        public BatchCatchWeight()
        {
            // Both child maps start empty, so this object carries no child rows unless entries are
            // added later.
            Childs = new Dictionary<string, ChildBeans>();
            ChildDictionary = new Dictionary<string, string>();
            UDOCode = "CT_CW_OBTN";
            TableName = "CT_CW_OBTN";
        }

        /// <summary>
        /// Each property wraps the FieldDictionary entry under its own field name and stores
        /// nothing in the object itself.
        /// </summary>
        public string Code { get => FieldDictionary["Code"].Value; set => FieldDictionary["Code"].Value = value; }
        public string Name { get => FieldDictionary["Name"].Value; set => FieldDictionary["Name"].Value = value; }
        /// <summary>
        /// DocEntry, Canceled and Transfered have only getters, so they cannot be assigned through
        /// these properties.
        /// </summary>
        public int DocEntry { get => FieldDictionary["DocEntry"].Value; }
        public string Canceled { get => FieldDictionary["Canceled"].Value; }
        public string Transfered { get => FieldDictionary["Transfered"].Value; }
        public string Object { get => FieldDictionary["Object"].Value; set => FieldDictionary["Object"].Value = value; }
        public int LogInst { get => FieldDictionary["LogInst"].Value; set => FieldDictionary["LogInst"].Value = value; }
        public int UserSign { get => FieldDictionary["UserSign"].Value; set => FieldDictionary["UserSign"].Value = value; }
        public DateTime CreateDate { get => FieldDictionary["CreateDate"].Value; set => FieldDictionary["CreateDate"].Value = value; }
        /// <summary>
        /// Only CreateTime and UpdateTime carry the TimeType attribute; the date properties share
        /// the DateTime type but have no attribute.
        /// </summary>
        [TimeType]
        public DateTime CreateTime { get => FieldDictionary["CreateTime"].Value; set => FieldDictionary["CreateTime"].Value = value; }
        public DateTime UpdateDate { get => FieldDictionary["UpdateDate"].Value; set => FieldDictionary["UpdateDate"].Value = value; }
        [TimeType]
        public DateTime UpdateTime { get => FieldDictionary["UpdateTime"].Value; set => FieldDictionary["UpdateTime"].Value = value; }
        public string DataSource { get => FieldDictionary["DataSource"].Value; set => FieldDictionary["DataSource"].Value = value; }
        public string U_ItemCode { get => FieldDictionary["U_ItemCode"].Value; set => FieldDictionary["U_ItemCode"].Value = value; }
        public string U_WhsCode { get => FieldDictionary["U_WhsCode"].Value; set => FieldDictionary["U_WhsCode"].Value = value; }
        public string U_DistNumber { get => FieldDictionary["U_DistNumber"].Value; set => FieldDictionary["U_DistNumber"].Value = value; }
        public double U_Quantity { get => FieldDictionary["U_Quantity"].Value; set => FieldDictionary["U_Quantity"].Value = value; }
        public int U_Status { get => FieldDictionary["U_Status"].Value; set => FieldDictionary["U_Status"].Value = value; }

        protected override bool BeforeAdd()
        {
            // A new generator is built on each call, and its NextCode result goes into both Code
            // and Name, so the two match on a newly added record.
            string strTemp = new UDOCodeGeneratorEx(this, false, "Code").NextCode();
            this.Code = strTemp;
            this.Name = strTemp;

            // Code and Name are set before base.BeforeAdd runs, and its result is returned
            // unchanged.
            return base.BeforeAdd();
        }
    }
}
