/*
 * Builds standard row data for manufacturing order documents by running one query for a set of
 * item codes and copying each returned row into a plain object. Column handles are bound by
 * position once, the recordset is walked with MoveNext, and the "Y" flags become booleans. Empty
 * input returns an empty list without running the query.
 */
using CylaLia.Core.DI.Database;
using static CylaLia.ProcessForce.API.Queries.Query;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.ProcessForce.API.Documents.ManufacturingOrder.Helpers
{
    internal class DocumentRowStandardFields
    {
        public string ItemCode { get; set; }
        public string ItemName { get; set; }
        public string ItemUOM { get; set; }
        public string DefaultWhs { get; set; }
        public string RevisionCode { get; set; }
        public string RevisionName { get; set; }
        public string ProcrmMthd { get; set; }
        public bool IsInventoryItem { get; set; }
        public bool AcpLoverQty { get; set; }

        /// <summary>
        /// Returns one element per returned row, in recordset order.
        /// </summary>
        public static List<DocumentRowStandardFields> GetDocumentDetails(string Token, IEnumerable<string> itemCodes)
        {
            if (itemCodes.Any())
            {
                List<DocumentRowStandardFields> result = new List<DocumentRowStandardFields>();
                using (CTRecordset recordset = TechnologyQueries.GetMorRowDetails(Token, itemCodes))
                {
                    // Fields are bound by ordinal, so the query's column order must match
                    // positions 0 to 8. The loop reads each handle's Value after MoveNext and
                    // relies on it tracking the current row.
                    ICTField ItemCode = recordset.Fields.Item(0);
                    ICTField ItemName = recordset.Fields.Item(1);
                    ICTField ItemUOM = recordset.Fields.Item(2);
                    ICTField DefaultWhs = recordset.Fields.Item(3);
                    ICTField IsInventoryItem = recordset.Fields.Item(4);
                    ICTField RevisionCode = recordset.Fields.Item(5);
                    ICTField RevisionName = recordset.Fields.Item(6);
                    ICTField ProcrmMthd = recordset.Fields.Item(7);
                    ICTField AcpLoverQty = recordset.Fields.Item(8);

                    // The loop runs RecordCount times rather than checking an end-of-rows flag.
                    int count = recordset.RecordCount;

                    for (int index = 0; index < count; index++)
                    {
                        DocumentRowStandardFields element = new DocumentRowStandardFields();
                        element.ItemCode = ItemCode.Value;
                        element.ItemName = ItemName.Value;
                        element.ItemUOM = ItemUOM.Value;
                        element.DefaultWhs = DefaultWhs.Value;
                        // Only an exact "Y" gives true. "N", "y", an empty value or anything else
                        // gives false.
                        element.IsInventoryItem = IsInventoryItem.Value.ToString() == "Y";
                        element.RevisionCode = RevisionCode.Value;
                        element.RevisionName = RevisionName.Value;
                        element.ProcrmMthd = ProcrmMthd.Value;
                        element.AcpLoverQty = AcpLoverQty.Value.ToString() == "Y";
                        result.Add(element);
                        // Without this step every element would copy the first row.
                        recordset.MoveNext();
                    }
                }
                return result;
            }
            return new List<DocumentRowStandardFields>();
        }
    }
}
