/*
 * Exposes rows of a maintenance order's activity child collection, reading and writing each value
 * through the base class's FieldDictionary under its column name. The same class serves as the row
 * accessor and as an enumerable over rows, because it hands itself to ChildBeansEnum. The row
 * number is derived from the current position. A row counts as filled only once it has an activity
 * id.
 */
using System.Collections;
using System.Collections.Generic;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrder

{

    internal class Activity : ChildBeans, IActivity

    {

        public Activity(bool master, IUDOBean bean) : base(master, bean)



        {

        }

        public Activity(bool master) : base(master)
        {
        }

        public Activity(ChildBeans b) : base(b)

        {

        }

        public string UdsRowNo
        {
            // Row numbers are one-based: a CurrentPos of 0 yields "1".
            get { return (CurrentPos + 1).ToString(); }
        }

    
        public IEnumerator<IActivity> GetEnumerator()
        {
            // The enumerator is given this instance itself, so enumeration and the property
            // accessors work on one object.
            return new ChildBeansEnum<IActivity>(this);
        }

        IEnumerator IEnumerable.GetEnumerator()

        {

            // Non-generic enumeration delegates to the generic enumerator, so both yield the same
            // sequence.
            return GetEnumerator();

        }

        public override void InitChild()
        {
            // The computed UdsRowNo property is mapped to the column name also stored in
            // RowNumUDS, so the two strings must stay identical.
            List_DynamicFields.Add("UdsRowNo", "MTR6_RowNo");
            RowNumUDS = "MTR6_RowNo";
        }

        public override bool IsRowFilled()
        {
            // Only U_ActivityId decides fullness: a row with other fields set but a null or empty
            // activity id counts as unfilled.
            return !string.IsNullOrEmpty(U_ActivityId);
        }
        
        /// <summary>
        /// These system fields have getters only, while the U_ fields below also allow assignment.
        /// </summary>
        public int DocEntry => FieldDictionary["DocEntry"].Value;

        public int LineId => FieldDictionary["LineId"].Value;

        public int VisOrder => FieldDictionary["VisOrder"].Value;

        public string Object => FieldDictionary["Object"].Value;

        public int LogInst => FieldDictionary["LogInst"].Value;

        public string U_ActivityId
        {

            get => FieldDictionary["U_ActivityId"].Value;
            set => FieldDictionary["U_ActivityId"].Value = value;
        }

        public string U_CardCode
        {

            get => FieldDictionary["U_CardCode"].Value;
            set => FieldDictionary["U_CardCode"].Value = value;
        }

        public string U_ActionType
        {

            get => FieldDictionary["U_ActionType"].Value;
            set => FieldDictionary["U_ActionType"].Value = value;
        }

        public string U_ContactType
        {

            get => FieldDictionary["U_ContactType"].Value;
            set => FieldDictionary["U_ContactType"].Value = value;
        }

        public string U_ContactSubject
        {

            get => FieldDictionary["U_ContactSubject"].Value;
            set => FieldDictionary["U_ContactSubject"].Value = value;
        }

        public string U_Priority
        {

            get => FieldDictionary["U_Priority"].Value;
            set => FieldDictionary["U_Priority"].Value = value;
        }

        public string U_Details
        {

            get => FieldDictionary["U_Details"].Value;
            set => FieldDictionary["U_Details"].Value = value;
        }
    }
}
