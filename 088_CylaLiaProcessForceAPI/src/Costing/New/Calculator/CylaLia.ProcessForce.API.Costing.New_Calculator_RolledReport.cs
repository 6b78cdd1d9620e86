/*
 * Holds one rolled cost report for an item: its key, cost category, batch size, calculation
 * quantity, routing, totals and a flat list of rows whose line levels and guid links form the BOM
 * tree. AddNextLevelBOM grafts a sub-report's rows under one row of this report, raising their
 * level and, through the recursive RebuildGuidStructure, re-pointing parent links and issuing new
 * guids. PrintReport renders a header, then one indented line per row built by reflection through
 * PrintRow and PrintIfNotEmpty, then the cost totals. ToJson serializes the whole object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using CylaLia.ProcessForce.API.Documents.Costing.ItemCosting;
using Newtonsoft.Json;
using StructureMap;


namespace CylaLia.ProcessForce.API.Costing.New.Calculator
{
    public class RolledReport : IRolledReport
    {
        public RolledReport()
        {
            // Rows starts empty so rows can be appended and the report printed without a null
            // check.
            Rows = new List<ICostRolledRow>();
        }

        public string CostCategory { get; set; }
        public decimal BatchSize { get; set; }
        public bool IsBOMTree { get; set; }
        public ItemKey ItemKey { get; set; }
        public decimal CalculationQuantity { get; set; }

        public IRolledPrice Cost { get; set; }
        public List<ICostRolledRow> Rows { get; set; }
        public string Routing { get; set; }


        /// <summary>
        /// Appends the sub-report's rows, except its final-good header row, one level deeper under
        /// row. Does nothing when the sub-report has only its header row.
        /// </summary>
        public void AddNextLevelBOM(IRolledReport semiReport, ICostRolledRow row, IContainer _container)
        {
            if (semiReport.Rows.Any(p => p.U_LineType != CostedBomLineType.FinalGood))
            {
                var first = semiReport.Rows.First(p => p.U_LineType != CostedBomLineType.FinalGood);
                // Identifiers are rebuilt only when the sub-report's first non-header row is
                // not already parented to row. Otherwise the copies are added as they are.
                var rebuildGuid = first.U_ParentGuid != row.U_Guid;
                // Copies are staged here when identifiers must change, so the rebuild searches and
                // edits only the new copies and never rows already in this report.
                var tempRows = new List<ICostRolledRow>();
                foreach (var r in semiReport.Rows.Where(p =>
                    p.U_LineType != CostedBomLineType.FinalGood))
                {
                    var newRow = _container.GetInstance<ICostRolledRow>();
                    newRow.CopyFrom(r);
                    // Each copy sits one level deeper than in the sub-report, and PrintRow turns
                    // this level into tab indentation.
                    newRow.U_LineLevel++;
                    if (rebuildGuid)
                    {
                        tempRows.Add(newRow);
                    }
                    else
                    {
                        Rows.Add(newRow);
                    }
                }
                if (rebuildGuid)
                {
                    // Example: a header with guid F, row A with parent F, and row B with parent A
                    // are grafted under row R with guid X. A's parent becomes X and A gets a fresh
                    // guid. If A is a semi-good, routing, operation or resource line, B is
                    // re-pointed to A's fresh guid and given a new guid too.
                    RebuildGuidStructure(tempRows, first.U_ParentGuid, row.U_Guid);
                    Rows.AddRange(tempRows);
                }
            }
        }

        /// <summary>
        /// Replaces u_BaseParentGuid with u_GuidToReplace in both parent links and gives each
        /// directly re-parented row a new guid. For the four container line types it then walks
        /// down to their children.
        /// </summary>
        private void RebuildGuidStructure(List<ICostRolledRow> tempRows, string u_BaseParentGuid, string u_GuidToReplace)
        {
            foreach (var r in tempRows.Where(p => p.U_ParentBomGuid == u_BaseParentGuid))
                r.U_ParentBomGuid = u_GuidToReplace;
            foreach (var r in tempRows.Where(p => p.U_ParentGuid == u_BaseParentGuid))
            {
                r.U_ParentGuid = u_GuidToReplace;
                var newGuid = Guid.NewGuid().ToString();
                if (r.U_LineType == CostedBomLineType.SemiGood ||
                    r.U_LineType == CostedBomLineType.Routing ||
                    r.U_LineType == CostedBomLineType.Operation ||
                    r.U_LineType == CostedBomLineType.Resource)
                {
                    // The recursion runs before U_Guid is overwritten, because it finds the
                    // children by this row's old guid.
                    RebuildGuidStructure(tempRows, r.U_Guid, newGuid);
                }

                r.U_Guid = newGuid;
            }
        }

        public string ToJson()
        {
            return JsonConvert.SerializeObject(this);
        }

        public string PrintReport()
        {
            var builder = new StringBuilder();
            // ItemKey must be set, because its code and revision are read without a null check.
            builder.AppendLine($"Report For Item {ItemKey.ItemCode} : {ItemKey.Revision} " +
                               $"CC:{CostCategory}" +
                               $" Tree " +
                               $"{IsBOMTree}" +
                               $" BatchSize:{BatchSize}" +
                               $" CalculationQUantity {CalculationQuantity}");
            foreach (var row in this.Rows)
            {
                builder.AppendLine(PrintRow(row, true));
            }

            // The three total lines are printed only when Cost has been assigned.
            if (Cost != null)
            {
                builder.AppendLine($"ATLTotal {Cost.ATLTotal} ATLMaterial {Cost.ATLMaterial}" +
                                   $" ATLResource:{Cost.ATLResources}" +
                                   $" ATLVAROH:{Cost.ATLVarOH}" +
                                   $" ATLFOH:{Cost.ATLFixOH}");
                builder.AppendLine($"LLTotal {Cost.LLTotal} LLMaterial {Cost.LLMaterial}" +
                                   $" LLResource:{Cost.LLResources}" +
                                   $" LLVAROH:{Cost.LLVarOH}" +
                                   $" LLFOH:{Cost.LLFixOH}");
                builder.AppendLine($"TCTotal {Cost.TCTotal} TCMaterial {Cost.TCMaterial}" +
                                   $" TCResource:{Cost.TCResources}" +
                                   $" TCVAROH:{Cost.TCVarOH}" +
                                   $" TCFOH:{Cost.TCFixOH}");
            }

            return builder.ToString();
        }

        private string PrintRow(ICostRolledRow row,bool intend)
        {
            StringBuilder stringBuilder = new StringBuilder();
            if (intend)
            {
                // Example: a row at line level 2 is prefixed with two tabs.
                for (int i = 0; i < row.U_LineLevel; i++)
                    stringBuilder.Append("\t");
            }
            // Properties are read from the row's runtime type, so each public property of the
            // concrete row class is printed, in the order reflection returns them.
            foreach (var prop in row.GetType().GetProperties())
                stringBuilder.Append(PrintIfNotEmpty(prop.Name, prop.GetValue(row)));


            return stringBuilder.ToString();
        }

        private string PrintIfNotEmpty(string name,object value)
        {
            // Only null, a zero decimal and a null or empty string are skipped, so zero integers
            // and false booleans still print. Any other value prints as name, colon, value and a
            // trailing space.
            if (value == null ||
                (value is decimal && (decimal)value == 0) ||
                (value is string && String.IsNullOrEmpty((string)value)))
                return String.Empty;
            return $"{name}:{value} ";

        }
        private string Getitem(ICostRolledRow row)
        {
            // Falls back to the resource code when the item code is null or empty.
            if (!String.IsNullOrEmpty(row.U_ItemCode))
            {
                return row.U_ItemCode;
            }
            else
            {
                return row.U_RscCode;
            }
        }
    }
}
