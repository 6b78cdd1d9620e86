/*
 * Presents one record of the user-defined object CT_WMS_OSTU as typed properties, where each
 * property reads or writes the FieldDictionary entry that carries its own name, inherited from
 * UDOBean. The constructor registers a single child, StorageUnitLines, backed by a StorageUnitLine
 * tied to this parent, and maps child table CT_WMS_STU1 to that key. The StorageUnitLines property
 * then reaches the lines through the CurrentChild of that registered child. The property names and
 * the dictionary keys must match exactly, since every accessor looks its field up by a string
 * literal.
 */
namespace CylaLia.WMS.API.BusinessObjects.StorageUnit
{
    /// <summary>
    /// Storage Unit.
    /// </summary>
    public class StorageUnit : CylaLia.Core2.Beans.UDOBean, IStorageUnit
    {
        /// <summary>
        /// Childs and ChildDictionary are each assigned before anything is added to them; adding
        /// first would fail because the collections would not yet exist.
        /// </summary>
        public StorageUnit()
        {
            Childs = new System.Collections.Generic.Dictionary<string, CylaLia.Core2.Beans.ChildBeans>();
            // UDOCode and TableName are given the same value, so the object and its header table
            // share one name.
            UDOCode = "CT_WMS_OSTU";
            TableName = "CT_WMS_OSTU";
            // Passing this ties the line bean to this header; the key StorageUnitLines must match
            // the key used by the StorageUnitLines property below, or that property's lookup
            // fails.
            Childs.Add("StorageUnitLines", new StorageUnitLine(true, this));
            ChildDictionary = new System.Collections.Generic.Dictionary<string, string>();
            // ChildDictionary maps the child table name to the key in Childs, so CT_WMS_STU1
            // resolves to the StorageUnitLine entry added above; Dictionary.Add throws on a
            // duplicate key, which cannot happen here because each constructor call builds fresh
            // dictionaries.
            ChildDictionary.Add("CT_WMS_STU1", "StorageUnitLines");
        }

        /// <summary>
        /// Code and Name are plain pass-through properties: the getter returns the stored Value and
        /// the setter overwrites it with no check.
        /// </summary>
        public string Code {
            get
            {
                return FieldDictionary["Code"].Value;
            }
            set
            {
                FieldDictionary["Code"].Value = value;
            }
        }

        public string Name {
            get
            {
                return FieldDictionary["Name"].Value;
            }
            set
            {
                FieldDictionary["Name"].Value = value;
            }
        }

        /// <summary>
        /// DocEntry has no setter, so callers can only read the number the underlying field already
        /// holds.
        /// </summary>
        public int DocEntry {
            get
            {
                return FieldDictionary["DocEntry"].Value;
            }
        }

        /// <summary>
        /// Canceled and Transfered are likewise read-only here and change only through the field
        /// entries themselves.
        /// </summary>
        public string Canceled {
            get
            {
                return FieldDictionary["Canceled"].Value;
            }
        }

        public string Transfered {
            get
            {
                return FieldDictionary["Transfered"].Value;
            }
        }

        public string Object {
            get
            {
                return FieldDictionary["Object"].Value;
            }
            set
            {
                FieldDictionary["Object"].Value = value;
            }
        }

        public int LogInst {
            get
            {
                return FieldDictionary["LogInst"].Value;
            }
            set
            {
                FieldDictionary["LogInst"].Value = value;
            }
        }

        public int UserSign {
            get
            {
                return FieldDictionary["UserSign"].Value;
            }
            set
            {
                FieldDictionary["UserSign"].Value = value;
            }
        }

        public System.DateTime CreateDate {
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
        /// CreateTime carries the TimeType attribute and CreateDate does not, although both are
        /// DateTime values kept in separate fields.
        /// </summary>
        [CylaLia.Core2.DI.Attributes.TimeType]
        public System.DateTime CreateTime {
            get
            {
                return FieldDictionary["CreateTime"].Value;
            }
            set
            {
                FieldDictionary["CreateTime"].Value = value;
            }
        }

        /// <summary>
        /// UpdateDate and UpdateTime are set independently; nothing in this class keeps them in
        /// step with each other or with the create stamps.
        /// </summary>
        public System.DateTime UpdateDate {
            get
            {
                return FieldDictionary["UpdateDate"].Value;
            }
            set
            {
                FieldDictionary["UpdateDate"].Value = value;
            }
        }

        [CylaLia.Core2.DI.Attributes.TimeType]
        public System.DateTime UpdateTime {
            get
            {
                return FieldDictionary["UpdateTime"].Value;
            }
            set
            {
                FieldDictionary["UpdateTime"].Value = value;
            }
        }

        public string DataSource {
            get
            {
                return FieldDictionary["DataSource"].Value;
            }
            set
            {
                FieldDictionary["DataSource"].Value = value;
            }
        }

        public string U_Code {
            get
            {
                return FieldDictionary["U_Code"].Value;
            }
            set
            {
                FieldDictionary["U_Code"].Value = value;
            }
        }

        /// <summary>
        /// Warehouse code where the SU resides.
        /// </summary>
        public string U_WhsCode {
            get
            {
                return FieldDictionary["U_WhsCode"].Value;
            }
            set
            {
                FieldDictionary["U_WhsCode"].Value = value;
            }
        }

        public string U_BinCode {
            get
            {
                return FieldDictionary["U_BinCode"].Value;
            }
            set
            {
                FieldDictionary["U_BinCode"].Value = value;
            }
        }

        /// <summary>
        /// U_BinAbs is an int kept separately from the string U_BinCode; changing one does not
        /// update the other, so callers must set both together.
        /// </summary>
        public int U_BinAbs {
            get
            {
                return FieldDictionary["U_BinAbs"].Value;
            }
            set
            {
                FieldDictionary["U_BinAbs"].Value = value;
            }
        }

        /// <summary>
        /// U_Status accepts any string, and this class defines no set of allowed values.
        /// </summary>
        public string U_Status {
            get
            {
                return FieldDictionary["U_Status"].Value;
            }
            set
            {
                FieldDictionary["U_Status"].Value = value;
            }
        }

        /// <summary>
        /// U_GrossWgt and U_NetWgt are stored as given; nothing here requires the gross weight to
        /// be at least the net weight, for example gross 10.5 with net 12.0 is accepted.
        /// </summary>
        public double U_GrossWgt {
            get
            {
                return FieldDictionary["U_GrossWgt"].Value;
            }
            set
            {
                FieldDictionary["U_GrossWgt"].Value = value;
            }
        }

        public double U_NetWgt {
            get
            {
                return FieldDictionary["U_NetWgt"].Value;
            }
            set
            {
                FieldDictionary["U_NetWgt"].Value = value;
            }
        }

        /// <summary>
        /// Type of the Storage Unit.
        /// </summary>
        public string U_Type {
            get
            {
                return FieldDictionary["U_Type"].Value;
            }
            set
            {
                FieldDictionary["U_Type"].Value = value;
            }
        }

        /// <summary>
        /// Parent Storage Unit.
        /// </summary>
        public string U_Parent {
            get
            {
                return FieldDictionary["U_Parent"].Value;
            }
            set
            {
                FieldDictionary["U_Parent"].Value = value;
            }
        }

        /// <summary>
        /// U_SSCC is stored as a free string with no length or check-digit validation in this
        /// class.
        /// </summary>
        public string U_SSCC {
            get
            {
                return FieldDictionary["U_SSCC"].Value;
            }
            set
            {
                FieldDictionary["U_SSCC"].Value = value;
            }
        }

        /// <summary>
        /// U_Attribute1 to U_Attribute10 are ten independent string slots, each kept under its own
        /// key.
        /// </summary>
        public string U_Attribute1 {
            get
            {
                return FieldDictionary["U_Attribute1"].Value;
            }
            set
            {
                FieldDictionary["U_Attribute1"].Value = value;
            }
        }

        public string U_Attribute2 {
            get
            {
                return FieldDictionary["U_Attribute2"].Value;
            }
            set
            {
                FieldDictionary["U_Attribute2"].Value = value;
            }
        }

        public string U_Attribute3 {
            get
            {
                return FieldDictionary["U_Attribute3"].Value;
            }
            set
            {
                FieldDictionary["U_Attribute3"].Value = value;
            }
        }

        public string U_Attribute4 {
            get
            {
                return FieldDictionary["U_Attribute4"].Value;
            }
            set
            {
                FieldDictionary["U_Attribute4"].Value = value;
            }
        }

        public string U_Attribute5 {
            get
            {
                return FieldDictionary["U_Attribute5"].Value;
            }
            set
            {
                FieldDictionary["U_Attribute5"].Value = value;
            }
        }

        public string U_Attribute6 {
            get
            {
                return FieldDictionary["U_Attribute6"].Value;
            }
            set
            {
                FieldDictionary["U_Attribute6"].Value = value;
            }
        }

        public string U_Attribute7 {
            get
            {
                return FieldDictionary["U_Attribute7"].Value;
            }
            set
            {
                FieldDictionary["U_Attribute7"].Value = value;
            }
        }

        public string U_Attribute8 {
            get
            {
                return FieldDictionary["U_Attribute8"].Value;
            }
            set
            {
                FieldDictionary["U_Attribute8"].Value = value;
            }
        }

        public string U_Attribute9 {
            get
            {
                return FieldDictionary["U_Attribute9"].Value;
            }
            set
            {
                FieldDictionary["U_Attribute9"].Value = value;
            }
        }

        public string U_Attribute10 {
            get
            {
                return FieldDictionary["U_Attribute10"].Value;
            }
            set
            {
                FieldDictionary["U_Attribute10"].Value = value;
            }
        }

        public string U_Remarks {
            get
            {
                return FieldDictionary["U_Remarks"].Value;
            }
            set
            {
                FieldDictionary["U_Remarks"].Value = value;
            }
        }

        /// <summary>
        /// U_BPPackageNo and U_CardCode are plain pass-through strings with no cross-check between
        /// them.
        /// </summary>
        public string U_BPPackageNo {
            get
            {
                return FieldDictionary["U_BPPackageNo"].Value;
            }
            set
            {
                FieldDictionary["U_BPPackageNo"].Value = value;
            }
        }

        public string U_CardCode {
            get
            {
                return FieldDictionary["U_CardCode"].Value;
            }
            set
            {
                FieldDictionary["U_CardCode"].Value = value;
            }
        }

        /// <summary>
        /// The getter uses as, so it returns null instead of throwing when CurrentChild is not an
        /// IStorageUnitLine; it exposes only what CurrentChild holds, not the Childs entry itself.
        /// </summary>
        public IStorageUnitLine StorageUnitLines {
            get
            {
                return Childs["StorageUnitLines"].CurrentChild as IStorageUnitLine;
            }
            set
            {
                // The explicit cast throws InvalidCastException if the value does not implement
                // IUDOChildBean, while a null value passes the cast and is stored as the current
                // child.
                Childs["StorageUnitLines"].CurrentChild = (CylaLia.Core2.Beans.IUDOChildBean)value;
            }
        }
    }
}
