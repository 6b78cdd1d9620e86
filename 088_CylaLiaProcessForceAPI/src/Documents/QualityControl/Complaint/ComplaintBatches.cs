/*
 * Represents the batch rows of a complaint document as child beans, with each column read and
 * written through the inherited FieldDictionary. A row counts as filled only when it has a batch,
 * and enumeration yields the rows typed as IComplaintBatches.
 */
using CylaLia.ProcessForce.API.Core;
using System;
using System.Collections;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Documents.QualityControl.Complaint
{
    internal class ComplaintBatches : ChildBeans, IComplaintBatches
    {
        public ComplaintBatches(ChildBeans childBeans) : base(childBeans)
        {
        }

        public ComplaintBatches(bool master) : base(master)
        {
        }

        public ComplaintBatches(bool master, IUDOBean masterbean) : base(master, masterbean)
        {
        }

        public override void InitChild()
        {
            // Assigned before calling the base so that the base initialisation runs with this
            // row-number data source name.
            RowNumUDS = "BnRowDs";
            base.InitChild();
        }

        public override bool IsRowFilled()
        {
            // A null or empty batch makes the row count as unfilled, whatever the other columns
            // hold.
            if (!string.IsNullOrEmpty(U_Batch))
                return true;
            return false;
        }

        /// <summary>
        /// Each property reads and writes the FieldDictionary entry of the same name, so the values
        /// live there and not in fields of this class.
        /// </summary>
        public int DocEntry { get => FieldDictionary["DocEntry"].Value; set => FieldDictionary["DocEntry"].Value = value; }
        public int LineId { get => FieldDictionary["LineId"].Value; set => FieldDictionary["LineId"].Value = value; }
        public int LogInst { get => FieldDictionary["LogInst"].Value; set => FieldDictionary["LogInst"].Value = value; }
        public string Object { get => FieldDictionary["Object"].Value; set => FieldDictionary["Object"].Value = value; }

        public string U_Batch { get => FieldDictionary["U_Batch"].Value; set => FieldDictionary["U_Batch"].Value = value; }
        public int U_ComplaintNo { get => FieldDictionary["U_ComplaintNo"].Value; set => FieldDictionary["U_ComplaintNo"].Value = value; }
        public int VisOrder { get => FieldDictionary["VisOrder"].Value; set => FieldDictionary["VisOrder"].Value = value; }

        /// <summary>
        /// Hides the base enumerator so that foreach over this type yields IComplaintBatches rows.
        /// </summary>
        public new IEnumerator<IComplaintBatches> GetEnumerator()
        {
            return new ChildBeansEnum<IComplaintBatches>(this);
        }

        /// <summary>
        /// Non-generic enumeration goes through the typed enumerator above, so both paths walk the
        /// rows the same way.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
