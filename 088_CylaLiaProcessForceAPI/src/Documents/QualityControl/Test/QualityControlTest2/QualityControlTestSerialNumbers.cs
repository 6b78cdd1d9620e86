/*
 * Presents one row of a quality control test's serial-number child table as typed properties, each
 * of which reads or writes the entry with the same key in the inherited FieldDictionary. InitChild
 * adds a declaration for one extra string field and names the row-number field before handing over
 * to the base initialisation. IsRowFilled decides emptiness from U_SysNumber alone. The two
 * enumerators let the rows be walked as IQualityControlTestSerialNumbers through ChildBeansEnum.
 */
using System;
using System.Collections.Generic;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Core.Structures;

namespace CylaLia.ProcessForce.API.Documents.QualityControl.Test.QualityControlTest2
{
    class QualityControlTestSerialNumbers : ChildBeans, IQualityControlTestSerialNumbers
    {
        /// <summary>
        /// The three constructors only forward their arguments to the matching ChildBeans
        /// constructor and add no state of their own.
        /// </summary>
        public QualityControlTestSerialNumbers(bool master) : base(master) { }

        public QualityControlTestSerialNumbers(ChildBeans childBeans) : base(childBeans) { }

        public QualityControlTestSerialNumbers(bool master, IUDOBean masterbean) : base(master, masterbean) { }

        public override void InitChild()
        {
            // The first argument is the same key that the DS_SerialNoTransferedAsSample property
            // looks up, so that property reads and writes the field declared here.
            UDSDeclaration derivation = new UDSDeclaration("DS_SerialNoTransferedAsSample", "SnTrdDs", typeof(string));
            UDSDeclaration.Add(derivation);
            // Assigned before the base call below, along with the added declaration.
            RowNumUDS = "SnRowDs";

            // Called last, so the base initialisation runs with the extra declaration added and
            // RowNumUDS already set.
            base.InitChild();

        }

        public override bool IsRowFilled()
        {
            // Only the system number counts: a row with U_SuppSerial "A1" but U_SysNumber 0
            // returns false and is treated as unfilled.
            return U_SysNumber != 0;
        }

        /// <summary>
        /// Like every property below, this has no own storage and no checks, and it passes straight
        /// through to the FieldDictionary entry named by its key.
        /// </summary>
        public int DocEntry
        {
            get
            {
                return FieldDictionary["DocEntry"].Value;
            }
            set
            {
                FieldDictionary["DocEntry"].Value = value;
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

        public int VisOrder
        {
            get
            {
                return FieldDictionary["VisOrder"].Value;
            }
            set
            {
                FieldDictionary["VisOrder"].Value = value;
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

        public int U_QcTestNo
        {
            get
            {
                return FieldDictionary["U_QcTestNo"].Value;
            }
            set
            {
                FieldDictionary["U_QcTestNo"].Value = value;
            }
        }

        /// <summary>
        /// Setting this to any non-zero value is what makes IsRowFilled report the row as filled.
        /// </summary>
        public int U_SysNumber
        {
            get
            {
                return FieldDictionary["U_SysNumber"].Value;
            }
            set
            {
                FieldDictionary["U_SysNumber"].Value = value;
            }
        }

        public string U_SuppSerial
        {
            get
            {
                return FieldDictionary["U_SuppSerial"].Value;
            }
            set
            {
                FieldDictionary["U_SuppSerial"].Value = value;
            }
        }

        public string U_BatchId
        {
            get
            {
                return FieldDictionary["U_BatchId"].Value;
            }
            set
            {
                FieldDictionary["U_BatchId"].Value = value;
            }
        }

        public string U_IntrSerial
        {
            get
            {
                return FieldDictionary["U_IntrSerial"].Value;
            }
            set
            {
                FieldDictionary["U_IntrSerial"].Value = value;
            }
        }

        public string U_IsSample
        {
            get
            {
                return FieldDictionary["U_IsSample"].Value;
            }
            set
            {
                FieldDictionary["U_IsSample"].Value = value;
            }
        }

        /// <summary>
        /// Backed by the field that InitChild declares, not by one of the table's own columns.
        /// </summary>
        public string DS_SerialNoTransferedAsSample
        {
            get
            {
                return FieldDictionary["DS_SerialNoTransferedAsSample"].Value;
            }
            set
            {
                FieldDictionary["DS_SerialNoTransferedAsSample"].Value = value;
            }
        }

        public IEnumerator<IQualityControlTestSerialNumbers> GetEnumerator()
        {
            // The enumerator is built over this instance, so it walks the rows this object holds.
            return new ChildBeansEnum<IQualityControlTestSerialNumbers>(this);
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            // The non-generic walk forwards to the generic one, so both yield the same sequence.
            return this.GetEnumerator();
        }
    }
}
