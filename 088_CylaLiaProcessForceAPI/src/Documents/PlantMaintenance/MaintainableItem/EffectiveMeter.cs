/*
 * Holds one effective-meter row of a maintainable item's child collection, with every property
 * reading and writing the inherited FieldDictionary entry of the same name. InitChild must run
 * before the change handlers work: it registers the row-number column and subscribes
 * OnValueChanged to ValueChanged. OnValueChanged then sends changes to the meter type, reading
 * document number and aspect point id to handlers that fill in dependent fields. Rows are
 * enumerated through ChildBeansEnum. A row counts as filled once a meter type is set, and
 * CanRemoveRow refuses to remove a filled row that is still linked to a physical item.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using CylaLia.Core;
using CylaLia.Core.Connection;
using CylaLia.Core.DI.Attributes;
using CylaLia.Core.Translations;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Core.Factory;
using CylaLia.ProcessForce.API.Core.Structures;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.EffectiveMeterType;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.MeterReading;
using CylaLia.ProcessForce.API.Enumerators;
using PropertyChangedEventArgs = CylaLia.ProcessForce.API.Core.Structures.PropertyChangedEventArgs;

namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintainableItem
{
    internal class EffectiveMeter : ChildBeans, IEffectiveMeter
    {
        /// <summary>
        /// Each property is a typed view over FieldDictionary, so the key must match a registered
        /// field name exactly. For int, double, YesNoType, EntryType and DateTime the getter
        /// unboxes, so the stored value must already have exactly that type.
        /// </summary>
        public string Code
        {
            get { return (string) FieldDictionary["Code"].Value; }
            set { FieldDictionary["Code"].Value = value; }
        }

        public int LineId
        {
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

        public string U_EMType
        {
            get { return (string) FieldDictionary["U_EMType"].Value; }
            set { FieldDictionary["U_EMType"].Value = value; }
        }

        public string U_TypeName
        {
            get { return (string) FieldDictionary["U_TypeName"].Value; }
            set { FieldDictionary["U_TypeName"].Value = value; }
        }

        public string U_MeterUnit
        {
            get { return (string) FieldDictionary["U_MeterUnit"].Value; }
            set { FieldDictionary["U_MeterUnit"].Value = value; }
        }

        [DefaultValue(YesNoType.No)]
        public YesNoType U_Inherited
        {
            get { return (YesNoType) FieldDictionary["U_Inherited"].Value; }
            set { FieldDictionary["U_Inherited"].Value = value; }
        }

        public string U_PhysicalMICode
        {
            get { return (string) FieldDictionary["U_PhysicalMICode"].Value; }
            set { FieldDictionary["U_PhysicalMICode"].Value = value; }
        }


        /// <summary>
        /// The EnumType attribute lists the enum values 1, 2 and 3 alongside the codes N, R and D.
        /// </summary>
        [DefaultValue(EntryType.Difference)]
        [EnumType(new[] {1, 2, 3}, new[] {"N", "R", "D"}, 3)]
        public EntryType U_EntryType
        {
            get { return (EntryType) FieldDictionary["U_EntryType"].Value; }
            set { FieldDictionary["U_EntryType"].Value = value; }
        }

        public double U_Reading
        {
            get { return (double) FieldDictionary["U_Reading"].Value; }
            set { FieldDictionary["U_Reading"].Value = value; }
        }

        public double U_DerivedReading
        {
            get { return (double) FieldDictionary["U_DerivedReading"].Value; }
            set { FieldDictionary["U_DerivedReading"].Value = value; }
        }

        public double U_TotalUsage
        {
            get { return (double) FieldDictionary["U_TotalUsage"].Value; }
            set { FieldDictionary["U_TotalUsage"].Value = value; }
        }

        public double U_UsageSinceInstall
        {
            get { return (double) FieldDictionary["U_UsageSinceInstall"].Value; }
            set { FieldDictionary["U_UsageSinceInstall"].Value = value; }
        }

        public string U_AspectPointId
        {
            get { return (string) FieldDictionary["U_AspectPointId"].Value; }
            set { FieldDictionary["U_AspectPointId"].Value = value; }
        }

        public string U_AspectPointDescription
        {
            get { return (string) FieldDictionary["U_AspectPointDescription"].Value; }
            set { FieldDictionary["U_AspectPointDescription"].Value = value; }
        }

        public string U_ReadingDocNo
        {
            get { return (string) FieldDictionary["U_ReadingDocNo"].Value; }
            set { FieldDictionary["U_ReadingDocNo"].Value = value; }
        }


        public string U_MaintenanceOrder
        {
            get { return (string) FieldDictionary["U_MaintenanceOrder"].Value; }
            set { FieldDictionary["U_MaintenanceOrder"].Value = value; }
        }

        public DateTime U_LastReadingDate
        {
            get { return (DateTime) FieldDictionary["U_LastReadingDate"].Value; }
            set { FieldDictionary["U_LastReadingDate"].Value = value; }
        }

        public EffectiveMeter(bool master, IUDOBean bean)
            : base(master, bean)
        {
        }

        public EffectiveMeter(bool master) : base(master)
        {
        }

        public EffectiveMeter(ChildBeans b) : base(b)
        {
        }

        #region IEnumerable implementation

        /// <summary>
        /// CurrentPos is zero-based, so the first row (position 0) yields "1".
        /// </summary>
        public string UdsRowNo => (CurrentPos + 1).ToString();

        public IEnumerator<IEffectiveMeter> GetEnumerator()
        {
            return new ChildBeansEnum<IEffectiveMeter>(this);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        #endregion

        /// <summary>
        /// Maps UdsRowNo to the MIT1_RowNo column, makes it the row-number column, and hooks the
        /// change dispatcher. Without this call, none of the dependent fields below are filled
        /// automatically.
        /// </summary>
        public override void InitChild()
        {
            List_DynamicFields.Add("UdsRowNo", "MIT1_RowNo");
            RowNumUDS = "MIT1_RowNo";
            ValueChanged += OnValueChanged;
        }

        /// <summary>
        /// Dispatches on the changed property's name, using nameof so a renamed property keeps its
        /// case in step. Changes to any other property are ignored.
        /// </summary>
        private void OnValueChanged(Object sender, PropertyChangedEventArgs eventArgs)
        {
            switch (eventArgs.PropertyName)
            {
                case nameof(U_EMType):
                    OnU_EMTypeChanged(sender, eventArgs);
                    break;
                case nameof(U_ReadingDocNo):
                    OnU_ReadingDocNoChanged(sender, eventArgs);
                    break;
                case nameof(U_AspectPointId):
                    OnU_AspectPointIdChanged(sender, eventArgs);
                    break;
            }
        }

        /// <summary>
        /// Fills the type name and meter unit from the effective meter type whose key is U_EMType,
        /// and resets the entry type to Difference. This happens only when GetByKey returns 0; any
        /// other result leaves these fields as they were.
        /// </summary>
        private void OnU_EMTypeChanged(object sender, PropertyChangedEventArgs eventArgs)
        {
            if (string.IsNullOrEmpty(U_EMType))
                return;
            try
            {
                var EMType =
                    UdoFactoryClass.CreateDocument(this.Token, Core.ObjectTypes.EffectiveMeterType) as
                        IEffectiveMeterType;
                if (EMType.GetByKey(this.U_EMType) == 0)
                {
                    U_TypeName = EMType.U_TypeName;
                    U_MeterUnit = EMType.U_MeterUnit;
                    U_EntryType = MeterReading.EntryType.Difference;
                }
            }
            catch (Exception)
            {
                // Any exception while creating or loading the type clears U_EMType, which also
                // makes IsRowFilled return false for this row. If this assignment raises
                // ValueChanged again, the empty check at the top ends that second call at once.
                U_EMType = ""; //  if there is no EMType
            }
        }

        /// <summary>
        /// Stamps the last reading date with the company date from the connection each time a
        /// non-empty reading document number is set. Clearing the number leaves the date unchanged.
        /// </summary>
        private void OnU_ReadingDocNoChanged(object sender, PropertyChangedEventArgs eventArgs)
        {
            if (string.IsNullOrEmpty(U_ReadingDocNo))
                return;
            U_LastReadingDate = ConnectionHolder.GetCompanyDate(Token);
        }

        private void OnU_AspectPointIdChanged(object sender, PropertyChangedEventArgs eventArgs)
        {
            if (string.IsNullOrEmpty(U_AspectPointId))
                return;
            U_AspectPointDescription = CylaLia.Core.DI.Database.QueryManager.ExecuteSimpleQuery<string>(Token,
                "@CT_PF_MIT6", "U_Description", new[]
                {
                    "Code", "U_AspectPointId"
                }, new object[]
                {
                    Code, U_AspectPointId
                });
        }

        /// <summary>
        /// Only the meter type decides whether the row is filled; readings, units and every other
        /// field are ignored.
        /// </summary>
        public override bool IsRowFilled()
        {
            return !string.IsNullOrEmpty(U_EMType);
        }

        /// <summary>
        /// Either returns true or throws, and never returns false, so callers must handle
        /// UDOException to learn that a row cannot be removed. For example, a row with type set and
        /// U_PhysicalMICode non-empty throws a translated message built from both codes. An
        /// unfilled row, or one with no physical item code, returns true.
        /// </summary>
        public bool CanRemoveRow()
        {
            if (IsRowFilled() && !string.IsNullOrEmpty(U_PhysicalMICode))
                throw new UDOException(
                    Translation.GetTranslatedMessage(
                        "CT_PF_MaintainableItem_DisconnectPhysicalMeterBeforeDeleteEffectiveMeter",
                        new object[] {U_EMType, U_PhysicalMICode}), "MI");
            return true;
        }
    }
}
