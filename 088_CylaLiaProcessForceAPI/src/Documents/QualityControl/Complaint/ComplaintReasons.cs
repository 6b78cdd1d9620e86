/*
 * Holds the reason rows of a quality-control complaint as a ChildBeans collection, and exposes the
 * current row's fields as typed properties that read and write FieldDictionary entries by name.
 * InitChild registers two extra string fields before the base initialization runs. IsRowFilled
 * treats a row as filled only when it has a reason code. Enumeration goes through ChildBeansEnum,
 * so callers see each row as IComplaintReasons.
 */
using System;
using System.Collections.Generic;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Core.Structures;
using CylaLia.ProcessForce.API.Exceptions;

namespace CylaLia.ProcessForce.API.Documents.QualityControl.Complaint
{
    internal class ComplaintReasons : ChildBeans, IComplaintReasons
    {
        /// <summary>
        /// Each constructor only forwards its arguments to the matching ChildBeans constructor and
        /// keeps no state of its own.
        /// </summary>
        public ComplaintReasons(ChildBeans childBeans) : base(childBeans) { }
        public ComplaintReasons(bool master) : base(master) { }
        public ComplaintReasons(bool master, IUDOBean masterbean) : base(master, masterbean) { }

        /// <summary>
        /// Both declarations are added to UDSDeclaration before base.InitChild is called, so they
        /// are already in the list when the base initialization runs.
        /// </summary>
        public override void InitChild()
        {            
            RowNumUDS = "RsnRowDs";
            // The first argument, DS_RsnName, is the same key the DS_RsnName property uses in
            // FieldDictionary.
            UDSDeclaration rsnNameDeclaration = new UDSDeclaration("DS_RsnName", "RsnNamDs", typeof(string));
            this.UDSDeclaration.Add(rsnNameDeclaration);
            UDSDeclaration reasonTableCodeDeclaration = new UDSDeclaration("DS_ReasonTableCode", "RsnTCdDs", typeof(string));
            this.UDSDeclaration.Add(reasonTableCodeDeclaration);
            base.InitChild();
        }

        /// <summary>
        /// Returns true only when U_RsnCode is neither null nor empty: an empty string gives false,
        /// while a single space gives true.
        /// </summary>
        public override bool IsRowFilled()
        {            
            bool filled;
            if (!string.IsNullOrEmpty(U_RsnCode))
                filled = true;
            else filled = false;
            return filled;
        }
        public int DocEntry
        {
            get
            {
                return this.FieldDictionary["DocEntry"].Value;
            }
            set
            {
                this.FieldDictionary["DocEntry"].Value = value;
            }
        }
      
        /// <summary>
        /// Backed by the field declared as DS_ReasonTableCode in InitChild.
        /// </summary>
        public string DS_ReasonTableCode
        {
            get
            {
                return this.FieldDictionary["DS_ReasonTableCode"].Value;
            }
            set
            {
                this.FieldDictionary["DS_ReasonTableCode"].Value = value;
            }
        }

        public string DS_RsnName
        {
            get
            {
                return this.FieldDictionary["DS_RsnName"].Value;
            }
            set
            {
                this.FieldDictionary["DS_RsnName"].Value = value;
            }
        }

        public int LineId
        {
            get
            {
                return this.FieldDictionary["LineId"].Value;
            }
            set
            {
                this.FieldDictionary["LineId"].Value = value;
            }
        }

        public int LogInst
        {
            get
            {
                return this.FieldDictionary["LogInst"].Value;
            }
            set
            {
                this.FieldDictionary["LogInst"].Value = value;
            }
        }

        public string Object
        {
            get
            {
                return this.FieldDictionary["Object"].Value;
            }
            set
            {
                this.FieldDictionary["Object"].Value = value;
            }
        }

        public int U_ComplaintNo
        {
            get
            {
                return this.FieldDictionary["U_ComplaintNo"].Value;
            }
            set
            {
                this.FieldDictionary["U_ComplaintNo"].Value = value;
            }
        }

        /// <summary>
        /// IsRowFilled reads this value to decide whether the row counts as filled.
        /// </summary>
        public string U_RsnCode
        {
            get
            {
                return this.FieldDictionary["U_RsnCode"].Value;
            }
            set
            {
                this.FieldDictionary["U_RsnCode"].Value = value;
            }
        }

        public int VisOrder
        {
            get
            {
                return this.FieldDictionary["VisOrder"].Value;
            }
            set
            {
                this.FieldDictionary["VisOrder"].Value = value;
            }
        }

        /// <summary>
        /// The new keyword hides the base GetEnumerator, so a foreach over this type yields
        /// IComplaintReasons items.
        /// </summary>
        public new IEnumerator<IComplaintReasons> GetEnumerator()
        {
            return new ChildBeansEnum<IComplaintReasons>(this);
        }

        /// <summary>
        /// The non-generic interface method delegates to the generic one, so both enumeration paths
        /// use the same ChildBeansEnum.
        /// </summary>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
