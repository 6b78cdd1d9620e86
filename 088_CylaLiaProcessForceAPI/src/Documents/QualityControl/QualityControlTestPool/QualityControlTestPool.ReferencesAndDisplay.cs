/*
 * Exposes a quality control test pool's stored values as typed properties, plus two read-only
 * switches taken from a configuration table. Every get and set of the data properties goes through
 * FieldDictionary under a key spelled exactly like the property, so a renamed property must have
 * its key string changed with it. The two boolean switches fetch their flag through QueryManager
 * with the instance's Token only when their cached text is blank. They keep that text in a
 * per-instance string field and answer true only for the exact text Y.
 */
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Enumerators;

namespace CylaLia.ProcessForce.API.Documents.QualityControl.QualityControlTestPool
{
    internal partial class QualityControlTestPool : UDOBean, IQualityControlTestPool
    {
        /// <summary>
        /// Reads and writes the U_BpCode entry; as in every data accessor here, the key is a
        /// literal string and nothing in this class checks that FieldDictionary holds it.
        /// </summary>
        public string U_BpCode
        {
            get
            {
                return FieldDictionary["U_BpCode"].Value;
            }

            set
            {
                FieldDictionary["U_BpCode"].Value = value;
            }
        }

        /// <summary>
        /// Returns the entry's Value as an int with no explicit cast or parse in this accessor, so
        /// whatever Value holds must already convert to int.
        /// </summary>
        public int U_MnfOrder
        {
            get
            {
                return FieldDictionary["U_MnfOrder"].Value;
            }

            set
            {
                FieldDictionary["U_MnfOrder"].Value = value;
            }
        }

        /// <summary>
        /// Stored as text, unlike U_MnfOrder above, so no numeric conversion happens on read or
        /// write.
        /// </summary>
        public string U_MnfOprCode
        {
            get
            {
                return FieldDictionary["U_MnfOprCode"].Value;
            }

            set
            {
                FieldDictionary["U_MnfOprCode"].Value = value;
            }
        }

        /// <summary>
        /// Batch and lot numbers are kept as separate entries, and setting one never touches the
        /// other.
        /// </summary>
        public string U_BatchNumber
        {
            get
            {
                return FieldDictionary["U_BatchNumber"].Value;
            }

            set
            {
                FieldDictionary["U_BatchNumber"].Value = value;
            }
        }

        public string U_LotNumber
        {
            get
            {
                return FieldDictionary["U_LotNumber"].Value;
            }

            set
            {
                FieldDictionary["U_LotNumber"].Value = value;
            }
        }

        /// <summary>
        /// Header and footer text go straight to their own entries with no trimming or length check
        /// in this class.
        /// </summary>
        public string U_Header
        {
            get
            {
                return FieldDictionary["U_Header"].Value;
            }

            set
            {
                FieldDictionary["U_Header"].Value = value;
            }
        }

        public string U_Footer
        {
            get
            {
                return FieldDictionary["U_Footer"].Value;
            }

            set
            {
                FieldDictionary["U_Footer"].Value = value;
            }
        }

        /// <summary>
        /// Value is returned as a QCTestOrigin with no range check here, so any value Value holds
        /// passes through unchanged.
        /// </summary>
        public QCTestOrigin U_Origin
        {
            get
            {
                return FieldDictionary["U_Origin"].Value;
            }

            set
            {
                FieldDictionary["U_Origin"].Value = value;
            }
        }

        /// <summary>
        /// The DS_ entries from here down are read and written exactly like the U_ entries above,
        /// through the same FieldDictionary.
        /// </summary>
        public string DS_ItemName
        {
            get
            {
                return FieldDictionary["DS_ItemName"].Value;
            }

            set
            {
                FieldDictionary["DS_ItemName"].Value = value;
            }
        }

        public string DS_ItemUoM
        {
            get
            {
                return FieldDictionary["DS_ItemUoM"].Value;
            }

            set
            {
                FieldDictionary["DS_ItemUoM"].Value = value;
            }
        }

        /// <summary>
        /// Held as text, not a number, so a caller that needs the count as a number must convert
        /// it.
        /// </summary>
        public string DS_UsedCount
        {
            get
            {
                return FieldDictionary["DS_UsedCount"].Value;
            }

            set
            {
                FieldDictionary["DS_UsedCount"].Value = value;
            }
        }

        public string DS_AcceptanceNumberResultand
        {
            get
            {
                return FieldDictionary["DS_AcceptanceNumberResultand"].Value;
            }

            set
            {
                FieldDictionary["DS_AcceptanceNumberResultand"].Value = value;
            }
        }

        public string DS_RejectionNumberResultand
        {
            get
            {
                return FieldDictionary["DS_RejectionNumberResultand"].Value;
            }

            set
            {
                FieldDictionary["DS_RejectionNumberResultand"].Value = value;
            }
        }

        public string DS_TestProtocolTableCode
        {
            get
            {
                return FieldDictionary["DS_TestProtocolTableCode"].Value;
            }

            set
            {
                FieldDictionary["DS_TestProtocolTableCode"].Value = value;
            }
        }

        public string DS_ComplaintNo
        {
            get
            {
                return FieldDictionary["DS_ComplaintNo"].Value;
            }

            set
            {
                FieldDictionary["DS_ComplaintNo"].Value = value;
            }
        }

        /// <summary>
        /// Typed as int, while DS_ComplaintDocNo and DS_ComplaintSeries next to it are strings, so
        /// the three are not read the same way.
        /// </summary>
        public int DS_ComplaintDocEntry
        {
            get
            {
                return FieldDictionary["DS_ComplaintDocEntry"].Value;
            }

            set
            {
                FieldDictionary["DS_ComplaintDocEntry"].Value = value;
            }
        }

        public string DS_ComplaintDocNo
        {
            get
            {
                return FieldDictionary["DS_ComplaintDocNo"].Value;
            }

            set
            {
                FieldDictionary["DS_ComplaintDocNo"].Value = value;
            }
        }

        public string DS_ComplaintSeries
        {
            get
            {
                return FieldDictionary["DS_ComplaintSeries"].Value;
            }

            set
            {
                FieldDictionary["DS_ComplaintSeries"].Value = value;
            }
        }

        public string DS_InspectorTableCode
        {
            get
            {
                return FieldDictionary["DS_InspectorTableCode"].Value;
            }

            set
            {
                FieldDictionary["DS_InspectorTableCode"].Value = value;
            }
        }

        public string DS_NcmrInspectorTableCode
        {
            get
            {
                return FieldDictionary["DS_NcmrInspectorTableCode"].Value;
            }

            set
            {
                FieldDictionary["DS_NcmrInspectorTableCode"].Value = value;
            }
        }

        /// <summary>
        /// Both NCMR transaction values are ints, unlike DS_ManufacturingDocNum and
        /// DS_ManufacturingSeries below, which are strings.
        /// </summary>
        public int DS_NcmrTransactionDocNumber
        {
            get
            {
                return FieldDictionary["DS_NcmrTransactionDocNumber"].Value;
            }

            set
            {
                FieldDictionary["DS_NcmrTransactionDocNumber"].Value = value;
            }
        }

        public int DS_NcmrTransactionSeries
        {
            get
            {
                return FieldDictionary["DS_NcmrTransactionSeries"].Value;
            }

            set
            {
                FieldDictionary["DS_NcmrTransactionSeries"].Value = value;
            }
        }

        public string DS_ManufacturingSeries
        {
            get
            {
                return FieldDictionary["DS_ManufacturingSeries"].Value;
            }

            set
            {
                FieldDictionary["DS_ManufacturingSeries"].Value = value;
            }
        }

        public string DS_ManufacturingDocNum
        {
            get
            {
                return FieldDictionary["DS_ManufacturingDocNum"].Value;
            }

            set
            {
                FieldDictionary["DS_ManufacturingDocNum"].Value = value;
            }
        }

        /// <summary>
        /// The manufacturing operation's table code, name and status are three independent entries,
        /// and setting one does not update the others.
        /// </summary>
        public string DS_ManufacturingOperationTableCode
        {
            get
            {
                return FieldDictionary["DS_ManufacturingOperationTableCode"].Value;
            }

            set
            {
                FieldDictionary["DS_ManufacturingOperationTableCode"].Value = value;
            }
        }

        public string DS_ManufacturingOperationName
        {
            get
            {
                return FieldDictionary["DS_ManufacturingOperationName"].Value;
            }

            set
            {
                FieldDictionary["DS_ManufacturingOperationName"].Value = value;
            }
        }

        public string DS_ManufacturingOperationStatus
        {
            get
            {
                return FieldDictionary["DS_ManufacturingOperationStatus"].Value;
            }

            set
            {
                FieldDictionary["DS_ManufacturingOperationStatus"].Value = value;
            }
        }

        /// <summary>
        /// Get-only and not backed by FieldDictionary; the value comes from the configuration table
        /// and cannot be set through this object.
        /// </summary>
        public bool ReleaseBatchesOnQCTestPass
        {
            get
            {
                // Blank cached text counts as not loaded yet, so a null, empty or whitespace query
                // result stays blank and triggers a fresh query on every later read.
                if (string.IsNullOrWhiteSpace(this.releaseBatchesOnQCTestPassString))
                {
                    // Reads the U_ReleaseBatchesOnQCTestPass column of @CT_PF_CONFIG as a string,
                    // using this instance's Token.
                    this.releaseBatchesOnQCTestPassString = QueryManager.ExecuteSimpleQuery<string>(this.Token, "@CT_PF_CONFIG", "U_ReleaseBatchesOnQCTestPass");
                }

                if (!string.IsNullOrWhiteSpace(this.releaseBatchesOnQCTestPassString))
                {
                    // The comparison is ordinal and case-sensitive: Y gives true, while y, N or
                    // Yes all give false.
                    if (this.releaseBatchesOnQCTestPassString != "Y")
                    {
                        return false;
                    }

                    return true;
                }

                // Reached only when the query also returned blank text, so a missing setting reads
                // as false.
                return false;
            }
        }

        /// <summary>
        /// Uses the same lazy load and Y test as ReleaseBatchesOnQCTestPass, but with its own
        /// cached field and column, so the two flags load and cache independently.
        /// </summary>
        public bool BlockBatchesOnQCTestFail
        {
            get
            {
                if (string.IsNullOrWhiteSpace(this.blockBatchesOnQCTestFailString))
                {
                    // Only this column is queried here; loading this flag does not fill the
                    // release flag's cache, or the other way round.
                    this.blockBatchesOnQCTestFailString = QueryManager.ExecuteSimpleQuery<string>(this.Token, "@CT_PF_CONFIG", "U_BlockBatchesOnQCTestFail");
                }

                if (!string.IsNullOrWhiteSpace(this.blockBatchesOnQCTestFailString))
                {
                    // For example, a stored Y returns true, while a stored N or a lowercase y
                    // returns false.
                    if (this.blockBatchesOnQCTestFailString != "Y")
                    {
                        return false;
                    }

                    return true;
                }

                // Blank text after the query falls through to false, and the next read queries
                // again.
                return false;
            }
        }
    }
}
