/*
 * Exposes one child row collection of a maintainable item document as typed properties, each
 * reading and writing the value stored under a fixed key in the inherited FieldDictionary.
 * UdsRowNo is computed from the inherited CurrentPos, and InitChild registers it with the base
 * class under the name MIT3_RowNo. Enumeration wraps this same object in a ChildBeansEnum, and
 * IsRowFilled decides from U_ActivityId alone whether a row holds data.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using CylaLia.ProcessForce.API.Core;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintainableItem
{
    [Log]
    internal class Activity : ChildBeans, IActivity
    {
        public string Code
        {
            // The cast needs the stored value to be a string or null; null is returned as is.
            get { return (string) FieldDictionary["Code"].Value; }
            set { FieldDictionary["Code"].Value = value; }
        }

        public int LineId
        {
            // Unboxing needs a boxed int here, so a null or differently typed stored value throws
            // instead of giving 0.
            get { return (int) FieldDictionary["LineId"].Value; }
            set { FieldDictionary["LineId"].Value = value; }
        }

        public string Object
        {
            get { return (string) FieldDictionary["Object"].Value; }
            set { FieldDictionary["Object"].Value = value; }
        }

        public int LogInst
        {
            get { return (int) FieldDictionary["LogInst"].Value; }
            set { FieldDictionary["LogInst"].Value = value; }
        }

        public string U_ActivityId
        {
            get { return (string) FieldDictionary["U_ActivityId"].Value; }
            set { FieldDictionary["U_ActivityId"].Value = value; }
        }

        public string U_CardCode
        {
            get { return (string) FieldDictionary["U_CardCode"].Value; }
            set { FieldDictionary["U_CardCode"].Value = value; }
        }

        public string U_ActionType
        {
            get { return (string) FieldDictionary["U_ActionType"].Value; }
            set { FieldDictionary["U_ActionType"].Value = value; }
        }

        public string U_ContactType
        {
            get { return (string) FieldDictionary["U_ContactType"].Value; }
            set { FieldDictionary["U_ContactType"].Value = value; }
        }

        public string U_ContactSubject
        {
            get { return (string) FieldDictionary["U_ContactSubject"].Value; }
            set { FieldDictionary["U_ContactSubject"].Value = value; }
        }

        public string U_Priority
        {
            get { return (string) FieldDictionary["U_Priority"].Value; }
            set { FieldDictionary["U_Priority"].Value = value; }
        }

        public string U_Details
        {
            get { return (string) FieldDictionary["U_Details"].Value; }
            set { FieldDictionary["U_Details"].Value = value; }
        }

        #region Access Fields
        public string UdsRowNo
        {
            // CurrentPos is offset by one, so position 0 yields "1" and position 4 yields "5".
            get { return (CurrentPos + 1).ToString(); }
        } 
        #endregion

        public Activity(bool master, IUDOBean bean) : base(master, bean)
        {
        }

        public Activity(bool master) : base(master)
        {
        }

        public Activity(ChildBeans b) : base(b)
        {
        }

        public IEnumerator<IActivity> GetEnumerator()
        {
            // The enumerator receives this object itself, so it works over the same field state as
            // the properties.
            return new ChildBeansEnum<IActivity>(this);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public override void InitChild()
        {
            // The name given here is reused as RowNumUDS below, so the two must stay equal.
            List_DynamicFields.Add("UdsRowNo", "MIT3_RowNo");
            RowNumUDS = "MIT3_RowNo";
        }

        public override bool IsRowFilled()
        {
            // Only U_ActivityId is checked: null or "" makes the row unfilled, while whitespace
            // counts as filled.
            return !string.IsNullOrEmpty(U_ActivityId);
        }
    }
}
