/*
 * Exposes the child rows of an inspection finding's class table as typed properties that read and
 * write named entries of the inherited FieldDictionary. Enumeration walks the rows through
 * ChildBeansEnum. InitChild registers a one-based row number, computed from CurrentPos, as a
 * dynamic field.
 */
using System.Collections;
using System.Collections.Generic;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.Inspection.Finding
{
    internal class Class : ChildBeans, IClass
    {
        public Class(bool master, IUDOBean bean) : base(master, bean)
        {
        }

        public Class(bool master) : base(master)
        {
        }

        public Class(ChildBeans b) : base(b)
        {
        }
        public string UdsRowNo
        {
            get
            {
                // CurrentPos is zero-based, so the first row (CurrentPos 0) reports "1" and the
                // fifth reports "5".
                return (CurrentPos + 1).ToString();
            }
        }


        public IEnumerator<IClass> GetEnumerator()
        {
            // Enumeration is handed to ChildBeansEnum, which receives this collection itself.
            return new ChildBeansEnum<IClass>(this);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            // The non-generic form forwards to the generic enumerator, so both iterate
            // identically.
            return GetEnumerator();
        }

        public override void InitChild()
        {
            // Registers UdsRowNo under the IFN1_RowNo field name. RowNumUDS is set to the same
            // name on the next line, so both refer to one column.
            List_DynamicFields.Add(nameof(UdsRowNo), "IFN1_RowNo");
            RowNumUDS = "IFN1_RowNo";
        }
        public override bool IsRowFilled()
        {
            // A row counts as filled only when U_ClassCode holds text. A null or empty class code
            // marks the row blank, whatever the other fields contain.
            return !string.IsNullOrEmpty(U_ClassCode);
        }

        #region Properties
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
        public int LineId
        {
            get
            {
                return FieldDictionary["LineId"].Value;
            }
            set
            {
                FieldDictionary["LineId"].Value = value;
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
        public string U_ClassCode
        {
            get
            {
                return FieldDictionary["U_ClassCode"].Value;
            }
            set
            {
                FieldDictionary["U_ClassCode"].Value = value;
            }
        }
        public string U_CategoryCode
        {
            get
            {
                return FieldDictionary["U_CategoryCode"].Value;
            }
            set
            {
                FieldDictionary["U_CategoryCode"].Value = value;
            }
        }
        #endregion
    }
}
