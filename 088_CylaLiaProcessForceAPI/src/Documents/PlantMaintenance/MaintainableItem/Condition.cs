/*
 * Holds the condition rows of a maintainable item as a child collection of a user-defined object
 * bean, with every property reading and writing a named entry in FieldDictionary. InitChild
 * registers a dynamic row-number field and subscribes OnValueChanged, so code lookups run only
 * after it has been called. When the point type, aspect or condition code changes, the matching
 * inspection master document is created through UdoFactoryClass and loaded by key, and its
 * description (plus the class code for conditions) is copied onto the row. A failed lookup that
 * throws clears the code that triggered it.
 */
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Core.Factory;
using CylaLia.ProcessForce.API.Core.Structures;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.Inspection.Aspect;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.Inspection.Condition;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.Inspection.PointType;
using PostSharp.Patterns.Diagnostics;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintainableItem
{
    [Log]
    internal class Condition : ChildBeans, ICondition
    {
        public Condition(bool master, IUDOBean bean) : base(master, bean)
        {
        }

        public Condition(bool master) : base(master)
        {
        }

        public Condition(ChildBeans b) : base(b)
        {
        }

        /// <summary>
        /// Hides the base enumerator so that foreach yields each row typed as ICondition; the
        /// non-generic IEnumerable version below forwards here.
        /// </summary>
        public new IEnumerator<ICondition> GetEnumerator()
        {
            return new ChildBeansEnum<ICondition>(this);
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();

        public override void InitChild()
        {
            // Maps the dynamic field name "UdsRowNo" to the "MIT7_RowNo" column, and RowNumUDS
            // names the same column, so the computed UdsRowNo value is tied to it.
            List_DynamicFields.Add("UdsRowNo", "MIT7_RowNo");
            RowNumUDS = "MIT7_RowNo";
            // Without this subscription, changing U_Condition, U_Aspect or U_PointType would leave
            // the description fields unfilled.
            ValueChanged += OnValueChanged;
        }
        private void OnValueChanged(object sender, CylaLia.ProcessForce.API.Core.Structures.PropertyChangedEventArgs eventArgs)
        {
            // Changes to any other property fall through the switch and trigger no lookup.
            switch (eventArgs.PropertyName)
            {
                case "U_Condition": OnU_ConditionChanged(sender, eventArgs); break;
                case "U_Aspect": OnU_AspectCodeChanged(sender, eventArgs); break;
                case "U_PointType": OnU_PointTypeChanged(sender, eventArgs); break;
            }
        }
        private void OnU_ConditionChanged(object sender, CylaLia.ProcessForce.API.Core.Structures.PropertyChangedEventArgs eventArgs)
        {
            // An empty code skips the lookup and leaves the previous description and class values
            // as they were.
            if (string.IsNullOrEmpty(U_Condition)) return;
            try
            {
                var condition = UdoFactoryClass.CreateDocument(Token, ObjectTypes.InspectionCondition) as CylaLia.ProcessForce.API.Documents.PlantMaintenance.Inspection.Condition.ICondition;
                // Only a return of 0 copies the master's values; any other result keeps the code
                // and leaves the old description and class in place.
                if (condition.GetByKey(U_Condition) == 0)
                {
                    U_ConditionDescription = condition.U_Description;
                    U_ConditionClass = condition.U_ClassCode;
                }
            }
            catch (System.Exception) { U_Condition = ""; }

        }
        private void OnU_AspectCodeChanged(object sender, CylaLia.ProcessForce.API.Core.Structures.PropertyChangedEventArgs eventArgs)
        {
            // As with conditions, an empty aspect code skips the lookup and keeps the old
            // description.
            if (string.IsNullOrEmpty(U_Aspect)) return;
            try
            {
                var condition = UdoFactoryClass.CreateDocument(Token, ObjectTypes.InspectionAspect) as Inspection.Aspect.IAspect;
                // Only U_Description is copied here, because aspects have no class code on this
                // row.
                if (condition.GetByKey(U_Aspect) == 0)
                    U_AspectDescription = condition.U_Description;
            }
            catch (System.Exception) { U_Aspect = ""; }

        }
        private void OnU_PointTypeChanged(object sender, CylaLia.ProcessForce.API.Core.Structures.PropertyChangedEventArgs eventArgs)
        {
            if (string.IsNullOrEmpty(U_PointType)) return;
            try
            {
                // Point types follow the same steps: load by key, copy the description only on a
                // return of 0, and blank the code if anything throws.
                var condition = UdoFactoryClass.CreateDocument(Token, ObjectTypes.InspectionPointType) as IPointType;
                if (condition.GetByKey(U_PointType) == 0)
                    U_PointTypeDescription = condition.U_Description;
            }
            catch (System.Exception) { U_PointType = ""; }
        }
        public override bool IsRowFilled()
        {
            // A row counts as filled only when it has a condition code; a point type or aspect by
            // itself does not make it filled.
            return !string.IsNullOrEmpty(this.U_Condition);
        }

        public string Code
        {
            get { return FieldDictionary["Code"].Value; }
            set { FieldDictionary["Code"].Value = value; }
        }

        public int LineId
        {
            get { return FieldDictionary["LineId"].Value; }
            set { FieldDictionary["LineId"].Value = value; }
        }

        public string Object
        {
            get { return FieldDictionary["Object"].Value; }
            set { FieldDictionary["Object"].Value = value; }
        }
        public int LogInst
        {
            get { return FieldDictionary["LogInst"].Value; }
            set { FieldDictionary["LogInst"].Value = value; }
        }
        public string U_PointType
        {
            get { return FieldDictionary["U_PointType"].Value; }
            set { FieldDictionary["U_PointType"].Value = value; }
        }
        public string U_PointTypeDescription
        {
            get { return FieldDictionary["U_PointTypeDescription"].Value; }
            set { FieldDictionary["U_PointTypeDescription"].Value = value; }
        }
        public string U_Aspect
        {
            get { return FieldDictionary["U_Aspect"].Value; }
            set { FieldDictionary["U_Aspect"].Value = value; }
        }
        public string U_AspectDescription
        {
            get { return FieldDictionary["U_AspectDescription"].Value; }
            set { FieldDictionary["U_AspectDescription"].Value = value; }
        }
        public string U_Condition
        {
            get { return FieldDictionary["U_Condition"].Value; }
            set { FieldDictionary["U_Condition"].Value = value; }
        }
        public string U_ConditionDescription
        {
            get { return FieldDictionary["U_ConditionDescription"].Value; }
            set { FieldDictionary["U_ConditionDescription"].Value = value; }
        }
        public string U_ConditionClass
        {
            get { return FieldDictionary["U_ConditionClass"].Value; }
            set { FieldDictionary["U_ConditionClass"].Value = value; }
        }
        /// <summary>
        /// Gives a one-based row number from the current position, so CurrentPos 0 yields "1" and
        /// CurrentPos 4 yields "5".
        /// </summary>
        public string UdsRowNo => (CurrentPos + 1).ToString();
    }
}
