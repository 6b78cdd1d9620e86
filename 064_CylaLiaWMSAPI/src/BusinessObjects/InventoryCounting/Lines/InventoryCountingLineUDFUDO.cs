/*
 * Maps one row of the CT_WMS_INU1 table onto typed properties. The constructor sets the object
 * code, the table name and the document type that the base bean works with, and starts both child
 * collections empty. Each property then reads or writes the FieldDictionary entry keyed by a
 * column name. A row pairs a UDFName with a UDFValue and ties them to an item, a warehouse and a
 * bin, alongside ICWMSCode.
 */
using CylaLia.Core2.Beans;
using System.Collections.Generic;

namespace CylaLia.WMS.API.BusinessObjects.InventoryCounting.Lines
{
    public class InventoryCountingLineUDFUDO : AutoIncrementBean, IInventoryCountingLineUDFUDO
    {
        /// <summary>
        /// UDOCode and TableName get the same string. DocumentType is Document here, whereas
        /// InventoryCountingLines uses NoObject. Both dictionaries start empty, so this bean
        /// declares no child tables.
        /// </summary>
        public InventoryCountingLineUDFUDO()
        {
            UDOCode = "CT_WMS_INU1";
            TableName = "CT_WMS_INU1";
            DocumentType = UDOTypes.Document;
            Childs = new Dictionary<string, ChildBeans>();
            ChildDictionary = new Dictionary<string, string>();

        }


        /// <summary>
        /// Code and Name use keys without the U_ prefix, while every other property in this class
        /// uses U_ followed by its own name. The key string, not the property name, picks the
        /// field, so renaming a property must leave its key unchanged.
        /// </summary>
        public int Code
        {
            get
            {
                return this.FieldDictionary["Code"].Value;
            }
            set
            {
                this.FieldDictionary["Code"].Value = value;
            }
        }

        public string Name
        {
            get
            {
                return this.FieldDictionary["Name"].Value;
            }
            set
            {
                this.FieldDictionary["Name"].Value = value;
            }
        }

        public string ICWMSCode
        {
            get
            {
                return this.FieldDictionary["U_ICWMSCode"].Value;
            }
            set
            {
                this.FieldDictionary["U_ICWMSCode"].Value = value;
            }
        }

        /// <summary>
        /// UDFName and UDFValue are both strings, so any value is stored as text whatever its
        /// meaning.
        /// </summary>
        public string UDFName
        {
            get
            {
                return this.FieldDictionary["U_UDFName"].Value;
            }
            set
            {
                this.FieldDictionary["U_UDFName"].Value = value;
            }
        }

        public string UDFValue
        {
            get
            {
                return this.FieldDictionary["U_UDFValue"].Value;
            }
            set
            {
                this.FieldDictionary["U_UDFValue"].Value = value;
            }
        }

        public string ItemCode
        {
            get
            {
                return this.FieldDictionary["U_ItemCode"].Value;
            }
            set
            {
                this.FieldDictionary["U_ItemCode"].Value = value;
            }
        }

        public string WhsCode
        {
            get
            {
                return this.FieldDictionary["U_WhsCode"].Value;
            }
            set
            {
                this.FieldDictionary["U_WhsCode"].Value = value;
            }
        }

        /// <summary>
        /// BinAbs is held as a string here, the same as in InventoryCountingLines.
        /// </summary>
        public string BinAbs
        {
            get
            {
                return this.FieldDictionary["U_BinAbs"].Value;
            }
            set
            {
                this.FieldDictionary["U_BinAbs"].Value = value;
            }
        }
    }
}
