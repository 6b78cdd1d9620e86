/*
 * Exposes a resource record as typed properties over the shared FieldDictionary, child collections
 * over the Childs entries, and two values computed on demand from the resource group code. Every
 * dictionary-backed property looks up its entry by key on each get and casts the boxed value. Each
 * setter writes straight back to that same entry, so this part of the class caches nothing. The
 * child properties return or replace the current child of a keyed collection. The two DS_RscGrp
 * properties have no setter and look up their value outside the dictionary on every read.
 */
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.ProcessForce.API.Tools;
using CylaLia.ProcessForce.API.Documents;

namespace CylaLia.ProcessForce.API.Documents.Resource
{
    internal partial class Resource : UDOBean, IResource
    {
        /// <summary>
        /// The two arrays in this attribute have nine entries each and line up by position. The
        /// same lists are repeated on all three rate properties, so a change to the codes must be
        /// made in every copy.
        /// </summary>
        [CylaLia.Core.DI.Attributes.EnumType(new int[] { 1, 2, 3, 4, 5, 6, 7, 8, 9 }, new string[] { "FS", "FM", "FH", "SPP", "MPP", "HPP", "PPS", "PPM", "PPH" }, 2)]
        public RateType U_SetupRate { get { return (RateType)FieldDictionary["U_SetupRate"].Value; } set { FieldDictionary["U_SetupRate"].Value = value; } }
        [CylaLia.Core.DI.Attributes.EnumType(new int[] { 1, 2, 3, 4, 5, 6, 7, 8, 9 }, new string[] { "FS", "FM", "FH", "SPP", "MPP", "HPP", "PPS", "PPM", "PPH" }, 2)]
        public RateType U_StockRate { get { return (RateType)FieldDictionary["U_StockRate"].Value; } set { FieldDictionary["U_StockRate"].Value = value; } }
        [CylaLia.Core.DI.Attributes.EnumType(new int[] { 1, 2, 3, 4, 5, 6, 7, 8, 9 }, new string[] { "FS", "FM", "FH", "SPP", "MPP", "HPP", "PPS", "PPM", "PPH" }, 2)]
        public RateType U_QueueRate { get { return (RateType)FieldDictionary["U_QueueRate"].Value; } set { FieldDictionary["U_QueueRate"].Value = value; } }
        /// <summary>
        /// Getters for value types (enums, int, double) unbox the stored object, so a null entry
        /// makes the get throw NullReferenceException instead of returning a default.
        /// </summary>
        public YesNoType U_HasCycles { get { return (YesNoType)FieldDictionary["U_HasCycles"].Value; } set { FieldDictionary["U_HasCycles"].Value = value; } }
        /// <summary>
        /// String getters cast with a reference conversion, so a null entry comes back as null
        /// rather than throwing.
        /// </summary>
        public string U_Remarks { get { return (string)FieldDictionary["U_Remarks"].Value; } set { FieldDictionary["U_Remarks"].Value = value; } }
        /// <summary>
        /// The stored object must be a boxed double exactly; a boxed int or decimal in this entry
        /// makes the unboxing cast throw InvalidCastException.
        /// </summary>
        public double U_CycleCap { get { return (double)FieldDictionary["U_CycleCap"].Value; } set { FieldDictionary["U_CycleCap"].Value = value; } }
        /// <summary>
        /// DefaultValueAttribute is only metadata; the getter still reads whatever the dictionary
        /// holds and does not fall back to 1 on its own.
        /// </summary>
        [System.ComponentModel.DefaultValue(1)]
        public int U_ResourceCount { get { return (int)FieldDictionary["U_ResourceCount"].Value; } set { FieldDictionary["U_ResourceCount"].Value = value; } }
        public string U_ResActCode { get { return (string)FieldDictionary["U_ResActCode"].Value; } set { FieldDictionary["U_ResActCode"].Value = value; } }
        public string U_VendorCode { get { return (string)FieldDictionary["U_VendorCode"].Value; } set { FieldDictionary["U_VendorCode"].Value = value; } }
        public string U_ItemCode { get { return (string)FieldDictionary["U_ItemCode"].Value; } set { FieldDictionary["U_ItemCode"].Value = value; } }
        public string U_Project { get { return (string)FieldDictionary["U_Project"].Value; } set { FieldDictionary["U_Project"].Value = value; } }
        public string U_OcrCode { get { return (string)FieldDictionary["U_OcrCode"].Value; } set { FieldDictionary["U_OcrCode"].Value = value; } }
        public string U_OcrCode2 { get { return (string)FieldDictionary["U_OcrCode2"].Value; } set { FieldDictionary["U_OcrCode2"].Value = value; } }
        public string U_OcrCode3 { get { return (string)FieldDictionary["U_OcrCode3"].Value; } set { FieldDictionary["U_OcrCode3"].Value = value; } }
        public string U_OcrCode4 { get { return (string)FieldDictionary["U_OcrCode4"].Value; } set { FieldDictionary["U_OcrCode4"].Value = value; } }
        public string U_OcrCode5 { get { return (string)FieldDictionary["U_OcrCode5"].Value; } set { FieldDictionary["U_OcrCode5"].Value = value; } }
        public string U_GSort { get { return (string)FieldDictionary["U_GSort"].Value; } set { FieldDictionary["U_GSort"].Value = value; } }
        public string U_Activity { get { return (string)FieldDictionary["U_Activity"].Value; } set { FieldDictionary["U_Activity"].Value = value; } }
        public YesNoType U_Infinite { get { return (YesNoType)FieldDictionary["U_Infinite"].Value; } set { FieldDictionary["U_Infinite"].Value = value; } }
        /// <summary>
        /// As with the other DefaultValue attributes, Undefined is not applied by the getter
        /// itself.
        /// </summary>
        [System.ComponentModel.DefaultValue(ResourcePlanningInformationTableType.Undefined)]
        public ResourcePlanningInformationTableType U_WarningTable { get { return (ResourcePlanningInformationTableType)FieldDictionary["U_WarningTable"].Value; } set { FieldDictionary["U_WarningTable"].Value = value; } }
        public string U_WarningField { get { return (string)FieldDictionary["U_WarningField"].Value; } set { FieldDictionary["U_WarningField"].Value = value; } }
        public string U_WarningSqlVariable { get { return (string)FieldDictionary["U_WarningSqlVariable"].Value; } set { FieldDictionary["U_WarningSqlVariable"].Value = value; } }
        [System.ComponentModel.DefaultValue(YesNoType.No)]
        public YesNoType U_IsWarnSqlEnabled { get { return (YesNoType)FieldDictionary["U_IsWarnSqlEnabled"].Value; } set { FieldDictionary["U_IsWarnSqlEnabled"].Value = value; } }
        /// <summary>
        /// The query text is stored and returned as is; nothing here checks it against
        /// U_IsWarnSqlEnabled.
        /// </summary>
        public string U_WarningSqlQuery { get { return (string)FieldDictionary["U_WarningSqlQuery"].Value; } set { FieldDictionary["U_WarningSqlQuery"].Value = value; } }
        public string U_ResourceImage { get { return (string)FieldDictionary["U_ResourceImage"].Value; } set { FieldDictionary["U_ResourceImage"].Value = value; } }
        public IssueType U_IssueMthd { get { return (IssueType)FieldDictionary["U_IssueMthd"].Value; } set { FieldDictionary["U_IssueMthd"].Value = value; } }
        /// <summary>
        /// The key string repeats the property name with the same spelling, so renaming one without
        /// the other breaks the lookup.
        /// </summary>
        public int U_AvailbleResources { get { return (int)FieldDictionary["U_AvailbleResources"].Value; } set { FieldDictionary["U_AvailbleResources"].Value = value; } }

        /// <summary>
        /// These keys have no U_ prefix, but they are read and written through the same
        /// FieldDictionary as the fields above.
        /// </summary>
        public string BinCode { get { return (string)FieldDictionary["BinCode"].Value; } set { FieldDictionary["BinCode"].Value = value; } }
        public string RBinCode { get { return (string)FieldDictionary["RBinCode"].Value; } set { FieldDictionary["RBinCode"].Value = value; } }
        public string DS_VendorName { get { return (string)FieldDictionary["DS_VendorName"].Value; } set { FieldDictionary["DS_VendorName"].Value = value; } }
        public string DS_ItemName { get { return (string)FieldDictionary["DS_ItemName"].Value; } set { FieldDictionary["DS_ItemName"].Value = value; } }
        public string DS_MICode { get { return (string)FieldDictionary["DS_MICode"].Value; } set { FieldDictionary["DS_MICode"].Value = value; } }
        public string DS_MIName { get { return (string)FieldDictionary["DS_MIName"].Value; } set { FieldDictionary["DS_MIName"].Value = value; } }
        /// <summary>
        /// The as cast means a get returns null rather than throwing when the collection's current
        /// child is not an IResourceAttachments. The setter assigns the current child with no type
        /// check here.
        /// </summary>
        public IResourceAttachments Attachments { get { return (Childs["rscAttMtx"].CurrentChild as IResourceAttachments); } set { Childs["rscAttMtx"].CurrentChild = value; } }
        public IResourceLinkedTools LinkedTools { get { return (Childs["rscLToMtx"].CurrentChild as IResourceLinkedTools); } set { Childs["rscLToMtx"].CurrentChild = value; } }
        public IResourceProperties Properties { get { return (Childs["rscPrpMtx"].CurrentChild as IResourceProperties); } set { Childs["rscPrpMtx"].CurrentChild = value; } }
        /// <summary>
        /// This key must match the entry registered in Childs exactly, as must each of the other
        /// three child keys.
        /// </summary>
        public IResourcePlanningInformation PlanningInformation { get { return (Childs["CT_PF_RSC3"].CurrentChild as IResourcePlanningInformation); } set { Childs["CT_PF_RSC3"].CurrentChild = value; } }
        public string ResourceGroupName { get { return (string)FieldDictionary["ResourceGroupName"].Value; } set { FieldDictionary["ResourceGroupName"].Value = value; } }
        /// <summary>
        /// Read-only and recomputed on every get from Token and the current U_RscGrpCode, so
        /// changing the group code changes the next result without any setter here.
        /// </summary>
        public string DS_RscGrpName
        {
            get
            {
                return CylaLia.ProcessForce.API.Tools.ItemUtils.Technology.GetResourceGroupName(Token, U_RscGrpCode);
            }
        }
        public string DS_RscGrpTableCode
        {
            get
            {

                // Passes the table name, the column Code, the column U_RscGrpCode and the current
                // U_RscGrpCode value to SqlQueryManager.GetValue. It runs on every read, so
                // callers that read it in a loop repeat the lookup each time.
                return SqlQueryManager.GetValue(Token, "@CT_PF_ORGR", "Code", "U_RscGrpCode", U_RscGrpCode);

            }
        }

    }
}
