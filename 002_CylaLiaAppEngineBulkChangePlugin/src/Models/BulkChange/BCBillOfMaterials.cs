/*
 * Models proposed bulk changes as a tree. A BCBillOfMaterials header holds BCBOMRow entries, and
 * each row holds lists of BCItems, BCRoutings, BCOperations and BCResources, all derived from
 * BCChild. Nearly every editable value sits beside a matching bool _IsChanged flag. Error state is
 * kept both on the header and on each child through HasErrors and ErrorMessage. BCAttributes adds
 * loose code and value pairs to any child.
 */
using System.Collections.Generic;
using CylaLia.ProcessForce.API.Documents.ItemDetails;

namespace CylaLia.AppEngine.BulkChangePlugin.Models.BulkChange
{
    /// <summary>
    /// Is the header for one bill of materials. It holds the item, revision and code it targets, an
    /// optional new revision status, and the update outcome.
    /// </summary>
    public class BCBillOfMaterials
    {
        public string BOMItemCode { get; set; }
        public string BOMRevision { get; set; }
        public string BOMCode { get; set; }
        public bool HasErrors { get; set; }
        public bool HasExceptions { get; set; }
        public string ErrorMessage { get; set; }
        public UpdateStatus UpdateStatus { get; set; }
        public string UpdateMessage { get; set; }
        public bool BOMRevision_IsChanged { get; set; }
        public RevisionStatus? NewBOMRevisionStatus { get; set; }
        public List<BCBOMRow> Rows { get; set; }

        /// <summary>
        /// The type is nullable but starts at NoAction, so a new header is non-null until someone
        /// assigns null. The qualified name is needed because the property is also called Action
        /// and its type is Action? rather than Action, so a bare Action.NoAction would resolve to
        /// this property.
        /// </summary>
        public Action? Action { get; set; } =
            Models.BulkChange.Action.NoAction;

        /// <summary>
        /// Creates Rows as an empty list so rows can be added at once. The header's codes are left
        /// for the caller to assign.
        /// </summary>
        public BCBillOfMaterials()
        {
            BOMCode = BOMCode;
            Rows = new List<BCBOMRow>();
        }
    }

    /// <summary>
    /// Groups children of one bill of materials. Type is set only through the three-argument
    /// constructor.
    /// </summary>
    public class BCBOMRow
    {
        public string BOMCode { get; set; }
        public RowType Type { get; set; }
        public List<BCItems> Items { get; set; }
        public List<BCRoutings> Routings { get; set; }
        public List<BCOperations> Operations { get; set; }
        public List<BCResources> Resources { get; set; }

        /// <summary>
        /// This constructor leaves all four child lists null. Use one that takes BOMCode when the
        /// lists must be ready to fill.
        /// </summary>
        public BCBOMRow()
        {
        }

        public BCBOMRow(string BOMCode)
        {
            this.BOMCode = BOMCode;
            Items = new List<BCItems>();
            Routings = new List<BCRoutings>();
            Operations = new List<BCOperations>();
            Resources = new List<BCResources>();
        }

        /// <summary>
        /// Chains to the BOMCode constructor, so the four lists exist before Type is set.
        /// </summary>
        public BCBOMRow(string BOMCode, RowType rowType) : this(BOMCode)
        {
            Type = rowType;
        }
    }

    /// <summary>
    /// Item child of a row. Each U_ value has its own _IsChanged flag, separate from the shared
    /// flags in BCChild.
    /// </summary>
    public class BCItems : BCChild
    {
        public string U_Revision { get; set; }
        public double U_Factor { get; set; }
        public string U_FactorDescription { get; set; }
        public string U_Formula { get; set; }
        public double U_Quantity { get; set; }
        public double U_ScrapPercentage { get; set; }
        public double U_Yield { get; set; }
        public int U_Sequence { get; set; }
        public string U_WhsCode { get; set; }
        public string U_IssueType { get; set; }
        public CylaLia.ProcessForce.API.Enumerators.YesNoType U_SubRecepitItem { get; set; }

        public bool U_Revision_IsChanged { get; set; }
        public bool U_Factor_IsChanged { get; set; }
        public bool U_FactorDescription_IsChanged { get; set; }
        public bool U_Formula_IsChanged { get; set; }
        public bool U_Quantity_IsChanged { get; set; }
        public bool U_ScrapPercentage_IsChanged { get; set; }
        public bool U_Yield_IsChanged { get; set; }
        public bool U_Sequence_IsChanged { get; set; }
        public bool U_WhsCode_IsChanged { get; set; }
        public bool U_IssueType_IsChanged { get; set; }
        public bool U_SubRecepitItem_IsChanged { get; set; }

        public BCItems()
        {
        }

        /// <summary>
        /// Only Code and Name are set, through BCChild. Every other field keeps its type default of
        /// null, zero or false.
        /// </summary>
        public BCItems(string Code, string Name) : base(Code, Name)
        {
        }
    }

    /// <summary>
    /// U_ValidF and U_ValidT are non-nullable DateTime, so an unset value reads as
    /// DateTime.MinValue rather than null.
    /// </summary>
    public class BCRoutings : BCChild
    {
        public string U_IsRollUpDefault { get; set; }
        public string U_TechInstructions { get; set; }
        public System.DateTime U_ValidF { get; set; }
        public System.DateTime U_ValidT { get; set; }

        public bool U_IsRollUpDefault_IsChanged { get; set; }
        public bool U_TechInstructions_IsChanged { get; set; }
        public bool U_ValidF_IsChanged { get; set; }
        public bool U_ValidT_IsChanged { get; set; }

        public BCRoutings()
        {
        }

        public BCRoutings(string Code, string Name) : base(Code, Name)
        {
        }
    }

    /// <summary>
    /// LocationRtgCode and LocationRtgOprCode have no _IsChanged flags, unlike the four U_ values
    /// below them.
    /// </summary>
    public class BCOperations : BCChild
    {
        public string LocationRtgCode { get; set; }
        public int LocationRtgOprCode { get; set; }
        public int U_OprSequence { get; set; }
        public CylaLia.ProcessForce.API.Enumerators.YesNoType U_IgnoreYield { get; set; }
        public CylaLia.ProcessForce.API.Enumerators.YesNoType U_QCActive { get; set; }
        public CylaLia.ProcessForce.API.Enumerators.YesNoType U_ForceExecOrder { get; set; }

        public bool U_OprSequence_IsChanged { get; set; }
        public bool U_IgnoreYield_IsChanged { get; set; }
        public bool U_QCActive_IsChanged { get; set; }
        public bool U_ForceExecOrder_IsChanged { get; set; }

        public BCOperations()
        {
        }

        public BCOperations(string Code, string Name) : base(Code, Name)
        {
        }
    }

    /// <summary>
    /// None of the Location fields carries an _IsChanged flag. LocationOprSequence is the only
    /// nullable one, so null stays distinct from a sequence of zero.
    /// </summary>
    public class BCResources : BCChild
    {
        public string LocationRtgCode { get; set; }
        public string LocationOprCode { get; set; }
        public int LocationRtgOprCode { get; set; }
        public int LocationRtgOprRscCode { get; set; }
        public int? LocationOprSequence { get; set; }
        public CylaLia.ProcessForce.API.Enumerators.ResourceType U_RscType { get; set; }
        public CylaLia.ProcessForce.API.Enumerators.YesNoType U_HasCycles { get; set; }
        public double U_CycleCap { get; set; }
        public string U_MachineCode { get; set; }
        public int U_NrOfResources { get; set; }
        public CylaLia.ProcessForce.API.Enumerators.IssueType U_IssueType { get; set; }
        public double U_SetupTime { get; set; }
        public CylaLia.ProcessForce.API.Enumerators.RateType U_SetupRate { get; set; }
        public double U_QueueTime { get; set; }
        public CylaLia.ProcessForce.API.Enumerators.RateType U_QueueRate { get; set; }
        public double U_RunTime { get; set; }
        public CylaLia.ProcessForce.API.Enumerators.RateType U_RunRate { get; set; }
        public double U_StockTime { get; set; }
        public CylaLia.ProcessForce.API.Enumerators.RateType U_StockRate { get; set; }

        public bool U_RscType_IsChanged { get; set; }
        public bool U_HasCycles_IsChanged { get; set; }
        public bool U_CycleCap_IsChanged { get; set; }
        public bool U_MachineCode_IsChanged { get; set; }
        public bool U_NrOfResources_IsChanged { get; set; }
        public bool U_IssueType_IsChanged { get; set; }
        public bool U_SetupTime_IsChanged { get; set; }
        public bool U_SetupRate_IsChanged { get; set; }
        public bool U_QueueTime_IsChanged { get; set; }
        public bool U_QueueRate_IsChanged { get; set; }
        public bool U_RunTime_IsChanged { get; set; }
        public bool U_RunRate_IsChanged { get; set; }
        public bool U_StockTime_IsChanged { get; set; }
        public bool U_StockRate_IsChanged { get; set; }

        public BCResources()
        {
        }

        public BCResources(string Code, string Name) : base(Code, Name)
        {
        }
    }

    /// <summary>
    /// Base for all four child kinds. Holds shared codes, project, default and remarks values, each
    /// with an _IsChanged flag, plus error state for that child.
    /// </summary>
    public class BCChild
    {
        public string BOMCode { get; set; }
        public int U_LineNum { get; set; }
        /// <summary>
        /// Unlike the header's Action, this one is non-nullable and has no initializer, so it
        /// starts at the enum's zero value.
        /// </summary>
        public Action Action { get; set; }
        public string Code { get; set; }
        public string Name { get; set; }
        public string U_OcrCode { get; set; }
        public string U_OcrCode2 { get; set; }
        public string U_OcrCode3 { get; set; }
        public string U_OcrCode4 { get; set; }
        public string U_OcrCode5 { get; set; }
        public string U_Project { get; set; }
        public string U_IsDefault { get; set; }
        public string U_Remarks { get; set; }

        /// <summary>
        /// A public field rather than a property. Every instance gets its own empty list, whichever
        /// constructor runs.
        /// </summary>
        public List<BCAttributes> Attributes = new List<BCAttributes>();

        public bool Action_IsChanged { get; set; }
        public bool Code_IsChanged { get; set; }
        public bool Name_IsChanged { get; set; }
        public bool U_OcrCode_IsChanged { get; set; }
        public bool U_OcrCode2_IsChanged { get; set; }
        public bool U_OcrCode3_IsChanged { get; set; }
        public bool U_OcrCode4_IsChanged { get; set; }
        public bool U_OcrCode5_IsChanged { get; set; }
        public bool U_Project_IsChanged { get; set; }
        public bool U_IsDefault_IsChanged { get; set; }
        public bool U_Remarks_IsChanged { get; set; }
        public bool HasErrors { get; set; }
        public string ErrorMessage { get; set; }

        public BCChild()
        {
        }

        /// <summary>
        /// Every derived two-argument constructor chains here. BOMCode and U_LineNum stay unset.
        /// </summary>
        public BCChild(string Code, string Name)
        {
            this.Code = Code;
            this.Name = Name;
        }
    }

    /// <summary>
    /// AttributeValue is typed as object, so a reader has to cast it to whatever type the attribute
    /// holds.
    /// </summary>
    public class BCAttributes
    {
        public string AttributeCode { get; set; }
        public object AttributeValue { get; set; }
        public bool IsChanged { get; set; }
    }
}
