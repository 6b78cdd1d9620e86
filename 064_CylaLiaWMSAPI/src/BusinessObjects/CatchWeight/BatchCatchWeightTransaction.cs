/*
 * Maps one row of the CT_CW_OBTR user-defined object table onto typed properties. The constructor
 * names both the UDO and its table and starts with empty child collections, and every property
 * reads or writes the FieldDictionary entry whose key matches its column name. Before a new row is
 * added, BeforeAdd fills Code and Name from a generated code and then hands over to the base
 * class, so callers need not set either key themselves.
 */
using CylaLia.Core2.Beans;
using CylaLia.Core2.DI.Attributes;

namespace CylaLia.WMS.API.BusinessObjects.CatchWeight
{
    public class BatchCatchWeightTransaction : UDOBean, IBatchCatchWeightTransaction
    {
        public BatchCatchWeightTransaction() : base()
        {
            // Both child dictionaries start empty, so this object registers no child tables.
            Childs = new System.Collections.Generic.Dictionary<string, ChildBeans>();
            ChildDictionary = new System.Collections.Generic.Dictionary<string, string>();
            UDOCode = "CT_CW_OBTR";
            TableName = "CT_CW_OBTR";
        }

        public string Code { get => FieldDictionary["Code"].Value; set => FieldDictionary["Code"].Value = value; }
        public string Name { get => FieldDictionary["Name"].Value; set => FieldDictionary["Name"].Value = value; }
        /// <summary>
        /// DocEntry, Canceled and Transfered expose getters only; they cannot be set through this
        /// class.
        /// </summary>
        public int DocEntry { get => FieldDictionary["DocEntry"].Value; }
        public string Canceled { get => FieldDictionary["Canceled"].Value; }
        public string Transfered { get => FieldDictionary["Transfered"].Value; }
        public string Object { get => FieldDictionary["Object"].Value; set => FieldDictionary["Object"].Value = value; }
        public int LogInst { get => FieldDictionary["LogInst"].Value; set => FieldDictionary["LogInst"].Value = value; }
        public int UserSign { get => FieldDictionary["UserSign"].Value; set => FieldDictionary["UserSign"].Value = value; }
        public System.DateTime CreateDate { get => FieldDictionary["CreateDate"].Value; set => FieldDictionary["CreateDate"].Value = value; }
        /// <summary>
        /// CreateTime and UpdateTime carry the TimeType attribute, while the matching date
        /// properties do not, though all four are DateTime.
        /// </summary>
        [TimeType]
        public System.DateTime CreateTime { get => FieldDictionary["CreateTime"].Value; set => FieldDictionary["CreateTime"].Value = value; }
        public System.DateTime UpdateDate { get => FieldDictionary["UpdateDate"].Value; set => FieldDictionary["UpdateDate"].Value = value; }
        [TimeType]
        public System.DateTime UpdateTime { get => FieldDictionary["UpdateTime"].Value; set => FieldDictionary["UpdateTime"].Value = value; }
        public string DataSource { get => FieldDictionary["DataSource"].Value; set => FieldDictionary["DataSource"].Value = value; }
        public int U_BoxDocEntry { get => FieldDictionary["U_BoxDocEntry"].Value; set => FieldDictionary["U_BoxDocEntry"].Value = value; }
        public int U_BaseDocEntry { get => FieldDictionary["U_BaseDocEntry"].Value; set => FieldDictionary["U_BaseDocEntry"].Value = value; }
        public int U_BaseLineNum { get => FieldDictionary["U_BaseLineNum"].Value; set => FieldDictionary["U_BaseLineNum"].Value = value; }
        public string U_BaseDocType { get => FieldDictionary["U_BaseDocType"].Value; set => FieldDictionary["U_BaseDocType"].Value = value; }
        public string U_ItemCode { get => FieldDictionary["U_ItemCode"].Value; set => FieldDictionary["U_ItemCode"].Value = value; }
        public string U_WhsCode { get => FieldDictionary["U_WhsCode"].Value; set => FieldDictionary["U_WhsCode"].Value = value; }
        public string U_DistNumber { get => FieldDictionary["U_DistNumber"].Value; set => FieldDictionary["U_DistNumber"].Value = value; }
        public double U_Quantity { get => FieldDictionary["U_Quantity"].Value; set => FieldDictionary["U_Quantity"].Value = value; }
        public int U_Status { get => FieldDictionary["U_Status"].Value; set => FieldDictionary["U_Status"].Value = value; }

        protected override bool BeforeAdd()
        {
            // Runs only on add. The generator is given this bean and the Code field name, and its
            // result becomes both the key and the display name, so any Code or Name set earlier is
            // overwritten.
            string x = new UDOCodeGeneratorEx(this, false, "Code").NextCode();
            Code = x;
            Name = x;
            // The base result is returned, so the base class still decides whether the add goes
            // ahead after the fields are filled.
            return base.BeforeAdd();
        }
    }
}
