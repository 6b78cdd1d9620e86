/*
 * Represents one order row of a manufacturing order wizard as a child row. Each stored field is
 * exposed as a typed property that reads and writes the matching entry in the inherited
 * FieldDictionary by its field name. Rows are enumerated through ChildBeansEnum, and a row counts
 * as filled once it has an item code. Change tracking only works after InitChild has hooked the
 * inherited ValueChanged event; from then on, a change to any field outside a short exclusion list
 * turns IsDirty on. Within this class that flag only ever moves from false to true.
 */
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.ProcessForce.API.Core.Structures;
using CylaLia.ProcessForce.API.Documents.ManufacturingOrder;

using System;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.ProcessForce.API.Documents.ManufacturingOrderWizard
{
    /// <summary>
    /// Inherits row storage, the ValueChanged event and the master/child wiring from ChildBeans.
    /// The properties below add no logic beyond the field-name lookup, so the string key in each
    /// one must match the stored field name exactly.
    /// </summary>
    class ManufacturingOrderWizardOrders : ChildBeans, IManufacturingOrderWizardOrders
    {
        /// <summary>
        /// Set by OnValueChanged and exposed through IsDirty. It starts false for each new instance
        /// and nothing in this class clears it, so once a tracked field changes it stays true for
        /// the life of the object.
        /// </summary>
        private bool _isDirty = false;

        /// <summary>
        /// Field names whose changes do not mark the row dirty. Matching uses List.Contains, which
        /// is exact and case-sensitive, so a name differing in case from the raised PropertyName
        /// would still set the flag. For example, a change to U_Series leaves IsDirty false, while
        /// a change to U_Quantity sets it.
        /// </summary>
        private readonly List<string> _notMarkingChanges = new List<string>
        {
            "U_Create",
            "U_Classification",
            "U_Series"
        };

        /// <summary>
        /// Each constructor only forwards to the matching ChildBeans constructor. No handler is
        /// attached here, so IsDirty will not react to changes until InitChild runs.
        /// </summary>
        public ManufacturingOrderWizardOrders(bool master) : base(master)
        {
        }

        public ManufacturingOrderWizardOrders(ChildBeans childBeans) : base(childBeans)
        {
        }

        public ManufacturingOrderWizardOrders(bool master, IUDOBean masterBean) : base(master, masterBean)
        {
        }

        /// <summary>
        /// Only the property name is inspected, and old and new values are not compared, so any
        /// event for a name outside the exclusion list counts as a change.
        /// </summary>
        private void OnValueChanged(object sender, PropertyChangedEventArgs eventargs)
        {
            if (_notMarkingChanges.Contains(eventargs.PropertyName))
                return;
            _isDirty = true;
        }

        /// <summary>
        /// Subscribes OnValueChanged to the inherited event. Each call adds another subscription; a
        /// repeated call only makes the handler set the same flag again, so the value of IsDirty
        /// comes out the same.
        /// </summary>
        public override void InitChild()
        {
            this.ValueChanged += OnValueChanged;
        }
        /// <summary>
        /// Read-only, so callers can observe the flag but cannot reset it through this property.
        /// </summary>
        public bool IsDirty
        {
            get
            {
                return _isDirty;
            }            
        }
        /// <summary>
        /// Hides the base enumerator with one typed to the interface, so a foreach over this class
        /// yields IManufacturingOrderWizardOrders items produced by ChildBeansEnum.
        /// </summary>
        public new IEnumerator<IManufacturingOrderWizardOrders> GetEnumerator()
        {
            return new ChildBeansEnum<IManufacturingOrderWizardOrders>(this);
        }

        /// <summary>
        /// The non-generic IEnumerable path delegates to the typed GetEnumerator above, so both
        /// ways of enumerating walk the rows through the same ChildBeansEnum.
        /// </summary>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        /// <summary>
        /// A row's fill state depends on the item code alone. Null or an empty string makes it
        /// unfilled, while whitespace such as a single space counts as filled.
        /// </summary>
        public override bool IsRowFilled()
        {
            return !string.IsNullOrEmpty(U_ItemCode);
        }

        /// <summary>
        /// Each property maps one-to-one to the FieldDictionary entry of the same name. The stored
        /// Value is returned and assigned without an explicit cast, so its type must convert to the
        /// property type.
        /// </summary>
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
        /// <summary>
        /// Object and LogInst have getters only, so through this class they can be read but not
        /// assigned.
        /// </summary>
        public string Object
        {
            get
            {
                return FieldDictionary["Object"].Value;
            }
        }
        public int LogInst
        {
            get
            {
                return FieldDictionary["LogInst"].Value;
            }
        }
        /// <summary>
        /// U_IsParent and U_IsIndirectParent are separate YesNoType fields; setting one does not
        /// update the other.
        /// </summary>
        public YesNoType U_IsParent
        {
            get
            {
                return FieldDictionary["U_IsParent"].Value;
            }
            set
            {
                FieldDictionary["U_IsParent"].Value = value;
            }
        }
        public YesNoType U_IsIndirectParent
        {
            get
            {
                return FieldDictionary["U_IsIndirectParent"].Value;
            }
            set
            {
                FieldDictionary["U_IsIndirectParent"].Value = value;
            }
        }
        public int U_BaseLineNum
        {
            get
            {
                return FieldDictionary["U_BaseLineNum"].Value;
            }
            set
            {
                FieldDictionary["U_BaseLineNum"].Value = value;
            }
        }

        public int U_Priority
        {
            get
            {
                return FieldDictionary["U_Priority"].Value;
            }
            set
            {
                FieldDictionary["U_Priority"].Value = value;
            }
        }
        public int U_Level
        {
            get
            {
                return FieldDictionary["U_Level"].Value;
            }
            set
            {
                FieldDictionary["U_Level"].Value = value;
            }
        }
        /// <summary>
        /// U_BaseQty, U_CreatedQty and U_Quantity are stored independently; no property here
        /// derives one quantity from another.
        /// </summary>
        public double U_BaseQty
        {
            get
            {
                return FieldDictionary["U_BaseQty"].Value;
            }
            set
            {
                FieldDictionary["U_BaseQty"].Value = value;
            }
        }
        public double U_CreatedQty
        {
            get
            {
                return FieldDictionary["U_CreatedQty"].Value;
            }
            set
            {
                FieldDictionary["U_CreatedQty"].Value = value;
            }
        }
        public double U_Quantity
        {
            get
            {
                return FieldDictionary["U_Quantity"].Value;
            }
            set
            {
                FieldDictionary["U_Quantity"].Value = value;
            }
        }
        /// <summary>
        /// U_Create is on the exclusion list, so toggling it does not make IsDirty true.
        /// </summary>
        public YesNoType U_Create
        {
            get
            {
                return FieldDictionary["U_Create"].Value;
            }
            set
            {
                FieldDictionary["U_Create"].Value = value;
            }
        }
        /// <summary>
        /// U_Classification is also excluded from dirty tracking, so changing it leaves IsDirty as
        /// it was.
        /// </summary>
        public string U_Classification
        {
            get
            {
                return FieldDictionary["U_Classification"].Value;
            }
            set
            {
                FieldDictionary["U_Classification"].Value = value;
            }
        }
        /// <summary>
        /// Drives IsRowFilled: setting this to null or an empty string makes the row count as
        /// unfilled.
        /// </summary>
        public string U_ItemCode
        {
            get
            {
                return FieldDictionary["U_ItemCode"].Value;
            }
            set
            {
                FieldDictionary["U_ItemCode"].Value = value;
            }
        }
        public int U_ItmsGrpCode
        {
            get
            {
                return FieldDictionary["U_ItmsGrpCode"].Value;
            }
            set
            {
                FieldDictionary["U_ItmsGrpCode"].Value = value;
            }
        }
        public string U_Revision
        {
            get
            {
                return FieldDictionary["U_Revision"].Value;
            }
            set
            {
                FieldDictionary["U_Revision"].Value = value;
            }
        }
        /// <summary>
        /// Date and time are held in two separate DateTime fields here, as in the planned,
        /// scheduled and recommended pairs below; this class does not combine them.
        /// </summary>
        public DateTime U_RequiredDate
        {
            get
            {
                return FieldDictionary["U_RequiredDate"].Value;
            }
            set
            {
                FieldDictionary["U_RequiredDate"].Value = value;
            }
        }
        public DateTime U_RequiredTime
        {
            get
            {
                return FieldDictionary["U_RequiredTime"].Value;
            }
            set
            {
                FieldDictionary["U_RequiredTime"].Value = value;
            }
        }
        public DateTime U_PlannedStartDate
        {
            get
            {
                return FieldDictionary["U_PlannedStartDate"].Value;
            }
            set
            {
                FieldDictionary["U_PlannedStartDate"].Value = value;
            }
        }
        public DateTime U_PlannedEndDate
        {
            get
            {
                return FieldDictionary["U_PlannedEndDate"].Value;
            }
            set
            {
                FieldDictionary["U_PlannedEndDate"].Value = value;
            }
        }
        public DateTime U_PlannedStartTime
        {
            get
            {
                return FieldDictionary["U_PlannedStartTime"].Value;
            }
            set
            {
                FieldDictionary["U_PlannedStartTime"].Value = value;
            }
        }
        public DateTime U_PlannedEndTime
        {
            get
            {
                return FieldDictionary["U_PlannedEndTime"].Value;
            }
            set
            {
                FieldDictionary["U_PlannedEndTime"].Value = value;
            }
        }
        public DateTime U_ScheduledDate
        {
            get
            {
                return FieldDictionary["U_ScheduledDate"].Value;
            }
            set
            {
                FieldDictionary["U_ScheduledDate"].Value = value;
            }
        }
        public DateTime U_ScheduledTime
        {
            get
            {
                return FieldDictionary["U_ScheduledTime"].Value;
            }
            set
            {
                FieldDictionary["U_ScheduledTime"].Value = value;
            }
        }
        public DateTime U_RecommendedStartDate
        {
            get
            {
                return FieldDictionary["U_RecommendedStartDate"].Value;
            }
            set
            {
                FieldDictionary["U_RecommendedStartDate"].Value = value;
            }
        }
        public DateTime U_RecommendedStartTime
        {
            get
            {
                return FieldDictionary["U_RecommendedStartTime"].Value;
            }
            set
            {
                FieldDictionary["U_RecommendedStartTime"].Value = value;
            }
        }
        public DateTime U_RecommendedEndDate
        {
            get
            {
                return FieldDictionary["U_RecommendedEndDate"].Value;
            }
            set
            {
                FieldDictionary["U_RecommendedEndDate"].Value = value;
            }
        }
        public DateTime U_RecommendedEndTime
        {
            get
            {
                return FieldDictionary["U_RecommendedEndTime"].Value;
            }
            set
            {
                FieldDictionary["U_RecommendedEndTime"].Value = value;
            }
        }
        public string U_Warehouse
        {
            get
            {
                return FieldDictionary["U_Warehouse"].Value;
            }
            set
            {
                FieldDictionary["U_Warehouse"].Value = value;
            }
        }
        public double U_Factor
        {
            get
            {
                return FieldDictionary["U_Factor"].Value;
            }
            set
            {
                FieldDictionary["U_Factor"].Value = value;
            }
        }
        public string U_BOMCode
        {
            get
            {
                return FieldDictionary["U_BOMCode"].Value;
            }
            set
            {
                FieldDictionary["U_BOMCode"].Value = value;
            }
        }
        public string U_RtgCode
        {
            get
            {
                return FieldDictionary["U_RtgCode"].Value;
            }
            set
            {
                FieldDictionary["U_RtgCode"].Value = value;
            }
        }
        /// <summary>
        /// U_Status uses MORWizardOrderStatus and U_OrderStatus uses ManufacturingOrderStatus. Each
        /// is stored under its own key, and setting one does not change the other.
        /// </summary>
        public MORWizardOrderStatus U_Status
        {
            get
            {
                return FieldDictionary["U_Status"].Value;
            }
            set
            {
                FieldDictionary["U_Status"].Value = value;
            }
        }
        public ManufacturingOrderStatus U_OrderStatus
        {
            get
            {
                return FieldDictionary["U_OrderStatus"].Value;
            }
            set
            {
                FieldDictionary["U_OrderStatus"].Value = value;
            }
        }
        /// <summary>
        /// The third excluded name: changing U_Series does not mark the row dirty.
        /// </summary>
        public int U_Series
        {
            get
            {
                return FieldDictionary["U_Series"].Value;
            }
            set
            {
                FieldDictionary["U_Series"].Value = value;
            }
        }
        /// <summary>
        /// U_TargetEntry and U_TargetDocNum are stored as independent integers; nothing here keeps
        /// them consistent with each other.
        /// </summary>
        public int U_TargetEntry
        {
            get
            {
                return FieldDictionary["U_TargetEntry"].Value;
            }
            set
            {
                FieldDictionary["U_TargetEntry"].Value = value;
            }
        }
        public int U_TargetDocNum
        {
            get
            {
                return FieldDictionary["U_TargetDocNum"].Value;
            }
            set
            {
                FieldDictionary["U_TargetDocNum"].Value = value;
            }
        }
        /// <summary>
        /// U_LastErrorMsg is not excluded from tracking, so writing an error message marks the row
        /// dirty like any other tracked field.
        /// </summary>
        public string U_LastErrorMsg
        {
            get
            {
                return FieldDictionary["U_LastErrorMsg"].Value;
            }
            set
            {
                FieldDictionary["U_LastErrorMsg"].Value = value;
            }
        }
        public PF_MORSchedulingMthd U_SchedulingMtd
        {
            get
            {
                return FieldDictionary["U_SchedulingMtd"].Value;
            }
            set
            {
                FieldDictionary["U_SchedulingMtd"].Value = value;
            }
        }
        public string U_ParentType
        {
            get
            {
                return FieldDictionary["U_ParentType"].Value;
            }
            set
            {
                FieldDictionary["U_ParentType"].Value = value;
            }
        }
        /// <summary>
        /// U_ParentType, U_ParentKey and U_ParentLineNum are plain stored values; this class does
        /// not check that they refer to an existing row.
        /// </summary>
        public string U_ParentKey
        {
            get
            {
                return FieldDictionary["U_ParentKey"].Value;
            }
            set
            {
                FieldDictionary["U_ParentKey"].Value = value;
            }
        }
        public int U_ParentLineNum
        {
            get
            {
                return FieldDictionary["U_ParentLineNum"].Value;
            }
            set
            {
                FieldDictionary["U_ParentLineNum"].Value = value;
            }
        }
        public string U_Project
        {
            get
            {
                return FieldDictionary["U_Project"].Value;
            }
            set
            {
                FieldDictionary["U_Project"].Value = value;
            }
        }
        /// <summary>
        /// Last mapped field; like the others, it passes the value straight through to
        /// FieldDictionary.
        /// </summary>
        public string U_InvntryUom
        {
            get
            {
                return FieldDictionary["U_InvntryUom"].Value;
            }
            set
            {
                FieldDictionary["U_InvntryUom"].Value = value;
            }
        }
    }
}
