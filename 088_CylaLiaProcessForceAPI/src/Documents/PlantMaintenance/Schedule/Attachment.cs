/*
 * Holds the fields of one attachment row in a child collection. Each property reads or writes a
 * named entry in the inherited FieldDictionary instead of a backing field. UdsRowNo and the
 * enumerators both work from the base class's current position. InitChild registers UdsRowNo as a
 * dynamic field, and IsRowFilled decides whether the current row holds enough data to count as
 * filled.
 */
namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.Schedule
{
    using CylaLia.ProcessForce.API.Core;
    using System;
    using System.Collections.Generic;
    using System.Collections;
    using System.Globalization;

    internal class Attachment : ChildBeans, IAttachment
    {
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
        public string U_Path
        {
            get
            {
                return FieldDictionary["U_Path"].Value;
            }
            set
            {
                FieldDictionary["U_Path"].Value = value;
            }
        }
        public string U_FileName
        {
            get
            {
                return FieldDictionary["U_FileName"].Value;
            }
            set
            {
                FieldDictionary["U_FileName"].Value = value;
            }
        }
        public DateTime U_AttDate
        {
            get
            {
                return FieldDictionary["U_AttDate"].Value;
            }
            set
            {
                FieldDictionary["U_AttDate"].Value = value;
            }
        }

        public Attachment(bool master, IUDOBean bean)
            : base(master, bean)
        {
        }

        public Attachment(bool master)
            : base(master)
        {
        }

        public Attachment(ChildBeans b)
            : base(b)
        {
        }

        public string UdsRowNo
        {
            // One-based row number as text, so CurrentPos 0 yields "1" and CurrentPos 4 yields
            // "5".
            get { return (CurrentPos + 1).ToString(); }
        }

        /// <summary>
        /// Hides the base enumerator so that iterating this collection yields IAttachment items
        /// from a ChildBeansEnum wrapping this instance.
        /// </summary>
        public new IEnumerator<IAttachment> GetEnumerator()
        {
            return new ChildBeansEnum<IAttachment>(this);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            // Forwards the non-generic path to the typed enumerator so both kinds of iteration
            // behave alike.
            return GetEnumerator();
        }

        public override void InitChild()
        {
            // The field name given here must match the one assigned to RowNumUDS below.
            List_DynamicFields.Add("UdsRowNo", "PMS11RowNo");
            RowNumUDS = "PMS11RowNo";
        }

        public override bool IsRowFilled()
        {
            // The row counts as filled only when path and file name are non-empty and the date is
            // neither MinValue nor MaxValue, so a row with only a path and name returns false.
            if (!string.IsNullOrEmpty(U_Path) && !string.IsNullOrEmpty(U_FileName) && U_AttDate != DateTime.MinValue && U_AttDate != DateTime.MaxValue)
            {
                // Formats with the invariant culture so the text comparison does not depend on the
                // current culture; a date of 1899-12-30 also makes the row unfilled.
                if (U_AttDate.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) != "1899-12-30")
                {
                    return true;
                }
            }
            return false;
        }
    }
}
