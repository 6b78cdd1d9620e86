/*
 * Exposes a manufacturing order's prices, quantities, yields, costs, formulas, instructions,
 * recommended start and end times and parent links as typed properties. Each of these properties
 * reads from and writes to FieldDictionary under a key equal to its own name. Attributes on some
 * of them record defaults, Y/N code mappings and duration or time handling for code that reads
 * attributes. A closing group of auto-properties and the lazily built HeaderLine keep in-memory
 * state that does not pass through FieldDictionary.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using CylaLia.Core.DI.Attributes;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.ProcessForce.API.Tools.MRP.Data;
using CylaLia.ProcessForce.API.Tools.MRP.Obj;
using CylaLia.ProcessForce.Scheduling.Task;

namespace CylaLia.ProcessForce.API.Documents.ManufacturingOrder
{
    internal partial class ManufacturingOrder : ExtendedUDO, IManufacturingOrder, IUIManufacturingOrder, IManufacturingOrderTask
    {
        /// <summary>
        /// Every field-backed property below follows this shape: the getter casts the dictionary's
        /// Value to the property type, and the setter stores the new value under the same key. If
        /// Value is held as object, the getter's cast is an unboxing, so the stored value must be a
        /// boxed double exactly. A boxed int or decimal would throw InvalidCastException, even
        /// though the number itself converts.
        /// </summary>
        public double U_Price
        {
            get { return (double)FieldDictionary["U_Price"].Value; }
            set { FieldDictionary["U_Price"].Value = (double)value; }
        }

        public string U_Remarks
        {
            get { return (string)FieldDictionary["U_Remarks"].Value; }
            set { FieldDictionary["U_Remarks"].Value = (string)value; }
        }

        /// <summary>
        /// The property is a plain TimeSpan in code; TimeSpanType marks the field as a duration for
        /// code that reads the attributes.
        /// </summary>
        [TimeSpanType]
        public TimeSpan U_AbsManTime
        {
            get { return (TimeSpan)FieldDictionary["U_AbsManTime"].Value; }
            set { FieldDictionary["U_AbsManTime"].Value = (TimeSpan)value; }
        }

        public double U_BatchSize
        {
            get { return (double)FieldDictionary["U_BatchSize"].Value; }
            set { FieldDictionary["U_BatchSize"].Value = (double)value; }
        }

        /// <summary>
        /// U_ParentMorDocEntry and U_ParentMorDocNum are stored separately and neither setter
        /// touches the other. Code that links an order to a parent therefore has to set both to
        /// keep them consistent.
        /// </summary>
        public int U_ParentMorDocEntry
        {
            get { return (int)FieldDictionary["U_ParentMorDocEntry"].Value; }
            set { FieldDictionary["U_ParentMorDocEntry"].Value = (int)value; }
        }

        public int U_ParentMorDocNum
        {
            get { return (int)FieldDictionary["U_ParentMorDocNum"].Value; }
            set { FieldDictionary["U_ParentMorDocNum"].Value = (int)value; }
        }

        public int U_JrnlTransId
        {
            get { return (int)FieldDictionary["U_JrnlTransId"].Value; }
            set { FieldDictionary["U_JrnlTransId"].Value = (int)value; }
        }

        public string U_DistNumber
        {
            get { return (string)FieldDictionary["U_DistNumber"].Value; }
            set { FieldDictionary["U_DistNumber"].Value = (string)value; }
        }

        public string U_Classification
        {
            get { return (string)FieldDictionary["U_Classification"].Value; }
            set { FieldDictionary["U_Classification"].Value = (string)value; }
        }

        public string U_SubcontractorCode
        {
            get { return (string)FieldDictionary["U_SubcontractorCode"].Value; }
            set { FieldDictionary["U_SubcontractorCode"].Value = (string)value; }
        }

        public DateTime U_CloseDate
        {
            get { return (DateTime)FieldDictionary["U_CloseDate"].Value; }
            set { FieldDictionary["U_CloseDate"].Value = (DateTime)value; }
        }

        public double U_ReworkQty
        {
            get { return (double)FieldDictionary["U_ReworkQty"].Value; }
            set { FieldDictionary["U_ReworkQty"].Value = (double)value; }
        }

        public double U_TotalQty
        {
            get { return (double)FieldDictionary["U_TotalQty"].Value; }
            set { FieldDictionary["U_TotalQty"].Value = (double)value; }
        }
        /// <summary>
        /// DefaultValue(100d) on this yield and the four below only records 100 as metadata; the
        /// attribute assigns nothing. The stored value stays whatever FieldDictionary holds until
        /// code that reads the attribute applies it.
        /// </summary>
        [DefaultValue(100d)]
        public double U_ActualYield
        {
            get { return (double)FieldDictionary["U_ActualYield"].Value; }
            set { FieldDictionary["U_ActualYield"].Value = (double)value; }
        }
        [DefaultValue(100d)]
        public double U_ItemYield
        {
            get { return (double)FieldDictionary["U_ItemYield"].Value; }
            set { FieldDictionary["U_ItemYield"].Value = (double)value; }

        }
        [DefaultValue(100d)]
        public double U_CoproductYield
        {
            get { return (double)FieldDictionary["U_CoproductYield"].Value; }
            set { FieldDictionary["U_CoproductYield"].Value = (double)value; }
        }
        [DefaultValue(100d)]
        public double U_ScrapYield
        {
            get { return (double)FieldDictionary["U_ScrapYield"].Value; }
            set { FieldDictionary["U_ScrapYield"].Value = (double)value; }
        }
        [DefaultValue(100d)]
        public double U_Yield
        {
            get { return (double)FieldDictionary["U_Yield"].Value; }
            set { FieldDictionary["U_Yield"].Value = (double)value; }
        }

        public double U_FixedCost
        {
            get { return (double)FieldDictionary["U_FixedCost"].Value; }
            set { FieldDictionary["U_FixedCost"].Value = (double)value; }
        }

        public double U_VariableCost
        {
            get { return (double)FieldDictionary["U_VariableCost"].Value; }
            set { FieldDictionary["U_VariableCost"].Value = (double)value; }
        }

        public double U_ActCost
        {
            get { return (double)FieldDictionary["U_ActCost"].Value; }
            set { FieldDictionary["U_ActCost"].Value = (double)value; }
        }

        /// <summary>
        /// The formula strings here and in the next three properties are stored and returned as
        /// text only; nothing in these accessors evaluates them or updates a yield from them.
        /// </summary>
        public string U_YieldFormula
        {
            get { return (string)FieldDictionary["U_YieldFormula"].Value; }
            set { FieldDictionary["U_YieldFormula"].Value = (string)value; }
        }

        public string U_ItemFormula
        {
            get { return (string)FieldDictionary["U_ItemFormula"].Value; }
            set { FieldDictionary["U_ItemFormula"].Value = (string)value; }
        }

        public string U_ScrapFormula
        {
            get { return (string)FieldDictionary["U_ScrapFormula"].Value; }
            set { FieldDictionary["U_ScrapFormula"].Value = (string)value; }
        }

        public string U_CoproductFormula
        {
            get { return (string)FieldDictionary["U_CoproductFormula"].Value; }
            set { FieldDictionary["U_CoproductFormula"].Value = (string)value; }
        }
        /// <summary>
        /// EnumType maps YesNoType.Yes to "Y" and YesNoType.No to "N", with No as the fallback
        /// value. The getter returns the enum, not the letter, so turning one into the other is
        /// left to attribute-reading code.
        /// </summary>
        [DefaultValue(YesNoType.No)]
        [EnumType(new int[] { (int)YesNoType.Yes, (int)YesNoType.No }, new string[] { "Y", "N" }, (int)YesNoType.No)]
        public YesNoType U_Freeze
        {
            get
            {
                return (YesNoType)FieldDictionary["U_Freeze"].Value;
            }
            set { FieldDictionary["U_Freeze"].Value = (YesNoType)value; }
        }

        public string U_Instructions
        {
            get { return (string)FieldDictionary["U_Instructions"].Value; }
            set { FieldDictionary["U_Instructions"].Value = (string)value; }
        }

        public string U_TechInstructions
        {
            get { return (string)FieldDictionary["U_TechInstructions"].Value; }
            set { FieldDictionary["U_TechInstructions"].Value = (string)value; }
        }

        public double U_ItemCost
        {
            get { return (double)FieldDictionary["U_ItemCost"].Value; }
            set { FieldDictionary["U_ItemCost"].Value = (double)value; }
        }

        public double U_ItemResources
        {
            get { return (double)FieldDictionary["U_ItemResources"].Value; }
            set { FieldDictionary["U_ItemResources"].Value = (double)value; }
        }

        /// <summary>
        /// U_CostTotal is a stored value, not derived here from U_FixedCost, U_VariableCost,
        /// U_ItemCost or U_ItemResources. Changing those leaves this total as it was until other
        /// code recalculates it.
        /// </summary>
        public double U_CostTotal
        {
            get { return (double)FieldDictionary["U_CostTotal"].Value; }
            set { FieldDictionary["U_CostTotal"].Value = (double)value; }
        }

        /// <summary>
        /// Recommended start and end are each split into a date field and a TimeType field, both
        /// full DateTime values. Any code that needs one moment in time must combine the date part
        /// of one with the time part of the other.
        /// </summary>
        public DateTime U_RecommendationStartDate
        {
            get { return (DateTime)FieldDictionary["U_RecommendationStartDate"].Value; }
            set { FieldDictionary["U_RecommendationStartDate"].Value = (DateTime)value; }
        }

        [TimeType]
        public DateTime U_RecommendationStartTime
        {
            get { return (DateTime)FieldDictionary["U_RecommendationStartTime"].Value; }
            set { FieldDictionary["U_RecommendationStartTime"].Value = (DateTime)value; }
        }

        public DateTime U_RecommendationEndDate
        {
            get { return (DateTime)FieldDictionary["U_RecommendationEndDate"].Value; }
            set { FieldDictionary["U_RecommendationEndDate"].Value = (DateTime)value; }
        }

        [TimeType]
        public DateTime U_RecommendationEndTime
        {
            get { return (DateTime)FieldDictionary["U_RecommendationEndTime"].Value; }
            set { FieldDictionary["U_RecommendationEndTime"].Value = (DateTime)value; }
        }
        /// <summary>
        /// Uses the same Y/N mapping and No default as U_Freeze.
        /// </summary>
        [DefaultValue(YesNoType.No)]
        [EnumType(new int[] { (int)YesNoType.Yes, (int)YesNoType.No }, new string[] { "Y", "N" }, (int)YesNoType.No)]
        public YesNoType U_IsRescheduled
        {
            get { return (YesNoType)FieldDictionary["U_IsRescheduled"].Value; }
            set { FieldDictionary["U_IsRescheduled"].Value = (YesNoType)value; }
        }


        /// <summary>
        /// This is an explicit interface implementation, so Level is reachable only through an
        /// IManufacturingOrderTask reference. Like the auto-properties below, it is held in memory
        /// and is not stored in FieldDictionary.
        /// </summary>
        int IManufacturingOrderTask.Level { get; set; }

        /// <summary>
        /// ParentDocuments and ChildDocuments have no initializer here, so code that adds to them
        /// must not assume a list already exists.
        /// </summary>
        public List<IDoc> ParentDocuments { get; set; }

        public string Key { get; set; }
        public List<IDoc> ChildDocuments { get; set; }
        public string CardCode { get; set; }

        /// <summary>
        /// DocType has no setter and returns the same code for every order, whatever its field
        /// values.
        /// </summary>
        public string DocType { get => "CT_PF_ManufacOrd"; }

        public Source Source { get; set; }

        public bool Draft { get; set; }
        /// <summary>
        /// HeaderLine is built lazily on first read: a MorLineProxy wrapping this order is created
        /// and cached in _headerLine. Every later read returns that same proxy instead of creating
        /// a new one.
        /// </summary>
        internal IDocLine HeaderLine {
            get {
                if (_headerLine == null)
                {
                    _headerLine = new MorLineProxy(this);
                }
                return _headerLine;
            }
        }
    }
}
