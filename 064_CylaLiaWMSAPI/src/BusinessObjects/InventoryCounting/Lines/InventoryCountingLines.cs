/*
 * Maps one row of the CT_WMS_INC1 table onto typed properties. The constructor gives the UDO code
 * and the table name the same value, sets DocumentType to NoObject and leaves the child
 * collections empty. Every property is a thin wrapper over the FieldDictionary entry named by its
 * column key. Together the properties hold EmplID, a quantity, location codes (Whs, BinAbs,
 * SUCode, MasterSUCode), item, revision, batch and serial details, three dates, a catch-weight
 * quantity, the InventoryCountingWMSCode and the UpdatedInSAP value.
 */
using CylaLia.Core2.Beans;
using System;
using System.Collections.Generic;

namespace CylaLia.WMS.API.BusinessObjects.InventoryCounting.Lines
{
    public class InventoryCountingLines : AutoIncrementBean, IInventoryCountingLines
    {
        /// <summary>
        /// This constructor differs from InventoryCountingLineUDFUDO only in its code and table
        /// name and in using NoObject instead of Document. The two empty dictionaries mean no child
        /// tables are attached.
        /// </summary>
        public InventoryCountingLines()
        {
            UDOCode = "CT_WMS_INC1";
            TableName = "CT_WMS_INC1";
            DocumentType = UDOTypes.NoObject;
            Childs = new Dictionary<string, ChildBeans>();
            ChildDictionary = new Dictionary<string, string>();

        }
        /// <summary>
        /// Code, Name and DocEntry read keys without the U_ prefix. All the other properties read
        /// U_ followed by a name, so the key string must match the column and not the property.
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

        /// <summary>
        /// DocEntry has only a getter, so callers can read it but cannot assign it through this
        /// class. Nothing in this class writes the entry.
        /// </summary>
        public int DocEntry
        {
            get
            {
                return this.FieldDictionary["DocEntry"].Value;
            }
        }

        public int EmplID
        {
            get
            {
                return this.FieldDictionary["U_EmplID"].Value;
            }
            set
            {
                this.FieldDictionary["U_EmplID"].Value = value;
            }
        }

        /// <summary>
        /// Quantity and CatchWeightQuantity are doubles, so fractional counts are kept. The code
        /// places no range check on either value, so zero or negative amounts pass straight into
        /// the field.
        /// </summary>
        public double Quantity
        {
            get
            {
                return this.FieldDictionary["U_Quantity"].Value;
            }
            set
            {
                this.FieldDictionary["U_Quantity"].Value = value;
            }
        }

        public string Whs
        {
            get
            {
                return this.FieldDictionary["U_Whs"].Value;
            }
            set
            {
                this.FieldDictionary["U_Whs"].Value = value;
            }
        }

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

        public string SUCode
        {
            get
            {
                return this.FieldDictionary["U_SUCode"].Value;
            }
            set
            {
                this.FieldDictionary["U_SUCode"].Value = value;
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

        public string Revision
        {
            get
            {
                return this.FieldDictionary["U_Revision"].Value;
            }
            set
            {
                this.FieldDictionary["U_Revision"].Value = value;
            }
        }

        /// <summary>
        /// The getter returns the entry's value typed as DateTime. The key keeps the spelling
        /// U_AddmisionDate, and it must stay exactly as written to reach the same column.
        /// </summary>
        public DateTime AddmisionDate
        {
            get
            {
                return this.FieldDictionary["U_AddmisionDate"].Value;
            }
            set
            {
                this.FieldDictionary["U_AddmisionDate"].Value = value;
            }
        }

        public string BatchNumber
        {
            get
            {
                return this.FieldDictionary["U_BatchNumber"].Value;
            }
            set
            {
                this.FieldDictionary["U_BatchNumber"].Value = value;
            }
        }

        /// <summary>
        /// ExpiryDate and ManufactureDate follow the same pattern as AddmisionDate. The setters
        /// accept any DateTime, including default values, without validation.
        /// </summary>
        public DateTime ExpiryDate
        {
            get
            {
                return this.FieldDictionary["U_ExpiryDate"].Value;
            }
            set
            {
                this.FieldDictionary["U_ExpiryDate"].Value = value;
            }
        }

        public string InternalSerialNumber
        {
            get
            {
                return this.FieldDictionary["U_InternalSerialNumber"].Value;
            }
            set
            {
                this.FieldDictionary["U_InternalSerialNumber"].Value = value;
            }
        }

        public DateTime ManufactureDate
        {
            get
            {
                return this.FieldDictionary["U_ManufactureDate"].Value;
            }
            set
            {
                this.FieldDictionary["U_ManufactureDate"].Value = value;
            }
        }

        public string ManufacturerSerialNumber
        {
            get
            {
                return this.FieldDictionary["U_ManufacturerSerialNumber"].Value;
            }
            set
            {
                this.FieldDictionary["U_ManufacturerSerialNumber"].Value = value;
            }
        }

        public double CatchWeightQuantity
        {
            get
            {
                return this.FieldDictionary["U_CatchWeightQuantity"].Value;
            }
            set
            {
                this.FieldDictionary["U_CatchWeightQuantity"].Value = value;
            }
        }

        public string InventoryCountingWMSCode
        {
            get
            {
                return this.FieldDictionary["U_InventoryCountingWMSCode"].Value;
            }
            set
            {
                this.FieldDictionary["U_InventoryCountingWMSCode"].Value = value;
            }
        }

        /// <summary>
        /// UpdatedInSAP is an int rather than a bool. The class does not restrict it to particular
        /// values, so callers decide what each number means.
        /// </summary>
        public int UpdatedInSAP
        {
            get
            {
                return this.FieldDictionary["U_UpdatedInSAP"].Value;
            }
            set
            {
                this.FieldDictionary["U_UpdatedInSAP"].Value = value;
            }
        }

        /// <summary>
        /// The key uses a lowercase u in U_MasterSuCode, while the property is named MasterSUCode.
        /// The key must keep this exact casing to match its column.
        /// </summary>
        public string MasterSUCode
        {
            get
            {
                return this.FieldDictionary["U_MasterSuCode"].Value;
            }
            set
            {
                this.FieldDictionary["U_MasterSuCode"].Value = value;
            }
        }
    }
}
