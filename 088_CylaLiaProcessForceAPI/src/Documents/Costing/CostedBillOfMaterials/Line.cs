/*
 * Exposes one row of a costed bill of materials as typed properties over the field store inherited
 * from ChildBeans. Every getter and setter reads or writes FieldDictionary under the column name
 * it carries. Most columns are tagged with LineProperty to tie them to the CostedBillOfMaterials
 * object type. The row number and displayed code are extra user-defined fields that InitChild
 * registers before the base initialization runs. Enumeration walks the rows through
 * ChildBeansEnum, and IsRowFilled decides whether the current row has enough content to count as a
 * line.
 */
using System;
using System.Collections.Generic;

using CylaLia.ProcessForce.API.Core.Structures;
using CylaLia.ProcessForce.API.Core;
using PostSharp.Patterns.Diagnostics;
using CylaLia.ProcessForce.API.Core.Annotations;

namespace CylaLia.ProcessForce.API.Documents.Costing.CostedBillOfMaterials
{
    /// <summary>
    /// The PostSharp Log aspect adds logging to the members of this class, so the field accesses
    /// below pass through it as well.
    /// </summary>
    [Log]
    class Line : ChildBeans, ILine
    {

        /// <summary>
        /// Unlike the U_ columns below, Code carries no LineProperty attribute and works directly
        /// on the "Code" entry of FieldDictionary.
        /// </summary>
        public string Code
        {
            get => FieldDictionary["Code"].Value;
            set => FieldDictionary["Code"].Value = value;
        }

        /// <summary>
        /// LineId, Object and LogInst have no setters, so their values come only from whatever
        /// filled FieldDictionary. Each getter relies on the entry's Value converting to the
        /// declared int or string on read.
        /// </summary>
        public int LineId => FieldDictionary["LineId"].Value;
        public string Object => FieldDictionary["Object"].Value;
        public int LogInst => FieldDictionary["LogInst"].Value;

                /// <summary>
                /// U_LineLevel and U_LineType are the only U_ columns with non-string types. Their
                /// setters cast to object before storing, so the entry holds a boxed int or
                /// LineType, and the getter converts it back on read.
                /// </summary>
                [LineProperty(ObjectTypes.CostedBillOfMaterials, "U_LineLevel")]
                public int U_LineLevel 
                {
                        get => FieldDictionary[ "U_LineLevel" ].Value;
                        set => FieldDictionary[ "U_LineLevel" ].Value = ( object ) value;
                }
    
                /// <summary>
                /// U_LineType is one of the two conditions in IsRowFilled: a row whose type is
                /// LineType.Undefined never counts as filled, whatever codes it holds.
                /// </summary>
                [LineProperty(ObjectTypes.CostedBillOfMaterials, "U_LineType")]
                public LineType U_LineType 
                {
                        get => FieldDictionary[ "U_LineType" ].Value;
                        set => FieldDictionary[ "U_LineType" ].Value = ( object ) value;
                }
    
                /// <summary>
                /// U_Guid, U_ParentGuid and U_ParentBomGuid are stored as plain strings. Nothing in
                /// this class checks their format or that a parent value matches another row's
                /// U_Guid.
                /// </summary>
                [LineProperty(ObjectTypes.CostedBillOfMaterials, "U_Guid")]
                public string U_Guid 
                {
                        get => FieldDictionary[ "U_Guid" ].Value;
                        set => FieldDictionary[ "U_Guid" ].Value = value;
                }

                [LineProperty(ObjectTypes.CostedBillOfMaterials, "U_ParentGuid")]
                public string U_ParentGuid 
                {
                        get => FieldDictionary[ "U_ParentGuid" ].Value;
                        set => FieldDictionary[ "U_ParentGuid" ].Value = value;
                }
    
                [LineProperty(ObjectTypes.CostedBillOfMaterials, "U_ParentBomGuid")]
                public string U_ParentBomGuid 
                {
                        get => FieldDictionary[ "U_ParentBomGuid" ].Value;
                        set => FieldDictionary[ "U_ParentBomGuid" ].Value = value;
                }
    
                [LineProperty(ObjectTypes.CostedBillOfMaterials, "U_BomCode")]
                public string U_BomCode 
                {
                        get => FieldDictionary[ "U_BomCode" ].Value;
                        set => FieldDictionary[ "U_BomCode" ].Value = value;
                }
    
                [LineProperty(ObjectTypes.CostedBillOfMaterials, "U_BomItemType")]
                public string U_BomItemType 
                {
                        get => FieldDictionary[ "U_BomItemType" ].Value;
                        set => FieldDictionary[ "U_BomItemType" ].Value = value;
                }
    
                [LineProperty(ObjectTypes.CostedBillOfMaterials, "U_BomLineNo")]
                public string U_BomLineNo 
                {
                        get => FieldDictionary[ "U_BomLineNo" ].Value;
                        set => FieldDictionary[ "U_BomLineNo" ].Value = value;
                }
    
                /// <summary>
                /// U_ItemCode, U_RtgCode, U_OprCode and U_RscCode are the four codes that
                /// IsRowFilled passes to its emptiness check.
                /// </summary>
                [LineProperty(ObjectTypes.CostedBillOfMaterials, "U_ItemCode")]
                public string U_ItemCode 
                {
                        get => FieldDictionary[ "U_ItemCode" ].Value;
                        set => FieldDictionary[ "U_ItemCode" ].Value = value;
                }
    
                [LineProperty(ObjectTypes.CostedBillOfMaterials, "U_RtgCode")]
                public string U_RtgCode 
                {
                        get => FieldDictionary[ "U_RtgCode" ].Value;
                        set => FieldDictionary[ "U_RtgCode" ].Value = value;
                }
    
                [LineProperty(ObjectTypes.CostedBillOfMaterials, "U_OprCode")]
                public string U_OprCode 
                {
                        get => FieldDictionary[ "U_OprCode" ].Value;
                        set => FieldDictionary[ "U_OprCode" ].Value = value;
                }
    
                [LineProperty(ObjectTypes.CostedBillOfMaterials, "U_RscCode")]
                public string U_RscCode 
                {
                        get => FieldDictionary[ "U_RscCode" ].Value;
                        set => FieldDictionary[ "U_RscCode" ].Value = value;
                }
    
                [LineProperty(ObjectTypes.CostedBillOfMaterials, "U_RevCode")]
                public string U_RevCode 
                {
                        get => FieldDictionary[ "U_RevCode" ].Value;
                        set => FieldDictionary[ "U_RevCode" ].Value = value;
                }
    
                [LineProperty(ObjectTypes.CostedBillOfMaterials, "U_WhsCode")]
                public string U_WhsCode 
                {
                        get => FieldDictionary[ "U_WhsCode" ].Value;
                        set => FieldDictionary[ "U_WhsCode" ].Value = value;
                }
    
                /// <summary>
                /// Quantity is kept as a string, so any arithmetic on it needs parsing by the
                /// caller; this class does no conversion or validation.
                /// </summary>
                [LineProperty(ObjectTypes.CostedBillOfMaterials, "U_Quantity")]
                public string U_Quantity 
                {
                        get => FieldDictionary[ "U_Quantity" ].Value;
                        set => FieldDictionary[ "U_Quantity" ].Value = value;
                }
    
                [LineProperty(ObjectTypes.CostedBillOfMaterials, "U_InventoryUoM")]
                public string U_InventoryUoM 
                {
                        get => FieldDictionary[ "U_InventoryUoM" ].Value;
                        set => FieldDictionary[ "U_InventoryUoM" ].Value = value;
                }

                               [LineProperty(ObjectTypes.CostedBillOfMaterials, "U_RscTime")]
                public string U_RscTime 
                {
                        get => FieldDictionary[ "U_RscTime" ].Value;
                        set => FieldDictionary[ "U_RscTime" ].Value = value;
                }
    
                /// <summary>
                /// U_RscTime and U_RscTimeInSec are separate stored columns, and setting one does
                /// not update the other.
                /// </summary>
                [LineProperty(ObjectTypes.CostedBillOfMaterials, "U_RscTimeInSec")]
                public string U_RscTimeInSec 
                {
                        get => FieldDictionary[ "U_RscTimeInSec" ].Value;
                        set => FieldDictionary[ "U_RscTimeInSec" ].Value = value;
                }
    
                /// <summary>
                /// U_CostingType and U_CostingPriceListId are stored as strings, with no check here
                /// that they match anything else in the system.
                /// </summary>
                [LineProperty(ObjectTypes.CostedBillOfMaterials, "U_CostingType")]
                public string U_CostingType 
                {
                        get => FieldDictionary[ "U_CostingType" ].Value;
                        set => FieldDictionary[ "U_CostingType" ].Value = value;
                } 
    
                [LineProperty(ObjectTypes.CostedBillOfMaterials, "U_CostingPriceListId")]
                public string U_CostingPriceListId 
                {
                        get => FieldDictionary[ "U_CostingPriceListId" ].Value;
                        set => FieldDictionary[ "U_CostingPriceListId" ].Value = value;
                } 

                /// <summary>
                /// The cost columns form four groups, prefixed ATL, LL, CA and TC, each with
                /// Material, Resources, FixOH, VarOH and Total fields, all strings. Setting a
                /// component never recalculates the matching Total.
                /// </summary>
                [LineProperty(ObjectTypes.CostedBillOfMaterials, "U_ATLMaterial")]
                public string U_ATLMaterial 
                {
                        get => FieldDictionary[ "U_ATLMaterial" ].Value;
                        set => FieldDictionary[ "U_ATLMaterial" ].Value = value;
                }
    
                [LineProperty(ObjectTypes.CostedBillOfMaterials, "U_ATLResources")]
                public string U_ATLResources 
                {
                        get => FieldDictionary[ "U_ATLResources" ].Value;
                        set => FieldDictionary[ "U_ATLResources" ].Value = value;
                }
    
                [LineProperty(ObjectTypes.CostedBillOfMaterials, "U_ATLFixOH")]
                public string U_ATLFixOH 
                {
                        get => FieldDictionary[ "U_ATLFixOH" ].Value;
                        set => FieldDictionary[ "U_ATLFixOH" ].Value = value;
                }
    
                [LineProperty(ObjectTypes.CostedBillOfMaterials, "U_ATLVarOH")]
                public string U_ATLVarOH 
                {
                        get => FieldDictionary[ "U_ATLVarOH" ].Value;
                        set => FieldDictionary[ "U_ATLVarOH" ].Value = value;
                }
    
                [LineProperty(ObjectTypes.CostedBillOfMaterials, "U_ATLTotal")]
                public string U_ATLTotal 
                {
                        get => FieldDictionary[ "U_ATLTotal" ].Value;
                        set => FieldDictionary[ "U_ATLTotal" ].Value = value;
                }
    
                [LineProperty(ObjectTypes.CostedBillOfMaterials, "U_LLMaterial")]
                public string U_LLMaterial 
                {
                        get => FieldDictionary[ "U_LLMaterial" ].Value;
                        set => FieldDictionary[ "U_LLMaterial" ].Value = value;
                }
    
                [LineProperty(ObjectTypes.CostedBillOfMaterials, "U_LLResources")]
                public string U_LLResources 
                {
                        get => FieldDictionary[ "U_LLResources" ].Value;
                        set => FieldDictionary[ "U_LLResources" ].Value = value;
                }
    
                [LineProperty(ObjectTypes.CostedBillOfMaterials, "U_LLFixOH")]
                public string U_LLFixOH 
                {
                        get => FieldDictionary[ "U_LLFixOH" ].Value;
                        set => FieldDictionary[ "U_LLFixOH" ].Value = value;
                }
    
                [LineProperty(ObjectTypes.CostedBillOfMaterials, "U_LLVarOH")]
                public string U_LLVarOH 
                {
                        get => FieldDictionary[ "U_LLVarOH" ].Value;
                        set => FieldDictionary[ "U_LLVarOH" ].Value = value;
                }
    
                [LineProperty(ObjectTypes.CostedBillOfMaterials, "U_LLTotal")]
                public string U_LLTotal 
                {
                        get => FieldDictionary[ "U_LLTotal" ].Value;
                        set => FieldDictionary[ "U_LLTotal" ].Value = value;
                }
    
                [LineProperty(ObjectTypes.CostedBillOfMaterials, "U_CAMaterial")]
                public string U_CAMaterial 
                {
                        get => FieldDictionary[ "U_CAMaterial" ].Value;
                        set => FieldDictionary[ "U_CAMaterial" ].Value = value;
                }
    
                [LineProperty(ObjectTypes.CostedBillOfMaterials, "U_CAResources")]
                public string U_CAResources 
                {
                        get => FieldDictionary[ "U_CAResources" ].Value;
                        set => FieldDictionary[ "U_CAResources" ].Value = value;
                }
    
                [LineProperty(ObjectTypes.CostedBillOfMaterials, "U_CAFixOH")]
                public string U_CAFixOH 
                {
                        get => FieldDictionary[ "U_CAFixOH" ].Value;
                        set => FieldDictionary[ "U_CAFixOH" ].Value = value;
                }

                [LineProperty(ObjectTypes.CostedBillOfMaterials, "U_CAVarOH")]
                public string U_CAVarOH 
                {
                        get => FieldDictionary[ "U_CAVarOH" ].Value;
                        set => FieldDictionary[ "U_CAVarOH" ].Value = value;
                }
    
                [LineProperty(ObjectTypes.CostedBillOfMaterials, "U_CATotal")]
                public string U_CATotal 
                {
                        get => FieldDictionary[ "U_CATotal" ].Value;
                        set => FieldDictionary[ "U_CATotal" ].Value = value;
                }
    
                [LineProperty(ObjectTypes.CostedBillOfMaterials, "U_TCMaterial")]
                public string U_TCMaterial 
                {
                        get => FieldDictionary[ "U_TCMaterial" ].Value;
                        set => FieldDictionary[ "U_TCMaterial" ].Value = value;
                }
    
                [LineProperty(ObjectTypes.CostedBillOfMaterials, "U_TCResources")]
                public string U_TCResources 
                {
                        get => FieldDictionary[ "U_TCResources" ].Value;
                        set => FieldDictionary[ "U_TCResources" ].Value = value;
                }
    
                [LineProperty(ObjectTypes.CostedBillOfMaterials, "U_TCFixOH")]
                public string U_TCFixOH 
                {
                        get => FieldDictionary[ "U_TCFixOH" ].Value;
                        set => FieldDictionary[ "U_TCFixOH" ].Value = value;
                }
    
                [LineProperty(ObjectTypes.CostedBillOfMaterials, "U_TCVarOH")]
                public string U_TCVarOH 
                {
                        get => FieldDictionary[ "U_TCVarOH" ].Value;
                        set => FieldDictionary[ "U_TCVarOH" ].Value = value;
                }
    
                [LineProperty(ObjectTypes.CostedBillOfMaterials, "U_TCTotal")]
                public string U_TCTotal 
                {
                        get => FieldDictionary[ "U_TCTotal" ].Value;
                        set => FieldDictionary[ "U_TCTotal" ].Value = value;
                }
    
                /// <summary>
                /// DS_DisplayedCode has no LineProperty attribute. Instead, InitChild declares it
                /// as a user-defined field backed by CBM1_DCode.
                /// </summary>
                public string DS_DisplayedCode 
                {
                        get => FieldDictionary[ "DS_DisplayedCode" ].Value;
                        set => FieldDictionary[ "DS_DisplayedCode" ].Value = value;
                } 

        /// <summary>
        /// All three constructors only forward to ChildBeans, where the master flag and the
        /// optional owning CostedBillOfMaterials are handled.
        /// </summary>
        public Line(bool master) : base(master)
        {
        }

        public Line(bool master, CostedBillOfMaterials costedBom) : base(master, costedBom)
        {

        }

        /// <summary>
        /// Builds a Line over an existing ChildBeans instance; whether its state is shared or
        /// copied is decided by the base constructor.
        /// </summary>
        public Line(ChildBeans childBeans) : base(childBeans)
        {

        }

        /// <summary>
        /// Computed on each read rather than stored: it adds one to CurrentPos, so position 0 shows
        /// as "1" and position 4 as "5". InitChild maps this name to CBM1_RowNo.
        /// </summary>
        public string DS_RowNo =>(CurrentPos + 1).ToString();

       

        #region IEnumarable Implementation

        /// <summary>
        /// Hides the base enumerator with one typed as ILine, so foreach over a Line yields ILine
        /// rows through ChildBeansEnum, which receives this instance as its source.
        /// </summary>
        public new IEnumerator<ILine> GetEnumerator()
        {
            return new ChildBeansEnum<ILine>(this);
        }

        /// <summary>
        /// The non-generic IEnumerable path forwards to the typed enumerator above, so both paths
        /// walk the rows the same way.
        /// </summary>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }
        #endregion

        #region ChildBeans override
        /// <summary>
        /// Registers the two extra fields this row type needs, then hands over to base.InitChild.
        /// The registrations come first so they are already in place when the base initialization
        /// runs.
        /// </summary>
        public override void InitChild()
        {
            // The DS_ name is the property name used in code, and the CBM1_ name is the matching
            // user-defined field; the same pair is added to List_DynamicFields below.
            const string displayedCodeUDSName = "DS_DisplayedCode";
            const string displayedCodeUDDName = "CBM1_DCode";

            // The declaration ties DS_DisplayedCode to CBM1_DCode with type string, matching the
            // string property above.
            UDSDeclaration codeConstructorColumn = new UDSDeclaration(displayedCodeUDSName, displayedCodeUDDName, typeof(string));

            UDSDeclaration.Add(codeConstructorColumn);

            // Maps the computed row number and the displayed code to their CBM1_ fields. DS_RowNo
            // gets no UDS declaration, only this mapping.
            List_DynamicFields.Add("DS_RowNo", "CBM1_RowNo");
            List_DynamicFields.Add("DS_DisplayedCode", "CBM1_DCode");

            // RowNumUDS names the field that carries the row number, which is the same CBM1_RowNo
            // mapped from DS_RowNo above.
            RowNumUDS = "CBM1_RowNo";
            base.InitChild();
        }

        /// <summary>
        /// Returns true only when the line type is set and StringExtensions.IsAnyDefinedAndNotEmpty
        /// accepts at least one of U_ItemCode, U_RtgCode, U_OprCode and U_RscCode; in every other
        /// case it returns false.
        /// </summary>
        public override bool IsRowFilled()
        {
            // The && short-circuits, so when U_LineType is LineType.Undefined the four codes are
            // never read. For example, an Undefined row with U_ItemCode set still returns false. A
            // row with a set type and only U_RscCode filled returns whatever the helper decides
            // for that one value.
            if (U_LineType != LineType.Undefined &&API.Utils.Extensions.StringExtensions.IsAnyDefinedAndNotEmpty(U_ItemCode, U_RtgCode, U_OprCode, U_RscCode)) return true;

            return false;
        }

        #endregion
    }
}
