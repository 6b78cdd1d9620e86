/*
 * Keeps a maintainable item record: its header fields sit in the base FieldDictionary, its seven
 * child tables sit in Childs, and two user data sources carry read-only display values. The
 * constructor registers the child tables and subscribes to ValueChanged and BeforeDeleteRow. After
 * that, setting the category, resource, item, equipment card, fixed asset or parent code loads
 * related data and clears the competing assignment fields. BeforeAdd and BeforeUpdate run
 * Validate, which checks the header first, then each child table, then the hierarchy for cycles,
 * and finally normalizes leftover fields. Delete goes through CanDelete, which asks a query
 * whether the record may be removed and refuses if another item names it as parent.
 */
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common;
using CylaLia.ProcessForce.API.Queries.PlantMaintenance;
using PostSharp.Patterns.Diagnostics;
using SAPbouiCOM;
using System;
using System.Collections.Generic;
using System.Linq;
using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.Core.Connection;
using CylaLia.Core.Translations;
using CylaLia.Core.DI.Tools;
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.MeterReading;
using CylaLia.Core.DI.Attributes;

namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintainableItem
{
    /// <summary>
    /// Maintainable Item
    /// </summary>
    [RequireLicence(RequiredLicenceType.Light)]
    [Log(AttributeExclude = true)]
    class MaintainableItem : UDOBean, IMaintainableItem
    {
        #region PublicProperties
        /// <summary>
        /// Read-only here: no code in this class writes DocEntry, and it is returned from the
        /// dictionary as it is held.
        /// </summary>
        public int DocEntry
        {
            // The dictionary value is returned as it is and converted to int on return, so the
            // stored value must fit that type.
            get { return FieldDictionary["DocEntry"].Value; }
        }
        public string Code
        {
            get { return FieldDictionary["Code"].Value; }
            set { FieldDictionary["Code"].Value = value; }
        }
        public string Name
        {
            get { return FieldDictionary["Name"].Value; }
            set { FieldDictionary["Name"].Value = value; }
        }
        public string U_Description
        {
            get { return FieldDictionary["U_Description"].Value; }
            set { FieldDictionary["U_Description"].Value = value; }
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
        /// <summary>
        /// The DefaultValue attribute only declares Location as metadata. Nothing in this class
        /// reads it, so the getter still returns whatever the dictionary holds.
        /// </summary>
        [System.ComponentModel.DefaultValue(MaintainableItemType.Location)]
        public MaintainableItemType U_MIType
        {
            get { return FieldDictionary["U_MIType"].Value; }
            set { FieldDictionary["U_MIType"].Value = value; }
        }
        public string U_MIClass
        {
            get { return FieldDictionary["U_MIClass"].Value; }
            set { FieldDictionary["U_MIClass"].Value = value; }
        }
        public string U_MICategory
        {
            get { return FieldDictionary["U_MICategory"].Value; }
            set { FieldDictionary["U_MICategory"].Value = value; }
        }
        [System.ComponentModel.DefaultValue(MaintainableItemStatus.AwaitingPurchase)]
        public MaintainableItemStatus U_MIStatus
        {
            get { return FieldDictionary["U_MIStatus"].Value; }
            set { FieldDictionary["U_MIStatus"].Value = value; }
        }
        public DateTime U_CommissionDate
        {
            get { return FieldDictionary["U_CommissionDate"].Value; }
            set { FieldDictionary["U_CommissionDate"].Value = value; }
        }
        public DateTime U_WithdrawalDate
        {
            get { return FieldDictionary["U_WithdrawalDate"].Value; }
            set { FieldDictionary["U_WithdrawalDate"].Value = value; }
        }
        public string U_ParentMICode
        {
            get { return FieldDictionary["U_ParentMICode"].Value; }
            set { FieldDictionary["U_ParentMICode"].Value = value; }
        }
        public string U_ParentMIName
        {
            get { return FieldDictionary["U_ParentMIName"].Value; }
            set { FieldDictionary["U_ParentMIName"].Value = value; }
        }
        [System.ComponentModel.DefaultValue(MaintainableItemType.NotSelected)]
        public MaintainableItemType U_ParentMIType
        {
            get { return FieldDictionary["U_ParentMIType"].Value; }
            set { FieldDictionary["U_ParentMIType"].Value = value; }
        }
        [System.ComponentModel.DefaultValue(Enumerators.YesNoType.No)]
        public Enumerators.YesNoType U_Dependent
        {
            get { return FieldDictionary["U_Dependent"].Value; }
            set { FieldDictionary["U_Dependent"].Value = value; }
        }
        [System.ComponentModel.DefaultValue(Enumerators.YesNoType.No)]
        public Enumerators.YesNoType U_AssignedObjects
        {
            get { return FieldDictionary["U_AssignedObjects"].Value; }
            set { FieldDictionary["U_AssignedObjects"].Value = value; }
        }
        public string U_ResourceCode
        {
            get { return FieldDictionary["U_ResourceCode"].Value; }
            set { FieldDictionary["U_ResourceCode"].Value = value; }
        }
        public string U_ResourceName
        {
            get { return FieldDictionary["U_ResourceName"].Value; }
            set { FieldDictionary["U_ResourceName"].Value = value; }

        }
        /// <summary>
        /// The EnumType attribute pairs the integers 1 to 3 with the three strings in the same
        /// order. The getter and setter here pass the enum straight through the dictionary without
        /// using that mapping.
        /// </summary>
        [System.ComponentModel.DefaultValue(ResourceType.None)]
        [EnumType(new int[] { 1, 2, 3 }, new string[] { "M", "T", "N" }, 3)]
        public ResourceType U_ResourceType
        {
            get { return FieldDictionary["U_ResourceType"].Value; }
            set { FieldDictionary["U_ResourceType"].Value = value; }
        }
        public string U_ItemCode
        {
            get { return FieldDictionary["U_ItemCode"].Value; }
            set { FieldDictionary["U_ItemCode"].Value = value; }
        }
        public string U_RevisionCode
        {
            get { return FieldDictionary["U_RevisionCode"].Value; }
            set { FieldDictionary["U_RevisionCode"].Value = value; }
        }
        public string U_ItemName
        {
            get { return FieldDictionary["U_ItemName"].Value; }
            set { FieldDictionary["U_ItemName"].Value = value; }

        }
        /// <summary>
        /// Same pairing scheme as U_ResourceType, with four integers and four strings. Ordering
        /// matters because the arrays are matched by position.
        /// </summary>
        [System.ComponentModel.DefaultValue(ItemType.None)]
        [EnumType(new int[] { 1, 2, 3, 4 }, new string[] { "T", "P", "M", "N" }, 4)]
        public ItemType U_ItemType
        {
            get { return FieldDictionary["U_ItemType"].Value; }
            set { FieldDictionary["U_ItemType"].Value = value; }
        }
        public string U_EquipmentCard
        {
            get { return FieldDictionary["U_EquipmentCard"].Value; }
            set { FieldDictionary["U_EquipmentCard"].Value = value; }
        }
        public string U_FixedAssetNo
        {
            get { return FieldDictionary["U_FixedAssetNo"].Value; }
            set { FieldDictionary["U_FixedAssetNo"].Value = value; }
        }
        public string U_FixedAssetName
        {
            get { return FieldDictionary["U_FixedAssetName"].Value; }
            set { FieldDictionary["U_FixedAssetName"].Value = value; }
        }
        public string U_Branch
        {
            get { return FieldDictionary["U_Branch"].Value; }
            set { FieldDictionary["U_Branch"].Value = value; }
        }
        public string U_Department
        {
            get { return FieldDictionary["U_Department"].Value; }
            set { FieldDictionary["U_Department"].Value = value; }
        }
        public string U_AssignedBy
        {
            get { return FieldDictionary["U_AssignedBy"].Value; }
            set { FieldDictionary["U_AssignedBy"].Value = value; }
        }
        public string U_AssignedTo
        {
            get { return FieldDictionary["U_AssignedTo"].Value; }
            set { FieldDictionary["U_AssignedTo"].Value = value; }
        }
        public string U_DetailsFixAsset
        {
            get { return FieldDictionary["U_DetailsFixAsset"].Value; }
            set { FieldDictionary["U_DetailsFixAsset"].Value = value; }
        }
        [System.ComponentModel.DefaultValue(Enumerators.YesNoType.No)]
        public Enumerators.YesNoType U_Inactive
        {
            get { return FieldDictionary["U_Inactive"].Value; }
            set { FieldDictionary["U_Inactive"].Value = value; }
        }
        public DateTime U_InactiveStartDate
        {
            get { return FieldDictionary["U_InactiveStartDate"].Value; }
            set { FieldDictionary["U_InactiveStartDate"].Value = value; }
        }
        /// <summary>
        /// Marked with TimeType, so this DateTime field is flagged differently from the plain date
        /// fields next to it. Only the time part is meant to matter for this column.
        /// </summary>
        [TimeType]
        public DateTime U_InactiveStartTime
        {
            get { return FieldDictionary["U_InactiveStartTime"].Value; }
            set { FieldDictionary["U_InactiveStartTime"].Value = value; }
        }
        public DateTime U_InactiveEndDate
        {
            get { return FieldDictionary["U_InactiveEndDate"].Value; }
            set { FieldDictionary["U_InactiveEndDate"].Value = value; }
        }
        [TimeType]
        public DateTime U_InactiveEndTime
        {
            get { return FieldDictionary["U_InactiveEndTime"].Value; }
            set { FieldDictionary["U_InactiveEndTime"].Value = value; }
        }
        [System.ComponentModel.DefaultValue(Occurrence.None)]
        public Occurrence U_Occurrence
        {
            get { return FieldDictionary["U_Occurrence"].Value; }
            set { FieldDictionary["U_Occurrence"].Value = value; }
        }
        public string U_MeterUnit
        {
            get { return FieldDictionary["U_MeterUnit"].Value; }
            set { FieldDictionary["U_MeterUnit"].Value = value; }
        }
        public double U_MaxValue
        {
            get { return FieldDictionary["U_MaxValue"].Value; }
            set { FieldDictionary["U_MaxValue"].Value = value; }
        }
        public double U_InputValue
        {
            get { return FieldDictionary["U_InputValue"].Value; }
            set { FieldDictionary["U_InputValue"].Value = value; }
        }
        public int U_NumberTurnsOver
        {
            get { return FieldDictionary["U_NumberTurnsOver"].Value; }
            set { FieldDictionary["U_NumberTurnsOver"].Value = value; }
        }
        public double U_ReadingValue
        {
            get { return FieldDictionary["U_ReadingValue"].Value; }
            set { FieldDictionary["U_ReadingValue"].Value = value; }
        }
        public double U_TotalUsage
        {
            get { return FieldDictionary["U_TotalUsage"].Value; }
            set { FieldDictionary["U_TotalUsage"].Value = value; }
        }
        public double U_CurrentUsage
        {
            get { return FieldDictionary["U_CurrentUsage"].Value; }
            set { FieldDictionary["U_CurrentUsage"].Value = value; }
        }
        public string U_ReadingDocNo
        {
            get { return FieldDictionary["U_ReadingDocNo"].Value; }
            set { FieldDictionary["U_ReadingDocNo"].Value = value; }
        }
        public DateTime U_LastReadingDate
        {
            get { return FieldDictionary["U_LastReadingDate"].Value; }
            set { FieldDictionary["U_LastReadingDate"].Value = value; }
        }
        [System.ComponentModel.DefaultValue(Enumerators.YesNoType.Yes)]
        public Enumerators.YesNoType U_ParametersFreezed
        {
            get { return FieldDictionary["U_ParametersFreezed"].Value; }
            set { FieldDictionary["U_ParametersFreezed"].Value = value; }
        }
        public string U_FinancialProject
        {
            get { return FieldDictionary["U_FinancialProject"].Value; }
            set { FieldDictionary["U_FinancialProject"].Value = value; }
        }
        public string U_Dimension1
        {
            get { return FieldDictionary["U_Dimension1"].Value; }
            set { FieldDictionary["U_Dimension1"].Value = value; }
        }
        public string U_Dimension2
        {
            get { return FieldDictionary["U_Dimension2"].Value; }
            set { FieldDictionary["U_Dimension2"].Value = value; }
        }
        public string U_Dimension3
        {
            get { return FieldDictionary["U_Dimension3"].Value; }
            set { FieldDictionary["U_Dimension3"].Value = value; }
        }
        public string U_Dimension4
        {
            get { return FieldDictionary["U_Dimension4"].Value; }
            set { FieldDictionary["U_Dimension4"].Value = value; }
        }
        public string U_Dimension5
        {
            get { return FieldDictionary["U_Dimension5"].Value; }
            set { FieldDictionary["U_Dimension5"].Value = value; }
        }

        public string U_Remarks
        {
            get { return FieldDictionary["U_Remarks"].Value; }
            set { FieldDictionary["U_Remarks"].Value = value; }
        }
        /// <summary>
        /// Backed by the user data source declared in the constructor rather than a table column.
        /// UpdateMeterAssignedToDataSources fills it, and it is reset to empty before each refresh.
        /// </summary>
        public string DS_AssignedToMICode
        {
            get { return FieldDictionary["DS_AssignedToMICode"].Value; }
            set { FieldDictionary["DS_AssignedToMICode"].Value = value; }
        }
        public string DS_AssignedToEM
        {
            get { return FieldDictionary["DS_AssignedToEM"].Value; }
            set { FieldDictionary["DS_AssignedToEM"].Value = value; }
        }
        /// <summary>
        /// Returns the current child bean of the CT_PF_MIT1 table. The "as" cast yields null if
        /// that child is not an IEffectiveMeter. The setter stores the value "as ChildBeans", so an
        /// object not derived from ChildBeans is stored as null.
        /// </summary>
        public IEffectiveMeter EffectiveMeters
        {
            get { return Childs["CT_PF_MIT1"].CurrentChild as IEffectiveMeter; }
            set { this.Childs["CT_PF_MIT1"].CurrentChild = value as ChildBeans; }
        }
        /// <summary>
        /// Same pattern as EffectiveMeters, for the CT_PF_MIT2 child table. The key string must
        /// match the one registered in the constructor, or the indexer throws KeyNotFoundException.
        /// </summary>
        public IAttachment Attachments
        {
            get { return Childs["CT_PF_MIT2"].CurrentChild as IAttachment; }
            set { this.Childs["CT_PF_MIT2"].CurrentChild = value as ChildBeans; }
        }
        /// <summary>
        /// Same pattern for CT_PF_MIT3; Validate does not inspect this table.
        /// </summary>
        public IActivity Activities
        {
            get { return Childs["CT_PF_MIT3"].CurrentChild as IActivity; }
            set { this.Childs["CT_PF_MIT3"].CurrentChild = value as ChildBeans; }
        }
        /// <summary>
        /// Same pattern for CT_PF_MIT4. ValidatePointTypes and ValidateMESInspectionPoints
        /// enumerate it.
        /// </summary>
        public IPoint Points
        {
            get { return Childs["CT_PF_MIT4"].CurrentChild as IPoint; }
            set { this.Childs["CT_PF_MIT4"].CurrentChild = value as ChildBeans; }
        }
        /// <summary>
        /// Same pattern for CT_PF_MIT5. ValidateUoM and CheckFollowUpMOValues read its rows.
        /// </summary>
        public IAspect Aspects
        {
            get { return Childs["CT_PF_MIT5"].CurrentChild as IAspect; }
            set { this.Childs["CT_PF_MIT5"].CurrentChild = value as ChildBeans; }
        }
        /// <summary>
        /// Same pattern for CT_PF_MIT6. The aspect point validators read it, and the validators
        /// cast its rows to the concrete AspectPoint type.
        /// </summary>
        public IAspectPoint AspectPoints
        {
            get { return Childs["CT_PF_MIT6"].CurrentChild as IAspectPoint; }
            set { this.Childs["CT_PF_MIT6"].CurrentChild = value as ChildBeans; }
        }
        /// <summary>
        /// Same pattern for CT_PF_MIT7. ValidateConditions checks it for required columns and
        /// duplicate pairs.
        /// </summary>
        public ICondition Conditions
        {
            get { return Childs["CT_PF_MIT7"].CurrentChild as ICondition; }
            set { this.Childs["CT_PF_MIT7"].CurrentChild = value as ChildBeans; }
        }
        #endregion //PublicProperties
        /// <summary>
        /// Builds an empty record: it sets the UDO code and table name, registers the seven child
        /// tables and two data sources, and hooks the event handlers. Every property getter depends
        /// on the keys added here.
        /// </summary>
        public MaintainableItem()
        {
            NewMechanism = true;
            DocumentType = UDOTypes.MasterData;

            // The capacity of 1 is only an initial size; the dictionary grows to hold all seven
            // entries added below.
            ChildDictionary = new Dictionary<string, string>(1);
            // Each child key maps to itself, and the same seven strings are used as keys in Childs
            // and in the child property getters.
            ChildDictionary.Add("CT_PF_MIT1", "CT_PF_MIT1");
            ChildDictionary.Add("CT_PF_MIT2", "CT_PF_MIT2");
            ChildDictionary.Add("CT_PF_MIT3", "CT_PF_MIT3");
            ChildDictionary.Add("CT_PF_MIT4", "CT_PF_MIT4");
            ChildDictionary.Add("CT_PF_MIT5", "CT_PF_MIT5");
            ChildDictionary.Add("CT_PF_MIT6", "CT_PF_MIT6");
            ChildDictionary.Add("CT_PF_MIT7", "CT_PF_MIT7");
            UDOCode = "CT_PF_MainItem";
            TableName = "CT_PF_OMIT";
            List_DynamicFields = new Dictionary<string, string>(1);

            // Keys here must match the child property getters exactly. Each child gets this object
            // as its owner, so rows can reach back to the header.
            this.Childs = new Dictionary<string, ChildBeans>(1);
            this.Childs.Add("CT_PF_MIT1", new EffectiveMeter(true, this));
            this.Childs.Add("CT_PF_MIT2", new Attachment(true, this));
            this.Childs.Add("CT_PF_MIT3", new Activity(true, this));
            this.Childs.Add("CT_PF_MIT4", new Point(true, this));
            this.Childs.Add("CT_PF_MIT5", new Aspect(true, this));
            this.Childs.Add("CT_PF_MIT6", new AspectPoint(true, this));
            this.Childs.Add("CT_PF_MIT7", new Condition(true, this));
            // Declares a string data source under the property name with its own data source id.
            // The DS_ properties read and write through FieldDictionary using the same name.
            CylaLia.ProcessForce.API.Core.Structures.UDSDeclaration DS_AssignedToMICode = new Core.Structures.UDSDeclaration("DS_AssignedToMICode", "AsgToMIDs", typeof(System.String));
            this.UDSDeclaration.Add(DS_AssignedToMICode);
            CylaLia.ProcessForce.API.Core.Structures.UDSDeclaration DS_AssignedToEM = new Core.Structures.UDSDeclaration("DS_AssignedToEM", "AsgToEMDs", typeof(System.String));
            this.UDSDeclaration.Add(DS_AssignedToEM);

            // Effective meter rows get a veto before deletion, and every field change goes through
            // OnValueChanged.
            BeforeDeleteRow += MaintainableItem_BeforeDeleteRow;
            ValueChanged += new Core.Structures.PropertyChangedEventHandler(OnValueChanged);
        }

        #region SAP Events
        /// <summary>
        /// Routes a changed field to its handler by property name; any other field change is
        /// ignored. Each handler returns early on an empty value, so a handler that clears a field
        /// to empty does no further work if that clearing raises ValueChanged again.
        /// </summary>
        private void OnValueChanged(object sender, CylaLia.ProcessForce.API.Core.Structures.PropertyChangedEventArgs eventArgs)
        {
            switch (eventArgs.PropertyName)
            {
                case "U_MICategory":
                    OnU_MICategoryChanged(sender, eventArgs);
                    break;
                case "U_ResourceCode":
                    OnU_MIResourceChanged(sender, eventArgs);
                    break;
                case "U_ItemCode":
                    OnU_MIItemCodeChanged(sender, eventArgs);
                    break;
                case "U_EquipmentCard":
                    OnU_MIEquipmentCardChanged(sender, eventArgs);
                    break;
                case "U_FixedAssetNo":
                    OnU_MIFixedAssetChanged(sender, eventArgs);
                    break;
                case "U_ParentMICode":
                    OnU_MIParentMICodeChanged(sender, eventArgs);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Copies the class code from the chosen category. GetByKey returning 0 is treated as a
        /// successful load; any other return leaves U_MIClass unchanged. If creating or loading the
        /// category throws, the category field is emptied instead of the exception reaching the
        /// caller.
        /// </summary>
        private void OnU_MICategoryChanged(object sender, CylaLia.ProcessForce.API.Core.Structures.PropertyChangedEventArgs eventArgs)
        {
            if (string.IsNullOrEmpty(U_MICategory))
                return;
            try
            {
                CommonMasterData.Category.ICategory category = CylaLia.ProcessForce.API.Core.Factory.UdoFactoryClass.CreateDocument(Token, Core.ObjectTypes.Category) as CommonMasterData.Category.ICategory;
                if (((IUDOBean)category).GetByKey(U_MICategory) == 0)
                {
                    U_MIClass = category.U_ClassCode;
                }

            }
            catch (Exception)
            {
                U_MICategory = "";
            }
        }

        /// <summary>
        /// Makes a resource the item's single assigned object. The duplicate-assignment check runs
        /// outside the try, so its exception reaches the caller after the resource fields have been
        /// cleared. Inside the try, the item and fixed-asset fields are wiped first, keeping
        /// resource, item and fixed asset mutually exclusive.
        /// </summary>
        private void OnU_MIResourceChanged(object sender, CylaLia.ProcessForce.API.Core.Structures.PropertyChangedEventArgs eventArgs)
        {
            if (string.IsNullOrEmpty(U_ResourceCode))
                return;

            CheckIfResourceIsAlreadyAssigned();

            try
            {
                // Chained assignment: every listed field receives string.Empty, right to left.
                U_FixedAssetNo = U_FixedAssetName = U_EquipmentCard = U_ItemName = U_RevisionCode = U_ItemCode = string.Empty;
                U_ItemType = ItemType.None;
                Resource.Resource resource = CylaLia.ProcessForce.API.Core.Factory.UdoFactoryClass.CreateDocument(Token, Core.ObjectTypes.Resource) as Resource.Resource;
                if (resource.GetByRscCode(U_ResourceCode) == 0)
                {
                    U_ResourceName = resource.U_RscName;
                    // Only a Machine resource maps to Machine; every other resource type becomes
                    // Tool here.
                    U_ResourceType = resource.U_RscType == Enumerators.ResourceType.Machine ? ResourceType.Machine : ResourceType.Tool;
                    U_AssignedObjects = YesNoType.Yes;
                    // Code and description are taken from the resource only while Code is still
                    // empty, so an existing code is never overwritten.
                    if (string.IsNullOrEmpty(this.Code))
                    {
                        this.Code = U_ResourceCode;
                        U_Description = U_ResourceName;
                    }
                    MaintainableItemTools.SetFinancialData(Token, this);
                }
                // Fills in the company date when the commission date looks unset: the minimum or
                // maximum DateTime, or a value whose current-culture text starts with the fixed
                // date string shown. The same three-way test appears in each assignment handler.
                if (U_CommissionDate == DateTime.MinValue || U_CommissionDate == DateTime.MaxValue || U_CommissionDate.ToString().Substring(0, 10) == "1899-12-30")
                    U_CommissionDate = ConnectionHolder.GetCompanyDate(Token);
            }
            catch (Exception)
            {
                // Any failure in the lookups above empties only the resource name; the resource
                // code itself is kept.
                U_ResourceName = "";
            }
        }

        /// <summary>
        /// Rejects a resource that another maintainable item already uses. It passes this item's
        /// Code along with the resource to the lookup. On a hit it saves the resource code before
        /// clearing the fields, so the error message can still name it. Both the resource handler
        /// and Validate call it.
        /// </summary>
        private void CheckIfResourceIsAlreadyAssigned()
        {
            string miCode = string.Empty;
            if (!string.IsNullOrEmpty(U_ResourceCode) && MaintainableItemTools.IsResourceAlreadyAssigned(Token, U_ResourceCode, Code, out miCode))
            {
                string resourceCode = U_ResourceCode;
                U_ResourceCode = U_ResourceName = string.Empty;
                U_ResourceType = ResourceType.None;
                throw new Exception(Translation.GetTranslatedMessage("CT_PF_MaintainableItem_SelectedResourceIsAlreadyAssignedToAnotherMaintainableItemError",
                    resourceCode, miCode));
            }
        }

        /// <summary>
        /// Makes an item the single assigned object: resource and fixed-asset fields are cleared,
        /// the item name and default revision are looked up, and the item type is set to Tool. The
        /// equipment card is not cleared here. If anything throws, the item code is emptied and the
        /// exception is swallowed.
        /// </summary>
        private void OnU_MIItemCodeChanged(object sender, CylaLia.ProcessForce.API.Core.Structures.PropertyChangedEventArgs eventArgs)
        {
            if (string.IsNullOrEmpty(U_ItemCode))
                return;

            try
            {
                U_ResourceName = U_ResourceCode = U_FixedAssetNo = U_FixedAssetName = string.Empty;
                U_ResourceType = ResourceType.None;
                U_ItemName = ItemUtils.GetItemName(Token, U_ItemCode);
                U_ItemType = ItemType.Tool;
                U_AssignedObjects = YesNoType.Yes;
                U_RevisionCode = MaintainableItemTools.GetDefaultRevision(Token, U_ItemCode);
                if (string.IsNullOrEmpty(this.Code))
                {
                    this.Code = U_ItemCode;
                    U_Description = U_ItemName;
                }
                if (U_CommissionDate == DateTime.MinValue || U_CommissionDate == DateTime.MaxValue || U_CommissionDate.ToString().Substring(0, 10) == "1899-12-30")
                    U_CommissionDate = ConnectionHolder.GetCompanyDate(Token);
            }
            catch (Exception)
            {
                U_ItemCode = "";
            }
        }

        /// <summary>
        /// Rejects an item code and equipment card pair already assigned elsewhere. A match on this
        /// item's own Code is allowed, so re-saving the same record passes.
        /// </summary>
        private void OnU_MIEquipmentCardChanged(object sender, CylaLia.ProcessForce.API.Core.Structures.PropertyChangedEventArgs eventArgs)
        {
            if (string.IsNullOrEmpty(U_EquipmentCard))
                return;
            string miCode;
            if (MaintainableItemTools.IsItemAlreadyAssigned(Token, U_ItemCode, U_EquipmentCard, out miCode) && miCode != this.Code)
            {
                // The finally block empties the equipment card before the exception leaves the
                // method. The commission-date default below therefore runs only when no conflict
                // was found.
                try
                {
                    throw new UDOException(Translation.GetTranslatedMessage("CT_PF_MaintainableItem_SelectedItemIsAlreadyAssignedToAnotherMaintainableItemError",
                                        U_ItemCode, U_EquipmentCard, miCode), "");
                }
                finally
                {
                    U_EquipmentCard = "";
                }
            }
            if (U_CommissionDate == DateTime.MinValue || U_CommissionDate == DateTime.MaxValue || U_CommissionDate.ToString().Substring(0, 10) == "1899-12-30")
                U_CommissionDate = ConnectionHolder.GetCompanyDate(Token);
        }

        /// <summary>
        /// Assigns a fixed asset. Unlike the resource check, the lookup gets no Code of this item,
        /// and any hit throws before the other assignment fields are touched. This handler has no
        /// try/catch, so errors from the name lookup reach the caller.
        /// </summary>
        private void OnU_MIFixedAssetChanged(object sender, CylaLia.ProcessForce.API.Core.Structures.PropertyChangedEventArgs eventArgs)
        {
            if (string.IsNullOrEmpty(U_FixedAssetNo))
                return;
            string miCode;
            if (MaintainableItemTools.IsFixedAssetAlreadyAssigned(Token, U_FixedAssetNo, out miCode))
            {
                string fixedAssetNo = U_FixedAssetNo;
                U_FixedAssetNo = U_FixedAssetName = string.Empty;
                throw new Exception(Translation.GetTranslatedMessage("CT_PF_MaintainableItem_SelectedFixedAssetIsAlreadyAssignedToAnotherMaintainableItemError",
                    fixedAssetNo, miCode));
            }
            // Clears every resource and item field, including the equipment card and revision, and
            // resets both type enums. This keeps the fixed asset as the only assignment.
            U_ResourceCode = U_ResourceName = U_ItemCode = U_ItemName = U_RevisionCode = U_EquipmentCard = string.Empty;
            U_ResourceType = ResourceType.None;
            U_ItemType = ItemType.None;
            U_FixedAssetName = ItemUtils.GetItemName(Token, U_FixedAssetNo);
            U_AssignedObjects = YesNoType.Yes;
            if (string.IsNullOrEmpty(this.Code))
            {
                this.Code = U_FixedAssetNo;
                U_Description = U_FixedAssetName;
            }
            if (U_CommissionDate == DateTime.MinValue || U_CommissionDate == DateTime.MaxValue || U_CommissionDate.ToString().Substring(0, 10) == "1899-12-30")
                U_CommissionDate = ConnectionHolder.GetCompanyDate(Token);
        }

        /// <summary>
        /// Loads the parent item and copies its description (as parent name), type, branch and
        /// department. The parent type is used later by Validate's parent-type rules. If loading
        /// throws, the parent code is emptied.
        /// </summary>
        private void OnU_MIParentMICodeChanged(object sender, CylaLia.ProcessForce.API.Core.Structures.PropertyChangedEventArgs eventArgs)
        {
            if (string.IsNullOrEmpty(U_ParentMICode))
                return;
            try
            {
                IMaintainableItem maintainableItem = CylaLia.ProcessForce.API.Core.Factory.UdoFactoryClass.CreateDocument(Token, Core.ObjectTypes.MaintainableItem) as IMaintainableItem;
                if (((IUDOBean)maintainableItem).GetByKey(U_ParentMICode) == 0)
                {
                    U_ParentMIName = maintainableItem.U_Description;
                    U_ParentMIType = maintainableItem.U_MIType;
                    U_Branch = maintainableItem.U_Branch;
                    U_Department = maintainableItem.U_Department;
                }
            }
            catch (Exception)
            {
                U_ParentMICode = "";
            }

        }
        #endregion //SAPEvents

        #region Save/Delete/Validation
        /// <summary>
        /// Validate throws on any rule failure, so base.BeforeAdd is reached only for a valid
        /// record.
        /// </summary>
        [Log("detailed")]
        protected override bool BeforeAdd()
        {
            Validate();
            return base.BeforeAdd();
        }
        /// <summary>
        /// Same gate as BeforeAdd: Validate must pass before the base update logic runs.
        /// </summary>
        [Log("detailed")]
        protected override bool BeforeUpdate()
        {
            Validate();
            return base.BeforeUpdate();
        }
        /// <summary>
        /// The form argument is not used; the only effect is refreshing the two display data
        /// sources.
        /// </summary>
        [Log("extreeme")]
        public override void FillAllUserDataSource(Form form)
        {
            UpdateMeterAssignedToDataSources();
        }
        /// <summary>
        /// Shows which maintainable item and effective meter type this meter is assigned to. Both
        /// values are reset to empty first, so a non-meter item or a lookup with no rows leaves
        /// them blank rather than stale.
        /// </summary>
        [Log("extreeme")]
        public void UpdateMeterAssignedToDataSources()
        {
            DS_AssignedToMICode = DS_AssignedToEM = "";
            if (!String.IsNullOrWhiteSpace(U_ItemCode) && U_ItemType == ItemType.Meter)
            {
                using (CTRecordset rs = new API.Queries.PlantMaintenance.PlantMaintenanceBaseQueries().GetMIToWhichImAssigned(Token, this.Code))
                {
                    // Only the first row of the result is read; any further rows are ignored.
                    if (rs.RecordCount > 0)
                    {
                        this.DS_AssignedToMICode = rs.Fields.Item("Code").Value;
                        this.DS_AssignedToEM = rs.Fields.Item("U_EMType").Value;
                    }
                }
            }
        }
        /// <summary>
        /// Checks the record and throws on the first rule broken. The order is: Code and
        /// description, a single assignment, resource uniqueness, parent-type rules, class and
        /// category, then each child table and the recursion check. ClearAndSetFields runs only
        /// after every check passes, so a failed save leaves the fields as entered.
        /// </summary>
        private void Validate()
        {
            if (string.IsNullOrEmpty(this.Code))
                throw new Exception(Translation.GetTranslatedMessage("CT_PF_MaintainableItem_CodeIsNotDefinedError"));
            if (string.IsNullOrEmpty(this.U_Description))
                throw new Exception(Translation.GetTranslatedMessage("CT_PF_MaintainableItem_NameIsNotDefinedError"));
            // Throws if any two of resource, item and fixed asset are set together. For example, a
            // resource code plus a fixed asset number fails even when the item code is empty.
            if ((!string.IsNullOrEmpty(U_ResourceCode) && !string.IsNullOrEmpty(U_ItemCode)) ||
                (!string.IsNullOrEmpty(U_ResourceCode) && !string.IsNullOrEmpty(U_FixedAssetNo)) ||
                (!string.IsNullOrEmpty(U_ItemCode) && !string.IsNullOrEmpty(U_FixedAssetNo)))
                throw new Exception(Translation.GetTranslatedMessage("CT_PF_MaintainableItem_ResourceItemFixedAssetOnlyOneCanBeAssigned"));
            if (!string.IsNullOrEmpty(U_ResourceCode) && !string.IsNullOrEmpty(U_ItemCode) && !string.IsNullOrEmpty(U_FixedAssetNo))
                throw new Exception(Translation.GetTranslatedMessage("CT_PF_MaintainableItem_ResourceItemFixedAssetOnlyOneCanBeAssigned"));
            // Repeats the resource uniqueness check at save time, because the value may have been
            // set without the change handler running or another item may have taken the resource
            // since.
            CheckIfResourceIsAlreadyAssigned();
            // A System may not have an Asset or Position parent. A Location may not have an Asset,
            // Position or System parent. Other item types have no parent-type rule here.
            if (U_MIType == MaintainableItemType.System)
            {
                if (U_ParentMIType == MaintainableItemType.Asset)
                    throw new Exception(Translation.GetTranslatedMessage("CT_PF_MaintainableItem_AssetCannotBeParentForSystemError"));
                if (U_ParentMIType == MaintainableItemType.Position)
                    throw new Exception(Translation.GetTranslatedMessage("CT_PF_MaintainableItem_PositionCannotBeParentForSystemError"));
            }
            else if (U_MIType == MaintainableItemType.Location)
            {
                if (U_ParentMIType == MaintainableItemType.Asset)
                    throw new Exception(Translation.GetTranslatedMessage("CT_PF_MaintainableItem_AssetCannotBeParentForLocationError"));
                if (U_ParentMIType == MaintainableItemType.Position)
                    throw new Exception(Translation.GetTranslatedMessage("CT_PF_MaintainableItem_PositionCannotBeParentForLocationError"));
                if (U_ParentMIType == MaintainableItemType.System)
                    throw new Exception(Translation.GetTranslatedMessage("CT_PF_MaintainableItem_SystemCannotBeParentForLocationError"));
            }

            // Checks the category against the class, with the given message key used when the
            // class is missing.
            MaintenanceOrderTools.CheckClassAndCategoryCode(Token, U_MICategory, U_MIClass, "CT_PF_MaintainableItem_MIClassIsNotDefinedError");

            ValidateEffectiveMeters();
            ValidateInspectionAspectPoints();
            ValidateUoM();
            ValidatePointTypes();
            ValidateMESInspectionPoints();
            ValidateConditions();
            ValidateMIRecursion();
            // Runs last so the normalization only touches a record that is already known to be
            // valid.
            ClearAndSetFields();
        }
        /// <summary>
        /// Normalizes derived fields before saving. It sets the assigned-objects flag and blanks
        /// the name, type and detail fields belonging to an assignment that is empty. It also
        /// resets meter parameters for anything that is not a meter.
        /// </summary>
        private void ClearAndSetFields()
        {
            // The flag is No only when all three of resource code, item code and fixed asset
            // number are blank or whitespace; any one filled makes it Yes.
            U_AssignedObjects = String.IsNullOrWhiteSpace(U_ResourceCode) && String.IsNullOrWhiteSpace(U_ItemCode) && String.IsNullOrWhiteSpace(U_FixedAssetNo) ? YesNoType.No : YesNoType.Yes;

            // Each write below happens only when the value actually differs, so fields that are
            // already clear are left untouched.
            if (string.IsNullOrEmpty(U_ResourceCode))
            {
                if (!string.IsNullOrEmpty(U_ResourceName))
                    U_ResourceName = string.Empty;
                if (U_ResourceType != ResourceType.None)
                    U_ResourceType = ResourceType.None;
            }
            if (string.IsNullOrEmpty(U_ItemCode))
            {
                if (!string.IsNullOrEmpty(U_ItemName))
                    U_ItemName = string.Empty;
                if (!string.IsNullOrEmpty(U_RevisionCode))
                    U_RevisionCode = string.Empty;
                if (!string.IsNullOrEmpty(U_EquipmentCard))
                    U_EquipmentCard = string.Empty;
                // An empty item code forces ItemType to None. The meter block below then also
                // runs, so removing the item clears the meter unit, maximum value and freeze flag
                // as well.
                if (U_ItemType != ItemType.None)
                    U_ItemType = ItemType.None;
            }
            if (string.IsNullOrEmpty(U_FixedAssetNo))
            {
                if (!string.IsNullOrEmpty(U_FixedAssetName))
                    U_FixedAssetName = string.Empty;
            }
            // For example, an item typed Tool with meter unit "h" and max value 500 ends with an
            // empty unit, 0 and ParametersFreezed No.
            if (U_ItemType != ItemType.Meter)
            {
                if (!string.IsNullOrEmpty(U_MeterUnit))
                    U_MeterUnit = string.Empty;
                if (U_MaxValue != 0)
                    U_MaxValue = 0;
                if (U_ParametersFreezed != YesNoType.No)
                    U_ParametersFreezed = YesNoType.No;
            }
        }
        /// <summary>
        /// Checks the effective meter table in two passes. The first pass rejects any type listed
        /// more than once. The second pass checks each row against the types used elsewhere in the
        /// hierarchy and against the physical code and entry type rules.
        /// </summary>
        private void ValidateEffectiveMeters()
        {
            // Counts rows per non-blank type. For rows A, B, A the counts are A:2 and B:1, so the
            // loop below throws naming A with count 2.
            Dictionary<string, int> dict = new Dictionary<string, int>(1);

            foreach (IEffectiveMeter effectiveMeter in this.EffectiveMeters)
            {
                if (!string.IsNullOrWhiteSpace(effectiveMeter.U_EMType))
                {
                    if (!dict.ContainsKey(effectiveMeter.U_EMType))
                    {
                        dict.Add(effectiveMeter.U_EMType, 1);
                    }
                    else
                    {
                        dict[effectiveMeter.U_EMType] = dict[effectiveMeter.U_EMType] + 1;
                    }
                }
            }
            foreach (var item in dict.Keys)
            {
                if (dict[item] > 1)
                {
                    throw new Exception(Translation.GetTranslatedMessage("CT_PF_MaintainableItemEffectiveMeterOccuredMoreThanOnce"
                         , item, dict[item]));
                }
            }

            List<Tuple<string, string, bool, bool>> emsFromHierarchy = null;
            IEnumerable<string> inheritedEMTypes = null;
            IEnumerable<string> nonInheritedEMTypes = null;

            // The hierarchy query runs only when the table has rows. With no rows the loop below
            // does not run, so the null sequences are never touched.
            if (this.EffectiveMeters.Count > 0)
            {
                // Each tuple holds the type in Item1, the maintainable item code in Item2 and two
                // flags in Item3 and Item4, for this item and its parent.
                emsFromHierarchy = new PlantMaintenanceBaseQueries().GetEMTypesFromHierarchyMI(Token, this.Code, this.U_ParentMICode);
                inheritedEMTypes = emsFromHierarchy.Where(x => x.Item4).Select(x => x.Item1); // get inherited EMs (where bool flag is true)
                nonInheritedEMTypes = emsFromHierarchy.Where(x => !x.Item4 && !x.Item3).Select(x => x.Item1); // get non-inherited EMs (where bool flags are false)
            }

            foreach (var effectiveMeter in EffectiveMeters)
            {
                // A type that the hierarchy marks as inherited must stay marked as inherited on
                // this row.
                if (!string.IsNullOrEmpty(effectiveMeter.U_EMType) && inheritedEMTypes.Contains(effectiveMeter.U_EMType) && effectiveMeter.U_Inherited == YesNoType.No)
                {
                    throw new Exception(Translation.GetTranslatedMessage("CT_PF_MaintainableItem_EmTypeCannotBeSetAsNoInheritedBecauseEmTypeisAssignedToParentMI", effectiveMeter.U_EMType, this.U_ParentMICode));
                }

                // A type already used non-inherited elsewhere in the hierarchy cannot be added
                // here. The message names the first matching item code from the query.
                if (!string.IsNullOrEmpty(effectiveMeter.U_EMType) && nonInheritedEMTypes.Contains(effectiveMeter.U_EMType))
                {
                    string miWhereEMTypeIsAssignedAndIsNotInherited = emsFromHierarchy.Where(x => !x.Item4 && !x.Item3 && x.Item1 == effectiveMeter.U_EMType).FirstOrDefault().Item2;
                    throw new Exception(Translation.GetTranslatedMessage("CT_PF_MaintainableItem_EmTypeCannotBeAssignedBecauseEmTypeIsAssignedToChildMIAsNoInherited", effectiveMeter.U_EMType, miWhereEMTypeIsAssignedAndIsNotInherited));
                }

                // A row with a physical item code cannot also be inherited.
                if (!string.IsNullOrEmpty(effectiveMeter.U_EMType) && !string.IsNullOrEmpty(effectiveMeter.U_PhysicalMICode) && effectiveMeter.U_Inherited == YesNoType.Yes)
                {
                    throw new Exception(Translation.GetTranslatedMessage("CT_PF_MaintainableItem_EmTypeWithPhysicalCodeCannotBeSetAsInherited", effectiveMeter.U_EMType, effectiveMeter.U_PhysicalMICode));
                }

                // A row with the Reading entry type must carry a physical item code.
                if (effectiveMeter.U_EntryType == EntryType.Reading && string.IsNullOrEmpty(effectiveMeter.U_PhysicalMICode))
                {
                    throw new Exception(Translation.GetTranslatedMessage("CT_PF_MaintainableItem_EmTypeWithoutPhysicalCodeCannotBeSetAsReading", effectiveMeter.U_EMType));
                }
            }
        }
        /// <summary>
        /// Every filled row in Points and AspectPoints must have a point type. IsRowFilled lives on
        /// the concrete classes, so each row is cast and a row of another type would throw
        /// InvalidCastException.
        /// </summary>
        private void ValidatePointTypes()
        {
            foreach (IPoint item in this.Points)
            {
                if (((Point)item).IsRowFilled() && string.IsNullOrEmpty(item.U_PointType))
                    throw new Exception(Translation.GetTranslatedMessage("CT_PF_MaintainableItem_Point_PointTypeIsNotDefinedError", item.U_PointId));

            }
            foreach (IAspectPoint item in this.AspectPoints)
            {
                if (((AspectPoint)item).IsRowFilled() && string.IsNullOrEmpty(item.U_PointType))
                    throw new Exception(Translation.GetTranslatedMessage("CT_PF_MaintainableItem_AspectPoint_PointTypeIsNotDefinedError", item.U_AspectPointId));
            }
        }
        /// <summary>
        /// Enforces that MES inspection point codes are unique within Points, and MESRWID values
        /// are unique within AspectPoints. Blank values are skipped, and the exception reports the
        /// first duplicate with its count.
        /// </summary>
        private void ValidateMESInspectionPoints()
        {
            Dictionary<string, int> dict = new Dictionary<string, int>(1);

            foreach (IPoint item in this.Points)
            {
                if (!string.IsNullOrWhiteSpace(item.U_MESIPCode))
                {
                    if (!dict.ContainsKey(item.U_MESIPCode))
                    {
                        dict.Add(item.U_MESIPCode, 1);
                    }
                    else
                    {
                        dict[item.U_MESIPCode] = dict[item.U_MESIPCode] + 1;
                    }
                }
            }
            if (dict.Any(x => x.Value > 1))
            {
                var item = dict.First(x => x.Value > 1);
                throw new Exception(Translation.GetTranslatedMessage("CT_PF_MaintainableItemPointMesIpOccuredMoreThanOnce"
                         , item.Key, item.Value));
            }

            // The same dictionary is reused for the second table, so it must be emptied before
            // counting again.
            dict.Clear();
            foreach (IAspectPoint item in this.AspectPoints)
            {
                if (!string.IsNullOrWhiteSpace(item.U_MESRWID))
                {
                    if (!dict.ContainsKey(item.U_MESRWID))
                    {
                        dict.Add(item.U_MESRWID, 1);
                    }
                    else
                    {
                        dict[item.U_MESRWID] = dict[item.U_MESRWID] + 1;
                    }
                }
            }
            if (dict.Any(x => x.Value > 1))
            {
                var item = dict.First(x => x.Value > 1);
                throw new Exception(Translation.GetTranslatedMessage("CT_PF_MaintainableItemAspectPointMesIpOccuredMoreThanOnce"
                         , item.Key, item.Value));
            }
        }
        /// <summary>
        /// Each aspect point row must be empty or complete. A row with all three of id, aspect and
        /// point empty is skipped. A partly filled row throws for the first missing field in the
        /// order id, aspect, point, naming its row number. The method then checks for duplicate
        /// points and, last, the threshold ordering.
        /// </summary>
        private void ValidateInspectionAspectPoints()
        {
            foreach (IAspectPoint item in AspectPoints)
            {
                var requiredFields = new[] { item.U_AspectPointId, item.U_Aspect, item.U_PointId };
                if (requiredFields.Any(x => string.IsNullOrEmpty(x)))
                {
                    if(requiredFields.Any(x => !string.IsNullOrEmpty(x)))
                    {
                        if (string.IsNullOrEmpty(item.U_AspectPointId))
                        {
                            throw new Exception(Translation.GetTranslatedMessage("CT_PF_MaintainableItemAspectPointHasNoName", ((AspectPoint)item).UdsRowNo));
                        }
                        if (string.IsNullOrEmpty(item.U_Aspect))
                        {
                            throw new Exception(Translation.GetTranslatedMessage("CT_PF_MaintainableItemAspectPointHasNoAspectDefined", ((AspectPoint)item).UdsRowNo));
                        }
                        if (string.IsNullOrEmpty(item.U_PointId))
                        {
                            throw new Exception(Translation.GetTranslatedMessage("CT_PF_MaintainableItemAspectPointHasNoPointDefined", ((AspectPoint)item).UdsRowNo));
                        }
                    }                    
                }
            }
            // Groups point ids by aspect. For aspect X with points P1, P2, P1, the inner grouping
            // finds P1 with count 2 and throws.
            var list = AspectPoints.GroupBy(p => p.U_Aspect, p => p.U_PointId, (key, group) => new { Aspect = key, PointTypes = group.ToList() }).ToList();
            foreach (var item in list)
            {
                var g = item.PointTypes.GroupBy(x => x, x => x, (key, group) => new { Point = key, Count = group.ToList().Count }).ToList().Where(x => x.Count > 1).FirstOrDefault();
                if (g != null)
                {
                    throw new Exception(Translation.GetTranslatedMessage("CT_PF_MaintainableItemAspectPointOccuredMoreThanOnce"
                        , item.Aspect, g.Point, g.Count));
                }
            }

            // All threshold problems are joined into one message, so a single exception lists
            // every violation at once.
            var checkValuesResult = CheckFollowUpMOValues();
            if (!string.IsNullOrWhiteSpace(checkValuesResult))
                throw new Exception(checkValuesResult);
        }
        /// <summary>
        /// Any row with a condition must also have a point type and an aspect. The method then
        /// rejects the same point type appearing twice under one aspect, reporting the aspect,
        /// point type and count.
        /// </summary>
        private void ValidateConditions()
        {
            foreach (ICondition item in Conditions)
            {
                if (!String.IsNullOrEmpty(item.U_Condition))
                {
                    if (String.IsNullOrEmpty(item.U_PointType))
                    {
                        throw new Exception(Translation.GetTranslatedMessage("CT_PF_MaintainableItem_ConditionsPointTypeIsEmpty", item.U_Condition));
                    }

                    if (String.IsNullOrEmpty(item.U_Aspect))
                    {
                        throw new Exception(Translation.GetTranslatedMessage("CT_PF_MaintainableItem_ConditionsAspectIsEmpty", item.U_Condition));
                    }
                }
            }

            var list = Conditions.GroupBy(p => p.U_Aspect, p => p.U_PointType, (key, group) => new
                {
                    Aspect = key,
                    PointTypes = group.ToList()
                })
                .ToList();

            foreach (var item in list)
            {
                var g = item.PointTypes
                    .GroupBy(x => x, x => x, (key, group) => new
                    {
                        PointType = key,
                        Count = group.ToList().Count
                    })
                    .ToList()
                    .Where(x => x.Count > 1)
                    .FirstOrDefault();

                if (g != null)
                {
                    throw new Exception(Translation.GetTranslatedMessage("CT_PF_MaintainableItem_ConditionsConditionOccuredMoreThanOnce"
                        , item.Aspect, g.PointType, g.Count));
                }
            }

        }
        /// <summary>
        /// Aspects with a non-blank aspect name, and aspect points with a non-blank id, must each
        /// have a unit of measure. Blank rows are filtered out before the check.
        /// </summary>
        private void ValidateUoM()
        {
            foreach (IAspect item in Aspects.Where(x => !String.IsNullOrWhiteSpace(x.U_Aspect)))
            {
                if (String.IsNullOrWhiteSpace(item.U_Uom))
                {
                    throw new Exception(Translation.GetTranslatedMessage("CT_PF_MaintainableItem_UoMInAspectIsEmptyError", item.U_Aspect));
                }
            }
            foreach (IAspectPoint item in this.AspectPoints.Where(x => !String.IsNullOrWhiteSpace(x.U_AspectPointId)))
            {
                if (String.IsNullOrWhiteSpace(item.U_Uom))
                {
                    throw new Exception(Translation.GetTranslatedMessage("CT_PF_MaintainableItem_UoMInAspectPointIsEmptyError", item.U_AspectPointId));
                }
            }
        }
        /// <summary>
        /// Throws when the chosen parent would close a loop in the hierarchy, as judged by
        /// FindRecursion.
        /// </summary>
        private void ValidateMIRecursion()
        {
            if (FindRecursion())
                throw new Exception(Translation.GetTranslatedMessage("CT_PF_MaintainableItem_RucursionInMIsHierachyIsForbiddenError"));
        }
        /// <summary>
        /// Collects every threshold violation in the aspects and aspect points instead of stopping
        /// at the first. Each rule is tested only when both related WO fields are non-blank.
        /// MaxPrevWO guards MaxPreventive, MaxStdWO guards MaxCritical, MaxExtremeWO guards
        /// MaxExtreme, and the Min fields follow the same pattern. The result is an empty string
        /// when everything is in order.
        /// </summary>
        private string CheckFollowUpMOValues()
        {
            List<string> messages = new List<string>();
            string aspectStr = Translation.GetTranslatedMessage("CT_PF_MaintainableItem_Aspect");
            string aspectPointStr = Translation.GetTranslatedMessage("CT_PF_MaintainableItem_AspectPoint");
            string maxPrevStr = Translation.GetTranslatedMessage("CT_PF_MaintainableItem_MaxPreventiveValue");
            string maxCriticalStr = Translation.GetTranslatedMessage("CT_PF_MaintainableItem_MaxCriticalValue");
            string maxExtremeStr = Translation.GetTranslatedMessage("CT_PF_MaintainableItem_MaxExtremeValue");
            string minPrevStr = Translation.GetTranslatedMessage("CT_PF_MaintainableItem_MinPreventiveValue");
            string minCriticalStr = Translation.GetTranslatedMessage("CT_PF_MaintainableItem_MinCriticalValue");
            string minExtremeStr = Translation.GetTranslatedMessage("CT_PF_MaintainableItem_MinExtremeValue");
            string lessThanStr = Translation.GetTranslatedMessage("CT_PF_MaintainableItem_IsLessThan");
            string greaterThanStr = Translation.GetTranslatedMessage("CT_PF_MaintainableItem_IsGreaterThan");

            foreach (IAspect aspect in Aspects)
            {
                // Max preventive must not exceed max critical. For example, 80 against 70 with
                // both WO fields set adds a message; with MaxStdWO blank, the comparison is
                // skipped.
                if (!String.IsNullOrWhiteSpace(aspect.U_MaxPrevWO) &&
                !String.IsNullOrWhiteSpace(aspect.U_MaxStdWO) &&
                aspect.U_MaxPreventive > aspect.U_MaxCritical)
                {
                    messages.Add($"{aspectStr} ({aspect.U_Aspect}): {maxPrevStr} ({aspect.U_MaxPreventive}) {greaterThanStr} {maxCriticalStr} ({aspect.U_MaxCritical})");
                }
                // Max critical must not exceed max extreme, giving the chain preventive ≤ critical
                // ≤ extreme on the upper side.
                if (!String.IsNullOrWhiteSpace(aspect.U_MaxStdWO) &&
                !String.IsNullOrWhiteSpace(aspect.U_MaxExtremeWO) &&
                aspect.U_MaxCritical > aspect.U_MaxExtreme)
                {
                    messages.Add($"{aspectStr} ({aspect.U_Aspect}): {maxCriticalStr} ({aspect.U_MaxCritical}) {greaterThanStr} {maxExtremeStr} ({aspect.U_MaxExtreme})");
                }

                // The lower preventive limit must not exceed the upper preventive limit.
                if (!String.IsNullOrWhiteSpace(aspect.U_MinPrevWO) &&
                !String.IsNullOrWhiteSpace(aspect.U_MaxPrevWO) &&
                aspect.U_MinPreventive > aspect.U_MaxPreventive)
                {
                    messages.Add($"{aspectStr} ({aspect.U_Aspect}): {minPrevStr} ({aspect.U_MinPreventive}) {greaterThanStr} {maxPrevStr} ({aspect.U_MaxPreventive})");
                }
                // On the lower side the order is reversed: min preventive must be at least min
                // critical, and min critical at least min extreme.
                if (!String.IsNullOrWhiteSpace(aspect.U_MinPrevWO) &&
                !String.IsNullOrWhiteSpace(aspect.U_MinStdWO) &&
                aspect.U_MinPreventive < aspect.U_MinCritical)
                {
                    messages.Add($"{aspectStr} ({aspect.U_Aspect}): {minPrevStr} ({aspect.U_MinPreventive}) {lessThanStr} {minCriticalStr} ({aspect.U_MinCritical})");
                }
                if (!String.IsNullOrWhiteSpace(aspect.U_MinStdWO) &&
                !String.IsNullOrWhiteSpace(aspect.U_MinExtremeWO) &&
                aspect.U_MinCritical < aspect.U_MinExtreme)
                {
                    messages.Add($"{aspectStr} ({aspect.U_Aspect}): {minCriticalStr} ({aspect.U_MinCritical}) {lessThanStr} {minExtremeStr} ({aspect.U_MinExtreme})");
                }
            }

            // Applies the same five rules to aspect points, labelled with the aspect point id
            // instead of the aspect name.
            foreach (IAspectPoint aspectPoint in AspectPoints)
            {
                if (!String.IsNullOrWhiteSpace(aspectPoint.U_MaxPrevWO) &&
                !String.IsNullOrWhiteSpace(aspectPoint.U_MaxStdWO) &&
                aspectPoint.U_MaxPreventive > aspectPoint.U_MaxCritical)
                {
                    messages.Add($"{aspectPointStr} ({aspectPoint.U_AspectPointId}): {maxPrevStr} ({aspectPoint.U_MaxPreventive}) {greaterThanStr} {maxCriticalStr} ({aspectPoint.U_MaxCritical})");
                }
                if (!String.IsNullOrWhiteSpace(aspectPoint.U_MaxStdWO) &&
                !String.IsNullOrWhiteSpace(aspectPoint.U_MaxExtremeWO) &&
                aspectPoint.U_MaxCritical > aspectPoint.U_MaxExtreme)
                {
                    messages.Add($"{aspectPointStr} ({aspectPoint.U_AspectPointId}): {maxCriticalStr} ({aspectPoint.U_MaxCritical}) {greaterThanStr} {maxExtremeStr} ({aspectPoint.U_MaxExtreme})");
                }

                if (!String.IsNullOrWhiteSpace(aspectPoint.U_MinPrevWO) &&
                !String.IsNullOrWhiteSpace(aspectPoint.U_MaxPrevWO) &&
                aspectPoint.U_MinPreventive > aspectPoint.U_MaxPreventive)
                {
                    messages.Add($"{aspectPointStr} ({aspectPoint.U_AspectPointId}): {minPrevStr} ({aspectPoint.U_MinPreventive}) {greaterThanStr} {maxPrevStr} ({aspectPoint.U_MaxPreventive})");
                }
                if (!String.IsNullOrWhiteSpace(aspectPoint.U_MinPrevWO) &&
                !String.IsNullOrWhiteSpace(aspectPoint.U_MinStdWO) &&
                aspectPoint.U_MinPreventive < aspectPoint.U_MinCritical)
                {
                    messages.Add($"{aspectPointStr} ({aspectPoint.U_AspectPointId}): {minPrevStr} ({aspectPoint.U_MinPreventive}) {lessThanStr} {minCriticalStr} ({aspectPoint.U_MinCritical})");
                }
                if (!String.IsNullOrWhiteSpace(aspectPoint.U_MinStdWO) &&
                !String.IsNullOrWhiteSpace(aspectPoint.U_MinExtremeWO) &&
                aspectPoint.U_MinCritical < aspectPoint.U_MinExtreme)
                {
                    messages.Add($"{aspectPointStr} ({aspectPoint.U_AspectPointId}): {minCriticalStr} ({aspectPoint.U_MinCritical}) {lessThanStr} {minExtremeStr} ({aspectPoint.U_MinExtreme})");
                }
            }
            // Messages are joined with a comma and space. An empty list gives an empty string,
            // which the caller treats as a pass.
            return string.Join(", ", messages);
        }
        /// <summary>
        /// Either throws or returns true. It first throws the query's own message if the query
        /// refuses deletion, then throws if any item still names this one as its parent.
        /// </summary>
        [Log("extreeme")]
        public override bool CanDelete()
        {
            string errMsg = "";
            bool canDelete = new PlantMaintenanceBaseQueries().CanDeleteMaintainableItem(Token, this.Code, out errMsg);
            if (!canDelete)
                throw new Exception(errMsg);
            string childCode = "";
            if (IsUsedAsParent(out childCode))
            {
                throw new Exception(Translation.GetTranslatedMessage("CT_PF_MaintainableItem_CannotDeleteEntryBecauseItIsUsedAsParentError", childCode));
            }
            return canDelete;
        }
        /// <summary>
        /// Deletion is guarded by CanDelete; a refusal surfaces as an exception before base.Delete
        /// runs.
        /// </summary>
        [Log("extreeme")]
        public override int Delete()
        {
            if (!CanDelete())
            {
                throw new Exception(Translation.GetTranslatedMessage("CT_PF_MaintainableItem_CannotDeleteThisEntry", this.Code));
            }
            return base.Delete();
        }
        /// <summary>
        /// Looks for any row in the user table whose parent code equals this item's Code. Only the
        /// first matching child code is returned, for use in the error message.
        /// </summary>
        [Log(AttributeExclude = true)]
        private bool IsUsedAsParent(out string childCode)
        {
            childCode = "";
            QueryManager queryManager = new QueryManager();
            // The physical table name is the UDO table name with the "@" prefix.
            queryManager.SimpleTableName = "@" + TableName;
            queryManager.SetSimpleResultFields(new string[] { "Code" });
            queryManager.SetSimpleWhereFields(new string[] { "U_ParentMICode" });
            using (var rs = queryManager.ExecuteSimpleParameters(Token, Code))
            {
                if (rs.RecordCount == 0)
                    return false;
                childCode = rs.Fields.Item("Code").Value;
                return true;
            }
        }
        /// <summary>
        /// Runs a database function with this item's Code and counts the returned codes equal to
        /// the chosen parent code. A count above zero means the parent appears in that tree, which
        /// is reported as recursion. An empty result set counts as no recursion.
        /// </summary>
        [Log(AttributeExclude = true)]
        private bool FindRecursion()
        {
            QueryManager query = new QueryManager();
            // Both values are passed as parameters rather than concatenated into the SQL text.
            query.CommandText = "SELECT COUNT(*) \"Count\" FROM \"CT_PM_MICodeTreeOnlyMICode\"(@Code) WHERE \"Code\" = @ParentMICode";
            query.AddParameter("Code", this.Code);
            query.AddParameter("ParentMICode", this.U_ParentMICode);
            using (CTRecordset res = query.Execute(Token))
            {
                if (res.RecordCount == 0)
                    return false;
                return res.Fields.Item("Count").Value > 0;
            }
        }
        /// <summary>
        /// Vetoes deletion of an effective meter row when that row says it cannot be removed. The
        /// current line is moved to the row first, because CanRemoveRow checks the current line.
        /// Rows of the other child tables are never cancelled here.
        /// </summary>
        private void MaintainableItem_BeforeDeleteRow(UdoEventArguments e, out bool canel)
        {
            // Defaults to allowing the deletion, since an out parameter must be assigned on every
            // path.
            canel = false;
            switch (e.ObjectName)
            {
                case "CT_PF_MIT1":
                    this.EffectiveMeters.SetCurrentLine(e.RowNumber);
                    if (!((EffectiveMeter)this.EffectiveMeters).CanRemoveRow())
                        canel = true;
                    break;
            }
        }
        #endregion //SaveDeleteValidation

    }
}
