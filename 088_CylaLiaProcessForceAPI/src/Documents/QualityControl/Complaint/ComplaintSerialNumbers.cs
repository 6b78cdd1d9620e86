/*
 * Exposes one complaint serial-number row as typed properties stored in a FieldDictionary
 * inherited from ChildBeans, and enumerates the collection as IComplaintSerialNumbers. Each getter
 * and setter reads or writes the dictionary entry whose key is the property name. InitChild sets
 * the row-number source and declares three data-source fields, then lets the base class finish
 * setup. A row counts as filled only when U_SysNumber is non-zero.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Core.Structures;

namespace CylaLia.ProcessForce.API.Documents.QualityControl.Complaint
{
    class ComplaintSerialNumbers : ChildBeans, IComplaintSerialNumbers
    {

  
         #region UDF

        /// <summary>
        /// The key string is the only link between a property and its stored value, so each key
        /// must match the property name exactly.
        /// </summary>
        public int DocEntry
        {
            get
            {
                return FieldDictionary["DocEntry"].Value;
            }
            set { FieldDictionary["DocEntry"].Value = value; }
        }
        public int LineId
        {
            get
            {
                return FieldDictionary["LineId"].Value;
            }
            set { FieldDictionary["LineId"].Value = value; }
        }
        public int LogInst
        {
            get
            {
                return FieldDictionary["LogInst"].Value;
            }
            set { FieldDictionary["LogInst"].Value = value; }
        }
        public string Object
        {
            get
            {
                return FieldDictionary["Object"].Value;
            }
            set { FieldDictionary["Object"].Value = value; }
        }
        public int U_ComplaintNo
        {
            get
            {
                return FieldDictionary["U_ComplaintNo"].Value;
            }
            set { FieldDictionary["U_ComplaintNo"].Value = value; }
        }
        public int U_SysNumber
        {
            get
            {
                return FieldDictionary["U_SysNumber"].Value;
            }
            set { FieldDictionary["U_SysNumber"].Value = value; }
        }
        public int VisOrder
        {
            get
            {
                return FieldDictionary["VisOrder"].Value;
            }
            set { FieldDictionary["VisOrder"].Value = value; }
        }


        /// <summary>
        /// These three keys match the first argument of the declarations added in InitChild, which
        /// pair each key with a column name and a string type.
        /// </summary>
        public string DS_BatchNumber {
            get
            {
                return FieldDictionary["DS_BatchNumber"].Value;
            }
            set { FieldDictionary["DS_BatchNumber"].Value = value; }
        }

        public string DS_InternalSerialNumber
        {
            get
            {
                return FieldDictionary["DS_InternalSerialNumber"].Value;
            }
            set { FieldDictionary["DS_InternalSerialNumber"].Value = value; }
        }

        public string DS_ManufacturerSerialNumber
        {
            get
            {
                return FieldDictionary["DS_ManufacturerSerialNumber"].Value;
            }
            set { FieldDictionary["DS_ManufacturerSerialNumber"].Value = value; }
        }



        #endregion

        /// <summary>
        /// Hides the base enumerator so that foreach over this collection yields
        /// IComplaintSerialNumbers items.
        /// </summary>
        public new IEnumerator<IComplaintSerialNumbers> GetEnumerator()
        {
            return new ChildBeansEnum<IComplaintSerialNumbers>(this);
        }

        /// <summary>
        /// Non-generic enumeration goes through the typed enumerator, so both paths share one
        /// implementation.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>
        /// Each constructor passes its arguments straight to the matching ChildBeans constructor
        /// and adds no setup of its own.
        /// </summary>
        public ComplaintSerialNumbers(ChildBeans childBeans) : base(childBeans)
        {

        }

        public ComplaintSerialNumbers(bool master) : base(master) { }

        

        public ComplaintSerialNumbers(bool master, IUDOBean masterbean) : base(master, masterbean) { }

        

        public override void InitChild()
        {
            // base.InitChild runs only after RowNumUDS and the three declarations are set.
            RowNumUDS = "SnRowDs";
            UDSDeclaration.Add(new UDSDeclaration("DS_ManufacturerSerialNumber", "SuppSerial", typeof(string)));
            UDSDeclaration.Add(new UDSDeclaration("DS_BatchNumber", "BatchId", typeof(string)));
            UDSDeclaration.Add(new UDSDeclaration("DS_InternalSerialNumber", "IntrSerial", typeof(string)));
            base.InitChild();
        }

        /// <summary>
        /// A row whose only value is DS_BatchNumber, with U_SysNumber still 0, is not counted as
        /// filled.
        /// </summary>
        public override bool IsRowFilled()
        {
            return U_SysNumber != 0;
        }
    }
}
