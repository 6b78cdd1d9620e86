/*
 * Exposes one child row collection of a meter reading document as typed properties, each reading
 * or writing the FieldDictionary entry whose key matches its column name. The row position kept by
 * the base class (CurrentPos) picks which row these values belong to, and enumeration walks the
 * rows through ChildBeansEnum. InitChild registers an extra row-number field, and IsRowFilled
 * decides whether a row counts as filled in.
 */
namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.MeterReading
{
    using System;
    using System.ComponentModel;
    using System.Collections.Generic;
    using CylaLia.Core.DI.Attributes;
    using CylaLia.Core.DI.Database;
    using CylaLia.ProcessForce.API.Core;
    using CylaLia.ProcessForce.API.Exceptions;
    using PostSharp.Patterns.Diagnostics;

    [Log]
    internal class Inheritence : ChildBeans, IInheritence
    {
        /// <summary>
        /// Key and ordering columns have getters only, so they can be read through this class but
        /// never assigned here.
        /// </summary>
        public int DocEntry { get { return FieldDictionary["DocEntry"].Value; } }

        public int LineId { get { return FieldDictionary["LineId"].Value; } }

        public int VisOrder { get { return FieldDictionary["VisOrder"].Value; } }

        public string Object { get { return FieldDictionary["Object"].Value; } }

        public int LogInst { get { return FieldDictionary["LogInst"].Value; } }

        /// <summary>
        /// The U_ columns are read-write, and each setter writes straight into the matching
        /// FieldDictionary entry.
        /// </summary>
        public string U_Level
        {
            get { return FieldDictionary["U_Level"].Value; }
            set { FieldDictionary["U_Level"].Value = value; }
        }

        public string U_MICode
        {
            get { return FieldDictionary["U_MICode"].Value; }
            set { FieldDictionary["U_MICode"].Value = value; }
        }

        public string U_MeterType
        {
            get { return FieldDictionary["U_MeterType"].Value; }
            set { FieldDictionary["U_MeterType"].Value = value; }
        }

        public string U_MeterUnit
        {
            get { return FieldDictionary["U_MeterUnit"].Value; }
            set { FieldDictionary["U_MeterUnit"].Value = value; }
        }

        /// <summary>
        /// The enum values 1 and 2 are mapped to the stored codes "Y" and "N", and the default is
        /// No.
        /// </summary>
        [DefaultValue(Enumerators.YesNoType.No)]
        [EnumType(new int[] { 1, 2 }, new string[] { "Y", "N" }, 2)]
        public Enumerators.YesNoType U_Inherited
        {
            get { return FieldDictionary["U_Inherited"].Value; }
            set { FieldDictionary["U_Inherited"].Value = value; }
        }

        public double U_Reading
        {
            get { return FieldDictionary["U_Reading"].Value; }
            set { FieldDictionary["U_Reading"].Value = value; }
        }

        public double U_DerivedReading
        {
            get { return FieldDictionary["U_DerivedReading"].Value; }
            set { FieldDictionary["U_DerivedReading"].Value = value; }
        }

        public double U_CalculatedTotalUsage
        {
            get { return FieldDictionary["U_CalculatedTotalUsage"].Value; }
            set { FieldDictionary["U_CalculatedTotalUsage"].Value = value; }
        }

        public double U_CalculatedUsageSinceInstall
        {
            get { return FieldDictionary["U_CalculatedUsageSinceInstall"].Value; }
            set { FieldDictionary["U_CalculatedUsageSinceInstall"].Value = value; }
        }

        public double U_TotalUsage
        {
            get { return FieldDictionary["U_TotalUsage"].Value; }
            set { FieldDictionary["U_TotalUsage"].Value = value; }
        }

        public double U_UsageSinceInstall
        {
            get { return FieldDictionary["U_UsageSinceInstall"].Value; }
            set { FieldDictionary["U_UsageSinceInstall"].Value = value; }
        }

        public Inheritence(bool master, IUDOBean bean) : base(master, bean) { }

        public Inheritence(bool master) : base(master) { }

        public Inheritence(ChildBeans b) : base(b) { }

        /// <summary>
        /// Converts the position to a 1-based string, so CurrentPos 0 gives "1" and CurrentPos 4
        /// gives "5".
        /// </summary>
        public string UdsRowNo
        {
            get { return (CurrentPos + 1).ToString(); }
        }

        /// <summary>
        /// Hides the base enumerator so that foreach over this collection yields IInheritence rows.
        /// </summary>
        public new IEnumerator<IInheritence> GetEnumerator()
        {
            return new ChildBeansEnum<IInheritence>(this);
        }

        /// <summary>
        /// The non-generic IEnumerable path goes to the same typed enumerator, so both ways of
        /// enumerating walk the rows identically.
        /// </summary>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>
        /// Maps the computed UdsRowNo property to the MRD1_RowNo field and records that field name
        /// as RowNumUDS.
        /// </summary>
        public override  void InitChild()
        {
            List_DynamicFields.Add("UdsRowNo", "MRD1_RowNo");
            RowNumUDS = "MRD1_RowNo";
        }

        /// <summary>
        /// A row counts as filled only when both U_Level and U_MICode are non-null and non-empty,
        /// and the readings are not checked.
        /// </summary>
        public override  bool IsRowFilled()
        {
            return !string.IsNullOrEmpty(U_Level) && !string.IsNullOrEmpty(U_MICode);
        }
    }
}
