/*
 * Represents one tool row of a maintenance order, with every value kept in the inherited
 * FieldDictionary under its field name. System fields are read-only here, while user fields are
 * read and written through the same dictionary. InitChild must run before the lookup handlers
 * work, because it registers the row-number dynamic field and subscribes to ValueChanged. After
 * that, setting U_ItemCode fills the item's name, revision, warehouse, unit of measure and issue
 * type, and setting U_MICode copies values from a loaded maintainable item. IsRowFilled decides
 * whether the row counts as filled.
 */
using CylaLia.Core.DI.Attributes;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrder
{
    [PostSharp.Patterns.Diagnostics.Log]
    internal class RouteTool : Core.ChildBeans, IRouteTool
    {
        #region properties

        #region system fields properties

        /// <summary>
        /// The system fields have getters only, so callers can read them but cannot assign them
        /// through this class.
        /// </summary>
        public int DocEntry
        {
            get { return FieldDictionary["DocEntry"].Value; }
        }

        public int LineId
        {
            get { return FieldDictionary["LineId"].Value; }
        }

        public int VisOrder
        {
            get { return FieldDictionary["VisOrder"].Value; }
        }

        public string Object
        {
            get { return FieldDictionary["Object"].Value; }
        }

        public int LogInst
        {
            get { return FieldDictionary["LogInst"].Value; }
        }

        #endregion system fields properties

        #region userfields properties

        public int U_MainOrderLineNo
        {
            get { return FieldDictionary["U_MainOrderLineNo"].Value; }
            set { FieldDictionary["U_MainOrderLineNo"].Value = value; }
        }

        public string U_ItemCode
        {
            get { return FieldDictionary["U_ItemCode"].Value; }
            set { FieldDictionary["U_ItemCode"].Value = value; }
        }

        public string U_ItemName
        {
            get { return FieldDictionary["U_ItemName"].Value; }
            set { FieldDictionary["U_ItemName"].Value = value; }
        }

        public string U_RevisionCode
        {
            get { return FieldDictionary["U_RevisionCode"].Value; }
            set { FieldDictionary["U_RevisionCode"].Value = value; }
        }

        public string U_MICode
        {
            get { return FieldDictionary["U_MICode"].Value; }
            set { FieldDictionary["U_MICode"].Value = value; }
        }

        public string U_MIName
        {
            get { return FieldDictionary["U_MIName"].Value; }
            set { FieldDictionary["U_MIName"].Value = value; }
        }

        public string U_SerialNo
        {
            get { return FieldDictionary["U_SerialNo"].Value; }
            set { FieldDictionary["U_SerialNo"].Value = value; }
        }

        public string U_EquipmentCard
        {
            get { return FieldDictionary["U_EquipmentCard"].Value; }
            set { FieldDictionary["U_EquipmentCard"].Value = value; }
        }

        public string U_Description
        {
            get { return FieldDictionary["U_Description"].Value; }
            set { FieldDictionary["U_Description"].Value = value; }
        }

        public double U_Quantity
        {
            get { return FieldDictionary["U_Quantity"].Value; }
            set { FieldDictionary["U_Quantity"].Value = value; }
        }

        public string U_UoM
        {
            get { return FieldDictionary["U_UoM"].Value; }
            set { FieldDictionary["U_UoM"].Value = value; }
        }

        public string U_WhsCode
        {
            get { return FieldDictionary["U_WhsCode"].Value; }
            set { FieldDictionary["U_WhsCode"].Value = value; }
        }

        public string U_IssueType
        {
            get { return FieldDictionary["U_IssueType"].Value; }
            set { FieldDictionary["U_IssueType"].Value = value; }
        }

        public double U_Hours
        {
            get { return FieldDictionary["U_Hours"].Value; }
            set { FieldDictionary["U_Hours"].Value = value; }
        }

        public double U_TotalHours
        {
            get { return FieldDictionary["U_TotalHours"].Value; }
            set { FieldDictionary["U_TotalHours"].Value = value; }
        }

        public string U_MO
        {
            get { return FieldDictionary["U_MO"].Value; }
            set { FieldDictionary["U_MO"].Value = value; }
        }

        [TimeSpanType]
        public TimeSpan U_Duration
        {
            get { return FieldDictionary["U_Duration"].Value; }
            set { FieldDictionary["U_Duration"].Value = value; }
        }

        /// <summary>
        /// The parallel arrays pair the integers 1 and 2 with the codes "Y" and "N", and the
        /// declared default is No.
        /// </summary>
        [DefaultValue(Enumerators.YesNoType.No)]
        [EnumType(new int[] { 1, 2 }, new string[] { "Y", "N" }, 2)]
        public Enumerators.YesNoType U_Safety
        {
            get { return FieldDictionary["U_Safety"].Value; }
            set { FieldDictionary["U_Safety"].Value = value; }
        }

        #endregion userfields properties

        #endregion properties

        #region constructors

        public RouteTool(bool master, Core.IUDOBean bean) : base(master, bean)
        {
        }

        public RouteTool(bool master) : base(master)
        {
        }

        public RouteTool(Core.ChildBeans b) : base(b)
        {
        }

        #endregion constructors

        #region properties

        public string UdsRowNo
        {
            // Shifts the position by one when building the row number, for example CurrentPos 0
            // gives "1" and CurrentPos 4 gives "5".
            get { return (CurrentPos + 1).ToString(); }
        }

        #endregion properties

        #region methods

        #region members

        #region list methods

        /// <summary>
        /// Hides the base enumerator so that a foreach over a row yields typed IRouteTool items
        /// through ChildBeansEnum.
        /// </summary>
        public new IEnumerator<IRouteTool> GetEnumerator()
        {
            return new Core.ChildBeansEnum<IRouteTool>(this);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            // The non-generic interface forwards to the typed enumerator, so both kinds of
            // iteration walk the rows the same way.
            return (IEnumerator)GetEnumerator();
        }

        #endregion list methods

        #region special methods

        #region initChild

        public override void InitChild()
        {
            // Binds UdsRowNo to the MTR12RowNo dynamic field, and RowNumUDS gets the same name so
            // the row number and that field stay linked.
            List_DynamicFields.Add("UdsRowNo", "MTR12RowNo");
            RowNumUDS = "MTR12RowNo";
            // The handlers are attached only here, so changes made before InitChild run no
            // lookups.
            ValueChanged += OnValueChanged;
        }

        private void OnValueChanged(object sender, Core.Structures.PropertyChangedEventArgs eventArgs)
        {
            // Only the item code and the maintainable item code trigger lookups, and changes to
            // any other property are ignored.
            switch (eventArgs.PropertyName)
            {
                case nameof(U_ItemCode):
                    OnItemCodeChanged(sender, eventArgs);
                    break;

                case nameof(U_MICode):
                    OnU_MICodeChanged(sender, eventArgs);
                    break;
            }
        }

        private void OnItemCodeChanged(object sender, Core.Structures.PropertyChangedEventArgs eventArgs)
        {
            // An empty or null code returns at once and leaves the earlier name, revision,
            // warehouse and unit of measure unchanged.
            if (string.IsNullOrEmpty(U_ItemCode)) return;
            U_ItemName = CylaLia.Core.DI.Tools.ItemUtils.GetItemName(Token, U_ItemCode);
            U_RevisionCode = MaintainableItemTools.GetDefaultRevision(Token, U_ItemCode);
            // The result is read by position, with index 0 as the warehouse and index 1 as the
            // unit of measure.
            var whsUoM = MaintainableItemTools.GetItemDefaultWarehouseAndUoM(Token, U_ItemCode);
            U_WhsCode = whsUoM[0];
            U_UoM = whsUoM[1];
            // The issue type is set to "M" every time a non-empty item code is set, which
            // overwrites any earlier choice.
            U_IssueType = "M";
        }

        private void OnU_MICodeChanged(object sender, Core.Structures.PropertyChangedEventArgs eventArgs)
        {
            if (string.IsNullOrEmpty(U_MICode)) return;
            try
            {
                Core.IUDOBean UdoBean = CylaLia.ProcessForce.API.Core.Factory.UdoFactoryClass.CreateDocument(Token, API.Core.ObjectTypes.MaintainableItem);
                // The fields are copied only when GetByKey returns 0. For any other result the row
                // keeps its current values.
                if (UdoBean.GetByKey(U_MICode) == 0)
                {
                    var mi = (UdoBean as API.Documents.PlantMaintenance.MaintainableItem.IMaintainableItem);
                    U_MIName = mi.U_Description;
                    // U_ItemName and U_RevisionCode are assigned after U_ItemCode, so they end up
                    // holding the maintainable item's own values.
                    U_ItemCode = mi.U_ItemCode;
                    U_ItemName = mi.U_ItemName;
                    U_RevisionCode = mi.U_RevisionCode;
                    U_EquipmentCard = mi.U_EquipmentCard;
                    // Loading a maintainable item sets the quantity to 1 and replaces any quantity
                    // entered before.
                    U_Quantity = 1;
                }
            }
            catch (Exception)
            {
                // Any failure while creating or reading the item clears the code. If this
                // assignment raises ValueChanged again, the handler returns early on the empty
                // value.
                U_MICode = "";
            }
        }

        #endregion initChild

        public override bool IsRowFilled()
        {
            // A row counts as filled only when both conditions hold. For example, line number 0
            // with item code "A" is not filled, and neither is line number 3 with an empty item
            // code.
            return U_MainOrderLineNo > 0 && !string.IsNullOrEmpty(U_ItemCode);
        }

        #endregion special methods

        #endregion members

        #endregion methods
    }
}
