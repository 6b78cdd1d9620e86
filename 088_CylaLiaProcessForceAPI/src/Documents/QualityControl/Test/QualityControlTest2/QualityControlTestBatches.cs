/*
 * Presents the batch rows of a quality control test as a typed child collection. Each property
 * reads or writes the FieldDictionary entry with the same key, which comes from ChildBeans.
 * Enumeration hands out the rows as IQualityControlTestBatches. A row counts as filled only once a
 * batch is set.
 */
using System.Collections;
using System.Collections.Generic;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Documents.QualityControl.Test.QualityControlTest2
{
    internal class QualityControlTestBatches : ChildBeans, IQualityControlTestBatches
    {
        public QualityControlTestBatches(bool master) : base(master)
        {
        }

        public QualityControlTestBatches(ChildBeans childBeans) : base(childBeans)
        {
        }

        public QualityControlTestBatches(bool master, IUDOBean masterbean) : base(master, masterbean)
        {
        }

        public override void InitChild()
        {
            // Set before base.InitChild is called, so the base initialisation runs with this value
            // already in place.
            RowNumUDS = "BnRowDs";
            base.InitChild();
        }

        public override bool IsRowFilled()
        {
            // Null and the empty string both mean an unfilled row; any other batch text, even
            // whitespace, counts as filled.
            return !string.IsNullOrEmpty(U_Batch);
        }

        /// <summary>
        /// The new modifier hides the base enumerator, so foreach over this type yields
        /// IQualityControlTestBatches rows rather than a looser element type.
        /// </summary>
        public new IEnumerator<IQualityControlTestBatches> GetEnumerator() =>
            new ChildBeansEnum<IQualityControlTestBatches>(this);

        /// <summary>
        /// The non-generic interface forwards to the typed enumerator, so both paths walk the rows
        /// the same way.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        public int DocEntry
        {
            // No value is cached here; every get and set goes straight to the dictionary entry
            // under this key.
            get => FieldDictionary["DocEntry"].Value;
            set => FieldDictionary["DocEntry"].Value = value;
        }

        public int LineId
        {
            get => FieldDictionary["LineId"].Value;
            set => FieldDictionary["LineId"].Value = value;
        }

        public int VisOrder
        {
            get => FieldDictionary["VisOrder"].Value;
            set => FieldDictionary["VisOrder"].Value = value;
        }

        public string Object
        {
            get => FieldDictionary["Object"].Value;
            set => FieldDictionary["Object"].Value = value;
        }

        public int LogInst
        {
            get => FieldDictionary["LogInst"].Value;
            set => FieldDictionary["LogInst"].Value = value;
        }

        public int U_QcTestNo
        {
            get => FieldDictionary["U_QcTestNo"].Value;
            set => FieldDictionary["U_QcTestNo"].Value = value;
        }

        public string U_Batch
        {
            get => FieldDictionary["U_Batch"].Value;
            set => FieldDictionary["U_Batch"].Value = value;
        }
    }
}
