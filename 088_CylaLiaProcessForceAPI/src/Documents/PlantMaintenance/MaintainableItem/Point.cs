/*
 * Holds one child row of point data under a parent record, keeping every value in the shared
 * FieldDictionary and filling related lookup fields when a code field changes. InitChild maps the
 * row-number column and subscribes OnValueChanged to ValueChanged, which routes five property
 * names to their own handlers. Each handler loads the referenced record by key through
 * UdoFactoryClass and, when GetByKey returns 0, copies that record's description, class or
 * category into this row. If the load throws, the handler blanks the code that triggered it. A row
 * counts as filled only when U_PointId is non-empty.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Core.Structures;
using CylaLia.ProcessForce.API.Documents.CommonMasterData.Category;
using CylaLia.ProcessForce.API.Documents.CommonMasterData.Class;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.Inspection.MESInspectionPoint;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.Inspection.PointType;
using CylaLia.ProcessForce.API.Core.Factory;

namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintainableItem
{
    /// <summary>
    /// The three constructors only pass their arguments on to ChildBeans; all row state lives in
    /// the base class.
    /// </summary>
    internal class Point : ChildBeans, IPoint
    {
        public Point(bool master, IUDOBean bean) : base(master, bean) { }
        public Point(bool master) : base(master) { }
        public Point(ChildBeans b) : base(b) { }

        #region IEnumberable implementation

        /// <summary>
        /// Converts the zero-based CurrentPos to a one-based string, so CurrentPos 0 gives "1" and
        /// CurrentPos 4 gives "5".
        /// </summary>
        public string UdsRowNo
        {
            get { return (CurrentPos + 1).ToString(); }
        }

        /// <summary>
        /// Hides the base enumerator so that foreach yields IPoint rows, walking this same object
        /// through ChildBeansEnum.
        /// </summary>
        public new IEnumerator<IPoint> GetEnumerator()
        {
            return new ChildBeansEnum<IPoint>(this);
        }
        /// <summary>
        /// The non-generic form forwards to the typed enumerator, so both kinds of iteration walk
        /// the same rows.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
        #endregion

        /// <summary>
        /// Maps UdsRowNo to the MIT4_RowNo column and names the same column as the row-number
        /// field. The handler is subscribed here, so lookups run only after InitChild has been
        /// called.
        /// </summary>
        public override void InitChild()
        {
            List_DynamicFields.Add("UdsRowNo", "MIT4_RowNo");

            RowNumUDS = "MIT4_RowNo";

            ValueChanged += OnValueChanged;
        }

        /// <summary>
        /// Only U_PointId decides this: a null or empty id marks the row as blank, whatever the
        /// other fields hold.
        /// </summary>
        public override bool IsRowFilled()
        {
            if (!string.IsNullOrEmpty(U_PointId))
                return true;
            return false;
        }

        /// <summary>
        /// The switch compares exact property-name strings. Any other property, including the
        /// description fields the handlers write, falls to default and is ignored.
        /// </summary>
        private void OnValueChanged(object sender, PropertyChangedEventArgs eventArgs)
        {
            switch (eventArgs.PropertyName)
            {
                case "U_PointType":
                    OnU_PointTypeChanged(sender, eventArgs);
                    break;
                case "U_ClassCode":
                    OnU_ClassCodeChanged(sender, eventArgs);
                    break;
                case "U_LinkedMICategory":
                    OnU_LinkedMICategoryCodeChanged(sender, eventArgs);
                    break;
                case "U_LinkedMICode":
                    OnU_LinkedMICodeChanged(sender, eventArgs);
                    break;
                case "U_MESIPCode":
                    OnU_MESIPCodeChanged(sender, eventArgs);
                    break;
                default:
                    break;

            }
        }

        /// <summary>
        /// The empty check stops the handler when the code is cleared, and that includes the clear
        /// done in the catch block below. When GetByKey returns anything other than 0, the
        /// description and class code keep their old values.
        /// </summary>
        private void OnU_PointTypeChanged(object sender, PropertyChangedEventArgs eventArgs)
        {
            if (string.IsNullOrEmpty(U_PointType))
                return;
            try
            {
                // The as cast gives null if the factory returns some other type, so the next call
                // throws and the catch block clears U_PointType.
                IPointType o = UdoFactoryClass.CreateDocument(Token, ObjectTypes.InspectionPointType) as IPointType;
                if (o.GetByKey(U_PointType) == 0)
                {
                    U_PointTypeDescription = o.U_Description;
                    // This writes U_ClassCode, a property that OnValueChanged also handles. If
                    // this setter raises ValueChanged, U_ClassDescription is then filled from the
                    // new class code.
                    U_ClassCode = o.U_ClassCode;
                }
            }
            catch (Exception)
            {
                U_PointType = "";
            }
        }
        /// <summary>
        /// Looks up the class and fills only U_ClassDescription. An empty code returns early and
        /// leaves the old description in place.
        /// </summary>
        private void OnU_ClassCodeChanged(object sender, PropertyChangedEventArgs eventArgs)
        {
            if (string.IsNullOrEmpty(U_ClassCode))
                return;
            try
            {
                IClass o = UdoFactoryClass.CreateDocument(Token, ObjectTypes.Class) as IClass;
                if (o.GetByKey(U_ClassCode) == 0)
                {
                    U_ClassDescription = o.U_Description;
                }
            }
            catch (Exception)
            {
                U_ClassCode = "";
            }
        }
        /// <summary>
        /// Copies the category's class code into U_LinkedMIClassCode. A failed load clears
        /// U_LinkedMICategory.
        /// </summary>
        private void OnU_LinkedMICategoryCodeChanged(object sender, PropertyChangedEventArgs eventArgs)
        {
            if (string.IsNullOrEmpty(U_LinkedMICategory))
                return;
            try
            {
                ICategory o = UdoFactoryClass.CreateDocument(Token, ObjectTypes.Category) as ICategory;
                if (o.GetByKey(U_LinkedMICategory) == 0)
                {
                    U_LinkedMIClassCode = o.U_ClassCode;
                }
            }
            catch (Exception)
            {
                U_LinkedMICategory = "";
            }
        }
        /// <summary>
        /// Fills both the linked class code and the linked category from the maintainable item. If
        /// setting U_LinkedMICategory raises ValueChanged, the category handler then sets
        /// U_LinkedMIClassCode again, this time from the category.
        /// </summary>
        private void OnU_LinkedMICodeChanged(object sender, PropertyChangedEventArgs eventArgs)
        {
            if (string.IsNullOrEmpty(U_LinkedMICode))
                return;
            try
            {
                IMaintainableItem o = UdoFactoryClass.CreateDocument(Token, ObjectTypes.MaintainableItem) as IMaintainableItem;
                if (o.GetByKey(U_LinkedMICode) == 0)
                {
                    U_LinkedMIClassCode = o.U_MIClass;
                    U_LinkedMICategory = o.U_MICategory;
                }
            }
            catch (Exception)
            {
                U_LinkedMICode = "";
            }
        }
        /// <summary>
        /// Copies the description and category of the MES inspection point. A failed load clears
        /// U_MESIPCode, and the empty check then stops any further lookup.
        /// </summary>
        private void OnU_MESIPCodeChanged(object sender, PropertyChangedEventArgs eventArgs)
        {
            if (string.IsNullOrEmpty(U_MESIPCode))
                return;
            try
            {
                IMESInspectionPoint o = UdoFactoryClass.CreateDocument(Token, ObjectTypes.MESInspectionPoint) as IMESInspectionPoint;
                if (o.GetByKey(U_MESIPCode) == 0)
                {
                    U_MESIPDescription = o.U_Description;
                    U_MESIPCategory = o.U_Category;

                }
            }
            catch (Exception)
            {
                U_MESIPCode = "";
            }
        }

        #region Properties

        /// <summary>
        /// Each property reads and writes the FieldDictionary entry whose key matches the property
        /// name, so renaming a property does not rename its key.
        /// </summary>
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


        /// <summary>
        /// This is the only field that IsRowFilled checks.
        /// </summary>
        public string U_PointId
        {
            get { return FieldDictionary["U_PointId"].Value; }
            set { FieldDictionary["U_PointId"].Value = value; }
        }


        public string U_PointDescription
        {
            get { return FieldDictionary["U_PointDescription"].Value; }
            set { FieldDictionary["U_PointDescription"].Value = value; }
        }


        /// <summary>
        /// Assigning a value starts the point-type lookup through OnValueChanged.
        /// </summary>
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

        /// <summary>
        /// Can be set directly or filled by the point-type lookup, and either way it drives the
        /// class lookup.
        /// </summary>
        public string U_ClassCode
        {
            get { return FieldDictionary["U_ClassCode"].Value; }
            set { FieldDictionary["U_ClassCode"].Value = value; }
        }


        public string U_ClassDescription
        {
            get { return FieldDictionary["U_ClassDescription"].Value; }
            set { FieldDictionary["U_ClassDescription"].Value = value; }
        }

        public string U_MESIPCode
        {
            get { return FieldDictionary["U_MESIPCode"].Value; }
            set { FieldDictionary["U_MESIPCode"].Value = value; }
        }


        public string U_MESIPDescription
        {
            get { return FieldDictionary["U_MESIPDescription"].Value; }
            set { FieldDictionary["U_MESIPDescription"].Value = value; }
        }


        public string U_MESIPCategory
        {
            get { return FieldDictionary["U_MESIPCategory"].Value; }
            set { FieldDictionary["U_MESIPCategory"].Value = value; }
        }


        public string U_TechnologicalSetUp
        {
            get { return FieldDictionary["U_TechnologicalSetUp"].Value; }
            set { FieldDictionary["U_TechnologicalSetUp"].Value = value; }
        }


        /// <summary>
        /// Assigning a value starts a lookup that overwrites both U_LinkedMIClassCode and
        /// U_LinkedMICategory.
        /// </summary>
        public string U_LinkedMICode
        {
            get { return FieldDictionary["U_LinkedMICode"].Value; }
            set { FieldDictionary["U_LinkedMICode"].Value = value; }
        }


        public string U_LinkedMIClassCode
        {
            get { return FieldDictionary["U_LinkedMIClassCode"].Value; }
            set { FieldDictionary["U_LinkedMIClassCode"].Value = value; }
        }


        /// <summary>
        /// Can be written by the user or by the linked-item lookup, and it has its own category
        /// lookup handler.
        /// </summary>
        public string U_LinkedMICategory
        {
            get { return FieldDictionary["U_LinkedMICategory"].Value; }
            set { FieldDictionary["U_LinkedMICategory"].Value = value; }
        }
        #endregion
    }
}
