/*
 * Holds the checklist rows of a maintenance order and exposes each field as a property that reads
 * and writes `FieldDictionary` by field name. `InitChild` registers a row-number field and four
 * string user data sources, then subscribes `OnValueChanged`, so it must run before those fields
 * or handlers are used. Entering a check code clears it and its route task line again and asks the
 * parent `MaintenanceOrder` to build rows from a checkpoint template. Entering an aspect or point
 * type looks that record up and copies its description onto the row. Enumeration walks this same
 * object through `ChildBeansEnum`.
 */
#pragma warning disable 0660, 0661

using CylaLia.ProcessForce.API.Core;
using CylaLia.Core.DI.Database;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.ProcessForce.API.Core.Structures;
using CylaLia.ProcessForce.API.Core.Factory;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common;
using CheckpointType = CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.CheckpointType;
using PropertyChangedEventArgs = CylaLia.ProcessForce.API.Core.Structures.PropertyChangedEventArgs;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.Inspection.Aspect;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.Inspection.PointType;

namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrder
{
    /// <summary>
    /// Implements both generic and non-generic `IEnumerable`, so `foreach` over the collection
    /// yields `IRouteChecklist` items either way.
    /// </summary>
    internal class RouteChecklist : ChildBeans, IRouteChecklist, IUDOChildBean, IEnumerable<IRouteChecklist>, System.Collections.IEnumerable
    {
        /// <summary>
        /// All three constructors pass their arguments to `ChildBeans` unchanged; field
        /// declarations and the change handler are added later in `InitChild`.
        /// </summary>
        public RouteChecklist(bool master, IUDOBean bean)
            : base(master, bean)
        {
        }

        public RouteChecklist(bool master)
            : base(master)
        {
        }

        public RouteChecklist(ChildBeans b)
            : base(b)
        {
        }


        /// <summary>
        /// One-based row number as text, taken from `CurrentPos`: position 0 gives "1" and position
        /// 4 gives "5". `InitChild` maps it to `MTR10RowNo`.
        /// </summary>
        public string UdsRowNo
        {
            get { return (CurrentPos + 1).ToString(); }
        }


        /// <summary>
        /// Hides the base enumerator so callers get items typed as `IRouteChecklist`, built over
        /// this instance.
        /// </summary>
        public new IEnumerator<IRouteChecklist> GetEnumerator()
        {
            return new ChildBeansEnum<IRouteChecklist>(this);
        }

        /// <summary>
        /// The non-generic path delegates to the generic one, so both return the same enumerator
        /// type.
        /// </summary>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        public override void InitChild()
        {
            // Registers `UdsRowNo` under the name `MTR10RowNo` and uses the same name as
            // `RowNumUDS`, so the row-number field and the property stay paired.
            this.List_DynamicFields.Add("UdsRowNo", "MTR10RowNo");
            RowNumUDS = "MTR10RowNo";
            // Each declaration pairs a `DS_` property on this class with its own name, all typed
            // as string; the `DS_` properties below read and write these entries.
            UDSDeclaration a = new UDSDeclaration("DS_EntryType", "MTR10EType", typeof(string));
            UDSDeclaration.Add(a);
            UDSDeclaration b = new UDSDeclaration("DS_MeterUnit", "MTR10MetUn", typeof(string));
            UDSDeclaration.Add(b);
            UDSDeclaration c = new UDSDeclaration("DS_PhysicalMICode", "MTR10PhMi", typeof(string));
            UDSDeclaration.Add(c);
            UDSDeclaration d = new UDSDeclaration("DS_UoM", "MTR10UoM", typeof(string));
            UDSDeclaration.Add(d);

            // Subscribing here routes every later field change through `OnValueChanged`; changes
            // made before `InitChild` runs reach no handler.
            this.ValueChanged += OnValueChanged;
        }

        #region OnValueChanged

        /// <summary>
        /// Only three field names trigger logic; changes to any other field pass through without
        /// action.
        /// </summary>
        private void OnValueChanged(object sender, PropertyChangedEventArgs eventArgs)
        {
            switch (eventArgs.PropertyName)
            {
                case "U_CheckCode":
                    OnCheckCodeChanged(sender, eventArgs);
                    break;
                case "U_Aspect":
                    OnU_AspectCodeChanged(sender, eventArgs);
                    break;
                case "U_PointType":
                    OnU_PointTypeChanged(sender, eventArgs);
                    break;
            }
        }

        /// <summary>
        /// Returns at once on an empty code. This also covers the nested call if clearing the field
        /// below raises `ValueChanged` again.
        /// </summary>
        private void OnCheckCodeChanged(object sender, PropertyChangedEventArgs eventArgs)
        {
            if (string.IsNullOrEmpty(this.U_CheckCode)) return;

            // Both values are copied to locals first, because the fields are reset before the
            // parent call.
            string checkCode = this.U_CheckCode;
            var RouteTaskLineNum = this.U_RouteTaskLineNum;

            // Resetting the code and line number leaves this row unfilled by `IsRowFilled`, so the
            // entry row is not kept as a checklist line itself.
            this.U_CheckCode = "";
            this.U_RouteTaskLineNum = 0;

            (this.Parent as MaintenanceOrder).CreateRouteChecklistFromCheckpointTemplate(checkCode, RouteTaskLineNum);
        }

        /// <summary>
        /// Skips empty values, so clearing the aspect, including the clear done after a failed
        /// lookup, starts no lookup.
        /// </summary>
        private void OnU_AspectCodeChanged(object sender, PropertyChangedEventArgs eventArgs)
        {
            if (string.IsNullOrEmpty(this.U_Aspect))
                return;
            OnU_CodeChanged(sender, eventArgs);
        }

        /// <summary>
        /// Same empty-value guard as for the aspect, for the point type code.
        /// </summary>
        private void OnU_PointTypeChanged(object sender, PropertyChangedEventArgs eventArgs)
        {
            if (string.IsNullOrEmpty(this.U_PointType))
                return;
            OnU_CodeChanged(sender, eventArgs);
        }

        /// <summary>
        /// Picks the lookup by the changed field's name; each branch creates a document, loads it
        /// by the new code and copies its description.
        /// </summary>
        private void OnU_CodeChanged(object sender, PropertyChangedEventArgs eventArgs)
        {
            if(eventArgs.PropertyName == "U_Aspect")
            {
                try
                {
                    var aspect = UdoFactoryClass.CreateDocument(this.Token, ObjectTypes.InspectionAspect) as IAspect;
                    // `GetByKey` returning 0 is treated as success. On any other result the
                    // description is left at its previous value.
                    if(aspect.GetByKey(this.U_Aspect) == 0)
                    {
                        this.U_AspectDescription = aspect.U_Description;
                    }
                }
                catch (Exception)
                {
                    // Any exception while creating or loading the aspect blanks the code. The
                    // empty-value guard then makes any resulting change event return without a
                    // second lookup.
                    this.U_Aspect = "";
                }

            }
            if (eventArgs.PropertyName == "U_PointType")
            {
                try
                {
                    // Same pattern as the aspect branch, using the inspection point type document
                    // and its description.
                    var pointType = UdoFactoryClass.CreateDocument(this.Token, ObjectTypes.InspectionPointType) as IPointType;
                    if (pointType.GetByKey(this.U_PointType) == 0)
                    {
                        this.U_PointTypeDescription = pointType.U_Description;
                    }
                }
                catch (Exception)
                {
                    // A failed point type lookup blanks the code the same way.
                    this.U_PointType = "";
                }
            }
        }

        #endregion

        #region IsRowFilled()
        public override bool IsRowFilled()
        {
            return this.U_RouteTaskLineNum > 0 && !string.IsNullOrEmpty(this.U_CheckCode);
        }
        #endregion

        #region SAP B1 UDO Properties for UDT

        /// <summary>
        /// These system fields have getters only, so this class never writes them.
        /// </summary>
        public int DocEntry
        {
            get
            {
                return FieldDictionary["DocEntry"].Value;
            }
        }

        public int LineId
        {
            get
            {
                return FieldDictionary["LineId"].Value;
            }
        }

        public int VisOrder
        {
            get
            {
                return FieldDictionary["VisOrder"].Value;
            }
        }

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

        #endregion

        #region SAP B1 UDO Properties

        /// <summary>
        /// Links the row to a route task line; `IsRowFilled` requires a value above 0.
        /// </summary>
        public int U_RouteTaskLineNum
        {
            get
            {
                return FieldDictionary["U_RouteTaskLineNum"].Value;
            }
            set
            {
                FieldDictionary["U_RouteTaskLineNum"].Value = value;
            }
        }

        public int U_Sequence
        {
            get
            {
                return FieldDictionary["U_Sequence"].Value;
            }
            set
            {
                FieldDictionary["U_Sequence"].Value = value;
            }
        }

        /// <summary>
        /// Setting a non-empty value starts template expansion through the parent and resets this
        /// field to "".
        /// </summary>
        public string U_CheckCode
        {
            get
            {
                return FieldDictionary["U_CheckCode"].Value;
            }
            set
            {
                FieldDictionary["U_CheckCode"].Value = value;
            }
        }

        public string U_CheckScope
        {
            get
            {
                return FieldDictionary["U_CheckScope"].Value;
            }
            set
            {
                FieldDictionary["U_CheckScope"].Value = value;
            }
        }

        /// <summary>
        /// The attribute pairs each integer with the code at the same position, so 1 goes with "CI"
        /// and 6 with "MR"; the last argument is 1.
        /// </summary>
        [DefaultValue(CheckpointType.ChecklistItem)]
        [CylaLia.Core.DI.Attributes.EnumType(new int[] { 1, 2, 3, 4, 5, 6 }, new string[] { "CI", "QS", "QN", "QL", "IN", "MR" }, 1)]
        public CheckpointType U_Type
        {
            get
            {
                return FieldDictionary["U_Type"].Value;
            }
            set
            {
                FieldDictionary["U_Type"].Value = value;
            }
        }

        /// <summary>
        /// Pairs 1 with "Y" and 2 with "N", with No as the default value.
        /// </summary>
        [DefaultValue(YesNoType.No)]
        [CylaLia.Core.DI.Attributes.EnumType(new int[] { 1, 2 }, new string[] { "Y", "N" }, 2)]
        public YesNoType U_RequiredEntry
        {
            get
            {
                return FieldDictionary["U_RequiredEntry"].Value;
            }
            set
            {
                FieldDictionary["U_RequiredEntry"].Value = value;
            }
        }

        /// <summary>
        /// Uses the same Y/N pairing and default as `U_RequiredEntry`.
        /// </summary>
        [DefaultValue(YesNoType.No)]
        [CylaLia.Core.DI.Attributes.EnumType(new int[] { 1, 2 }, new string[] { "Y", "N" }, 2)]
        public YesNoType U_Done
        {
            get
            {
                return FieldDictionary["U_Done"].Value;
            }
            set
            {
                FieldDictionary["U_Done"].Value = value;
            }
        }

        public string U_MeterType
        {
            get
            {
                return FieldDictionary["U_MeterType"].Value;
            }
            set
            {
                FieldDictionary["U_MeterType"].Value = value;
            }
        }

        public string U_ReadingDocNo
        {
            get
            {
                return FieldDictionary["U_ReadingDocNo"].Value;
            }
            set
            {
                FieldDictionary["U_ReadingDocNo"].Value = value;
            }
        }

        /// <summary>
        /// A non-empty value triggers a lookup that fills `U_AspectDescription`; a lookup that
        /// throws blanks this field.
        /// </summary>
        public string U_Aspect
        {
            get
            {
                return FieldDictionary["U_Aspect"].Value;
            }
            set
            {
                FieldDictionary["U_Aspect"].Value = value;
            }
        }

        /// <summary>
        /// Written by the aspect lookup only when the load returns 0, so a failed load leaves any
        /// earlier description in place.
        /// </summary>
        public string U_AspectDescription
        {
            get
            {
                return FieldDictionary["U_AspectDescription"].Value;
            }
            set
            {
                FieldDictionary["U_AspectDescription"].Value = value;
            }
        }

        /// <summary>
        /// A non-empty value triggers a lookup that fills `U_PointTypeDescription`; a lookup that
        /// throws blanks this field.
        /// </summary>
        public string U_PointType
        {
            get
            {
                return FieldDictionary["U_PointType"].Value;
            }
            set
            {
                FieldDictionary["U_PointType"].Value = value;
            }
        }

        /// <summary>
        /// Written by the point type lookup only when the load returns 0.
        /// </summary>
        public string U_PointTypeDescription
        {
            get
            {
                return FieldDictionary["U_PointTypeDescription"].Value;
            }
            set
            {
                FieldDictionary["U_PointTypeDescription"].Value = value;
            }
        }

        public string U_MethodCode
        {
            get
            {
                return FieldDictionary["U_MethodCode"].Value;
            }
            set
            {
                FieldDictionary["U_MethodCode"].Value = value;
            }
        }

        public string U_Condition
        {
            get
            {
                return FieldDictionary["U_Condition"].Value;
            }
            set
            {
                FieldDictionary["U_Condition"].Value = value;
            }
        }

        public string U_Findings
        {
            get
            {
                return FieldDictionary["U_Findings"].Value;
            }
            set
            {
                FieldDictionary["U_Findings"].Value = value;
            }
        }

        public string U_MICode
        {
            get
            {
                return FieldDictionary["U_MICode"].Value;
            }
            set
            {
                FieldDictionary["U_MICode"].Value = value;
            }
        }

        /// <summary>
        /// Uses the same Y/N pairing as the other yes/no fields.
        /// </summary>
        [DefaultValue(YesNoType.No)]
        [CylaLia.Core.DI.Attributes.EnumType(new int[] { 1, 2 }, new string[] { "Y", "N" }, 2)]
        public YesNoType U_FollowUp
        {
            get
            {
                return FieldDictionary["U_FollowUp"].Value;
            }
            set
            {
                FieldDictionary["U_FollowUp"].Value = value;
            }
        }

        /// <summary>
        /// This mapping starts at 0, unlike the others: 0 goes with "H", 1 with "F", 2 with "V" and
        /// 3 with "A"; the last argument is 0.
        /// </summary>
        [DefaultValue(FollowUpSource.Header)]
        [CylaLia.Core.DI.Attributes.EnumType(new int[] { 0, 1, 2, 3 }, new string[] { "H", "F", "V", "A" }, 0)]
        public FollowUpSource U_SourceFollowUp
        {
            get
            {
                return FieldDictionary["U_SourceFollowUp"].Value;
            }
            set
            {
                FieldDictionary["U_SourceFollowUp"].Value = value;
            }
        }

        public string U_MemoFollowUp
        {
            get
            {
                return FieldDictionary["U_MemoFollowUp"].Value;
            }
            set
            {
                FieldDictionary["U_MemoFollowUp"].Value = value;
            }
        }

        public string U_Remarks
        {
            get
            {
                return FieldDictionary["U_Remarks"].Value;
            }
            set
            {
                FieldDictionary["U_Remarks"].Value = value;
            }
        }

        public string U_TemplateMO
        {
            get
            {
                return FieldDictionary["U_TemplateMO"].Value;
            }
            set
            {
                FieldDictionary["U_TemplateMO"].Value = value;
            }
        }

        /// <summary>
        /// Nine statuses, pairing 1 with "WR" through 9 with "CN" in order.
        /// </summary>
        [DefaultValue(MaintenanceOrderStatus.WorkRequest)]
        [CylaLia.Core.DI.Attributes.EnumType(new int[] { 1, 2, 3, 4, 5, 6, 7, 8, 9 }, new string[] { "WR", "NS", "SC", "RL", "ST", "ON", "FN", "CL", "CN" }, 1)]
        public MaintenanceOrderStatus U_MainOrderStatus
        {
            get
            {
                return FieldDictionary["U_MainOrderStatus"].Value;
            }
            set
            {
                FieldDictionary["U_MainOrderStatus"].Value = value;
            }
        }

        public string U_MainOrderPriority
        {
            get
            {
                return FieldDictionary["U_MainOrderPriority"].Value;
            }
            set
            {
                FieldDictionary["U_MainOrderPriority"].Value = value;
            }
        }

        /// <summary>
        /// A user data source declared in `InitChild` under `MTR10EType`; 1 goes with "N", 2 with
        /// "R" and 3 with "D".
        /// </summary>
        [DefaultValue(MeterReading.EntryType.NotSet)]
        [CylaLia.Core.DI.Attributes.EnumType(new int[] { 1, 2, 3 }, new string[] { "N", "R", "D" }, 1)]
        public MeterReading.EntryType DS_EntryType
        {
            get
            {
                return FieldDictionary["DS_EntryType"].Value;
            }
            set
            {
                FieldDictionary["DS_EntryType"].Value = value;
            }
        }



        /// <summary>
        /// User data source declared in `InitChild` under `MTR10PhMi`.
        /// </summary>
        public string DS_PhysicalMICode
        {
            get
            {
                return FieldDictionary["DS_PhysicalMICode"].Value;
            }
            set
            {
                FieldDictionary["DS_PhysicalMICode"].Value = value;
            }
        }

        /// <summary>
        /// User data source declared in `InitChild` under `MTR10MetUn`.
        /// </summary>
        public string DS_MeterUnit
        {
            get
            {
                return FieldDictionary["DS_MeterUnit"].Value;
            }
            set
            {
                FieldDictionary["DS_MeterUnit"].Value = value;
            }
        }

        /// <summary>
        /// User data source declared in `InitChild` under `MTR10UoM`.
        /// </summary>
        public string DS_UoM
        {
            get
            {
                return FieldDictionary["DS_UoM"].Value;
            }
            set
            {
                FieldDictionary["DS_UoM"].Value = value;
            }
        }



        #endregion

    }
}
