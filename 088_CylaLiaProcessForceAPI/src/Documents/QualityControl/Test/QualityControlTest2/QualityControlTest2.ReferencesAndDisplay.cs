/*
 * Exposes a quality control test's header values as typed properties that read and write entries
 * of FieldDictionary, each keyed by the property's own name. Three read-only settings come from
 * the @CT_PF_CONFIG table instead. On first use, each of those getters queries one column through
 * QueryManager with the object's Token, keeps the text in a string field, and turns it into a flag
 * or a status code. A blank result is not kept as an answer, so the next read queries again.
 */
using System;
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.ProcessForce.API.Exceptions;
using CylaLia.ProcessForce.API.Documents.BusinessPartnerRelations;
using CylaLia.BaseLayer;
using NLog;

namespace CylaLia.ProcessForce.API.Documents.QualityControl.Test.QualityControlTest2
{
    internal partial class QualityControlTest2 : UDOBean, IQualityControlTest2
    {
        /// <summary>
        /// Every field-backed property uses nameof as its dictionary key, so renaming a property
        /// also changes the entry it reads and writes.
        /// </summary>
        public string U_MnfOprCode { get => FieldDictionary[nameof(U_MnfOprCode)].Value; set => FieldDictionary[nameof(U_MnfOprCode)].Value = value; }

        public string U_Header { get => FieldDictionary[nameof(U_Header)].Value; set => FieldDictionary[nameof(U_Header)].Value = value; }

        public string U_Footer { get => FieldDictionary[nameof(U_Footer)].Value; set => FieldDictionary[nameof(U_Footer)].Value = value; }

        /// <summary>
        /// Typed as the QCTestOrigin enumerator rather than text, and stored in an entry of the
        /// same dictionary as the string fields.
        /// </summary>
        public QCTestOrigin U_Origin { get => FieldDictionary[nameof(U_Origin)].Value; set => FieldDictionary[nameof(U_Origin)].Value = value; }

        public string DS_UsedCount { get => FieldDictionary[nameof(DS_UsedCount)].Value; set => FieldDictionary[nameof(DS_UsedCount)].Value = value; }

        public string DS_TestProtocolTableCode { get => FieldDictionary[nameof(DS_TestProtocolTableCode)].Value; set => FieldDictionary[nameof(DS_TestProtocolTableCode)].Value = value; }

        public string DS_ComplaintNo { get => FieldDictionary[nameof(DS_ComplaintNo)].Value; set => FieldDictionary[nameof(DS_ComplaintNo)].Value = value; }

        /// <summary>
        /// Held as an int, while the complaint number, document number and series beside it are
        /// strings.
        /// </summary>
        public int DS_ComplaintDocEntry { get => FieldDictionary[nameof(DS_ComplaintDocEntry)].Value; set => FieldDictionary[nameof(DS_ComplaintDocEntry)].Value = value; }

        public string DS_ComplaintDocNo { get => FieldDictionary[nameof(DS_ComplaintDocNo)].Value; set => FieldDictionary[nameof(DS_ComplaintDocNo)].Value = value; }

        public string DS_ComplaintSeries { get => FieldDictionary[nameof(DS_ComplaintSeries)].Value; set => FieldDictionary[nameof(DS_ComplaintSeries)].Value = value; }

        public string DS_InspectorTableCode { get => FieldDictionary[nameof(DS_InspectorTableCode)].Value; set => FieldDictionary[nameof(DS_InspectorTableCode)].Value = value; }

        public string DS_NcmrInspectorTableCode { get => FieldDictionary[nameof(DS_NcmrInspectorTableCode)].Value; set => FieldDictionary[nameof(DS_NcmrInspectorTableCode)].Value = value; }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("StyleCop.CSharp.MaintainabilityRules", "SA1306:Field names must begin with lower-case letter", Justification = "Local variable")]
        public bool ReleaseBatchesOnQCTestPass
        {
            get
            {
                // The query runs only while the cached text is empty or whitespace. Once a value
                // such as "Y" or "N" is loaded, the table is not read again for as long as the
                // field holds that value.
                if (String.IsNullOrWhiteSpace(releaseBatchesOnQCTestPassString))
                {
                    releaseBatchesOnQCTestPassString = QueryManager.ExecuteSimpleQuery<string>(Token, "@CT_PF_CONFIG", "U_ReleaseBatchesOnQCTestPass");
                }
                // When the query also gives nothing, the setting counts as off rather than raising
                // an error.
                if (!String.IsNullOrWhiteSpace(releaseBatchesOnQCTestPassString))
                {
                    // The match is exact and case-sensitive: "Y" gives true, while "y", "N" or any
                    // other text gives false.
                    if (releaseBatchesOnQCTestPassString == "Y")
                    {
                        return true;
                    };
                    return false;
                }
                else
                {
                    return false;
                }
            }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("StyleCop.CSharp.MaintainabilityRules", "SA1306:Field names must begin with lower-case letter", Justification = "Local variable")]
        public bool BlockBatchesOnQCTestFail
        {
            get
            {
                // Works the same way as ReleaseBatchesOnQCTestPass, but reads the
                // U_BlockBatchesOnQCTestFail column into its own cache field.
                if (String.IsNullOrWhiteSpace(blockBatchesOnQCTestFailString))
                {
                    blockBatchesOnQCTestFailString = QueryManager.ExecuteSimpleQuery<string>(Token, "@CT_PF_CONFIG", "U_BlockBatchesOnQCTestFail");
                }
                if (!String.IsNullOrWhiteSpace(blockBatchesOnQCTestFailString))
                {
                    // Only the exact text "Y" turns blocking on. For example, a stored "N" or " y"
                    // returns false and stays cached.
                    if (blockBatchesOnQCTestFailString == "Y")
                    {
                        return true;
                    };
                    return false;
                }
                else
                {
                    return false;
                }
            }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("StyleCop.CSharp.MaintainabilityRules", "SA1306:Field names must begin with lower-case letter", Justification = "Local variable")]
        public string DefaultPropertyTestStatus
        {
            get
            {
                // The same lazy load is used here, but the text is returned as stored rather than
                // turned into a flag.
                if (String.IsNullOrWhiteSpace(defaultPropertyTestStatus))
                {
                    defaultPropertyTestStatus = QueryManager.ExecuteSimpleQuery<string>(Token, "@CT_PF_CONFIG", "U_DefaultPropertyTestStatus");
                }
                if (!String.IsNullOrWhiteSpace(defaultPropertyTestStatus))
                {
                    // No check limits the result to a known set of status codes; whatever
                    // non-blank text the column holds is passed on.
                    return defaultPropertyTestStatus;
                }
                // default if null
                return "T";
            }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("StyleCop.CSharp.MaintainabilityRules", "SA1306:Field names must begin with lower-case letter", Justification = "Local variable")]
        public int DS_NcmrTransactionDocNumber { get => FieldDictionary[nameof(DS_NcmrTransactionDocNumber)].Value; set => FieldDictionary[nameof(DS_NcmrTransactionDocNumber)].Value = value; }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("StyleCop.CSharp.MaintainabilityRules", "SA1306:Field names must begin with lower-case letter", Justification = "Local variable")]
        public int DS_NcmrTransactionSeries { get => FieldDictionary[nameof(DS_NcmrTransactionSeries)].Value; set => FieldDictionary[nameof(DS_NcmrTransactionSeries)].Value = value; }

        /// <summary>
        /// The manufacturing series, document number and operation fields are plain text entries of
        /// the same dictionary and have no lookup of their own.
        /// </summary>
        public string DS_ManufacturingSeries { get => FieldDictionary[nameof(DS_ManufacturingSeries)].Value; set => FieldDictionary[nameof(DS_ManufacturingSeries)].Value = value; }

        public string DS_ManufacturingDocNum { get => FieldDictionary[nameof(DS_ManufacturingDocNum)].Value; set => FieldDictionary[nameof(DS_ManufacturingDocNum)].Value = value; }

        public string DS_ManufacturingOperationTableCode { get => FieldDictionary[nameof(DS_ManufacturingOperationTableCode)].Value; set => FieldDictionary[nameof(DS_ManufacturingOperationTableCode)].Value = value; }

        public string DS_ManufacturingOperationName { get => FieldDictionary[nameof(DS_ManufacturingOperationName)].Value; set => FieldDictionary[nameof(DS_ManufacturingOperationName)].Value = value; }

        /// <summary>
        /// The operation status is kept as free text. Nothing here checks its value against the
        /// operation name or table code above.
        /// </summary>
        public string DS_ManufacturingOperationStatus { get => FieldDictionary[nameof(DS_ManufacturingOperationStatus)].Value; set => FieldDictionary[nameof(DS_ManufacturingOperationStatus)].Value = value; }
    }
}
