/*
 * Turns a rolled-up cost report into an XML data table of rows and cells. ExportReport first
 * builds number formats from the options and the current user's separator settings. It then builds
 * an ordered list of column definitions, one per output field plus one LevelN column per tree
 * depth. It walks the report rows in list order, sets each row's level from its parent, skips rows
 * that sit under a collapsed ancestor, and writes every other row as a Row whose Cells come from
 * the definitions that return a non-null value. The instance fields hold the formats and the
 * running row number that the column lambdas read while rows are written.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace CylaLia.ProcessForce.API.Costing.New.Export
{
    /// <summary>
    /// All export state lives in instance fields that each ExportReport call overwrites, so two
    /// exports running at once on the same instance would share formats and the row counter.
    /// </summary>
    public class SAPUIExporter
    {

        /// <summary>
        /// Custom numeric format built by GenerateDecimalFormat from the price decimal places, for
        /// example "#,0.00" for two places; it is null until PrepareFormatters runs.
        /// </summary>
        private string PriceFormat;
        /// <summary>
        /// Same kind of format string as PriceFormat, but built from the quantity decimal places.
        /// </summary>
        private string QuantityFormat;
        /// <summary>
        /// Writable copy of the invariant culture's number format with the decimal and group
        /// separators replaced, so formatted prices follow the chosen separators rather than the
        /// machine culture.
        /// </summary>
        private System.Globalization.NumberFormatInfo PriceformatInfo;
        private System.Globalization.NumberFormatInfo QuantityFormatInfo;
        /// <summary>
        /// 1-based number of the next row to be written. ExportReport resets it to 1 and raises it
        /// after each written row, and the RowNo column reads it while that row is being built.
        /// </summary>
        private int OutputRowCount;
        /// <summary>
        /// Static cache shared by all instances. Only GetAdminInfo fills it, and only while it is
        /// null, so after the first call the value is reused and not fetched again.
        /// </summary>
        private static SAPbobsCOM.AdminInfo adminInfo;
        /// <summary>
        /// Returns the columns in a fixed order: RowNo, tree and type columns, then item columns,
        /// then the Atl, Ll, Tc and Ca groups of Mat, Res, Fix, Var and Total, then maxtelvel
        /// LevelN columns. Each lambda casts its argument with as; a non-ICostRolledRow argument
        /// gives null and the member access throws. A null return means the cell is left out of
        /// that row. If this is called without PrepareFormatters, the formats are null and
        /// decimal.ToString falls back to the general format of the current culture.
        /// </summary>
        public IEnumerable<DynamicExportDefinition> GetDefinitions(int maxtelvel)
        {
            List<DynamicExportDefinition> result = new List<DynamicExportDefinition>();
            // Returns the live OutputRowCount as a boxed int. The number therefore depends on when
            // the row is written, not on anything stored in the row.
            result.Add(new DynamicExportDefinition("RowNo", (p) =>
            {
                return GetRowID();
            }));
            // Reports the row's own Collapsed flag. Rows under a collapsed ancestor are never
            // written, so only visible rows show this flag.
            result.Add(new DynamicExportDefinition("Collapsed", (p) =>
            {
                ICostRolledRow row = (p as ICostRolledRow);
                return row.Collapsed ? "Y" : "N";
            }));
            // Constant "N" because ExportReport skips hidden rows entirely, so no written row is
            // ever hidden.
            result.Add(new DynamicExportDefinition("Hidden", (p) =>
            {
                return "N";
            }));
            // Guid and ParGuid carry the parent links. UpdateLineLevel and IsCollapsed use the
            // same links to place each row in the tree.
            result.Add(new DynamicExportDefinition("Guid", (p) =>
            {
                return (p as ICostRolledRow).U_Guid;
            }));
            result.Add(new DynamicExportDefinition("ParGuid", (p) =>
            {
                return (p as ICostRolledRow).U_ParentGuid;
            }));
            // Print gives a two-letter code. A line type it does not map returns null, and the
            // Type cell is then dropped.
            result.Add(new DynamicExportDefinition("Type", (p) =>
            {
                return this.Print((p as ICostRolledRow).U_LineType);
            }));
            // Technology rows show their resource code in the item column instead of an item code.
            result.Add(new DynamicExportDefinition("ItemCode", (p) =>
            {
                ICostRolledRow row = (p as ICostRolledRow);
                if (row.IsTechnology() == false)
                {
                    return row.U_ItemCode;
                }
                else
                {
                    return row.U_RscCode;
                }
            }));
            // Technology rows show the resource name, matching the code chosen in ItemCode.
            result.Add(new DynamicExportDefinition("ItemName", (p) =>
            {
                ICostRolledRow row = (p as ICostRolledRow);
                if (row.IsTechnology() == false)
                {
                    return (p as ICostRolledRow).ItemName;
                }
                else
                {
                    return row.RscName;
                }
            }));
            // For technology rows this column holds a readable label for the four resource time
            // line types. Other technology rows fall through to the final null, so they get no
            // RevCode cell.
            result.Add(new DynamicExportDefinition("RevCode", (p) =>
            {
                ICostRolledRow row = (p as ICostRolledRow);
                if (row.IsTechnology() == false)
                {
                    return (p as ICostRolledRow).U_RevCode;
                }
                else
                {
                    if (row.U_LineType == CylaLia.ProcessForce.API.Documents.Costing.ItemCosting.CostedBomLineType.ResourceQueueTime)
                    {
                        return "Queue Time";
                    }
                    else if (row.U_LineType == CylaLia.ProcessForce.API.Documents.Costing.ItemCosting.CostedBomLineType.ResourceSetupTime)
                    {
                        return "Setup Time";
                    }
                    else if (row.U_LineType == CylaLia.ProcessForce.API.Documents.Costing.ItemCosting.CostedBomLineType.ResourceRunTime)
                    {
                        return "Run Time";

                    }
                    else if (row.U_LineType == CylaLia.ProcessForce.API.Documents.Costing.ItemCosting.CostedBomLineType.ResourceStockTime)
                    {
                        return "Stock Time";
                    }
                }
                return null;
            }));
            // Technology rows get no warehouse cell.
            result.Add(new DynamicExportDefinition("WhsCode", (p) =>
            {
                if ((p as ICostRolledRow).IsTechnology() == false)
                {
                    return (p as ICostRolledRow).U_WhsCode;
                }
                else
                {
                    return null;
                }
            }));
            // Item rows use the prepared quantity format. Technology rows instead print U_RscTime
            // through string.Format, which uses the current culture rather than the prepared
            // separators and decimal places.
            result.Add(new DynamicExportDefinition("Quantity", (p) =>
            {

                ICostRolledRow row = (p as ICostRolledRow);
                if (row.IsTechnology() == false)
                {
                    return this.PrintQuantity(row.U_QuantityEx);
                }
                else
                {
                    return string.Format("{0}", row.U_RscTime);
                }

            }));
            // Material and total cells are left out for technology rows and for Coproduct, Scrap,
            // Routing, Operation and Resource lines. The AtlTotal and Ll, Tc groups below share
            // this same exclusion list.
            result.Add(new DynamicExportDefinition("AtlMat", (p) =>
            {
                ICostRolledRow row = (p as ICostRolledRow);
                if (row.IsTechnology() == true
                    || row.U_LineType == CylaLia.ProcessForce.API.Documents.Costing.ItemCosting.CostedBomLineType.Coproduct
                    || row.U_LineType == CylaLia.ProcessForce.API.Documents.Costing.ItemCosting.CostedBomLineType.Scrap
                    || row.U_LineType == CylaLia.ProcessForce.API.Documents.Costing.ItemCosting.CostedBomLineType.Routing
                    || row.U_LineType == CylaLia.ProcessForce.API.Documents.Costing.ItemCosting.CostedBomLineType.Operation
                    || row.U_LineType == CylaLia.ProcessForce.API.Documents.Costing.ItemCosting.CostedBomLineType.Resource
                    )
                    return null;

                return this.PrintPrice(row.ATLMaterial);
            }));
            // Unlike AtlMat and AtlTotal, only Coproduct and Scrap are excluded here. Technology,
            // Routing, Operation and Resource rows therefore do get Res values; AtlFix and AtlVar
            // behave the same way.
            result.Add(new DynamicExportDefinition("AtlRes", (p) =>
            {
                ICostRolledRow row = (p as ICostRolledRow);
                if (
                    row.U_LineType == CylaLia.ProcessForce.API.Documents.Costing.ItemCosting.CostedBomLineType.Coproduct
                    || row.U_LineType == CylaLia.ProcessForce.API.Documents.Costing.ItemCosting.CostedBomLineType.Scrap
                    )
                    return null;
                return this.PrintPrice(row.ATLResources);
            }));
            // Same exclusion as AtlRes: only Coproduct and Scrap lines lose this cell.
            result.Add(new DynamicExportDefinition("AtlFix", (p) =>
            {
                ICostRolledRow row = (p as ICostRolledRow);
                if (
                    row.U_LineType == CylaLia.ProcessForce.API.Documents.Costing.ItemCosting.CostedBomLineType.Coproduct
                    || row.U_LineType == CylaLia.ProcessForce.API.Documents.Costing.ItemCosting.CostedBomLineType.Scrap
                    )
                    return null;
                return this.PrintPrice(row.ATLFixOH);
            }));
            // Same exclusion as AtlRes: only Coproduct and Scrap lines lose this cell.
            result.Add(new DynamicExportDefinition("AtlVar", (p) =>
            {
                ICostRolledRow row = (p as ICostRolledRow);
                if (
                    row.U_LineType == CylaLia.ProcessForce.API.Documents.Costing.ItemCosting.CostedBomLineType.Coproduct
                    || row.U_LineType == CylaLia.ProcessForce.API.Documents.Costing.ItemCosting.CostedBomLineType.Scrap
                    )
                    return null;
                return this.PrintPrice(row.ATLVarOH);
            }));
            // Uses the wider exclusion of AtlMat, so technology rows show AtlRes, AtlFix and
            // AtlVar values but no AtlTotal.
            result.Add(new DynamicExportDefinition("AtlTotal", (p) =>
            {
                ICostRolledRow row = (p as ICostRolledRow);
                if (row.IsTechnology() == true
                    || row.U_LineType == CylaLia.ProcessForce.API.Documents.Costing.ItemCosting.CostedBomLineType.Coproduct
                    || row.U_LineType == CylaLia.ProcessForce.API.Documents.Costing.ItemCosting.CostedBomLineType.Scrap
                    || row.U_LineType == CylaLia.ProcessForce.API.Documents.Costing.ItemCosting.CostedBomLineType.Routing
                    || row.U_LineType == CylaLia.ProcessForce.API.Documents.Costing.ItemCosting.CostedBomLineType.Operation
                    || row.U_LineType == CylaLia.ProcessForce.API.Documents.Costing.ItemCosting.CostedBomLineType.Resource
                    )
                    return null;

                return this.PrintPrice(row.ATLTotal);
            }));

            // Every Ll column uses the wider exclusion: technology rows and Coproduct, Scrap,
            // Routing, Operation and Resource lines.
            result.Add(new DynamicExportDefinition("LlMat", (p) =>
            {
                ICostRolledRow row = (p as ICostRolledRow);
                if (row.IsTechnology() == true
                    || row.U_LineType == CylaLia.ProcessForce.API.Documents.Costing.ItemCosting.CostedBomLineType.Coproduct
                    || row.U_LineType == CylaLia.ProcessForce.API.Documents.Costing.ItemCosting.CostedBomLineType.Scrap
                    || row.U_LineType == CylaLia.ProcessForce.API.Documents.Costing.ItemCosting.CostedBomLineType.Routing
                    || row.U_LineType == CylaLia.ProcessForce.API.Documents.Costing.ItemCosting.CostedBomLineType.Operation
                    || row.U_LineType == CylaLia.ProcessForce.API.Documents.Costing.ItemCosting.CostedBomLineType.Resource
                    )
                    return null;

                return this.PrintPrice(row.LLMaterial);
            }));
            result.Add(new DynamicExportDefinition("LlRes", (p) =>
            {
                ICostRolledRow row = (p as ICostRolledRow);
                if (row.IsTechnology() == true
                    || row.U_LineType == CylaLia.ProcessForce.API.Documents.Costing.ItemCosting.CostedBomLineType.Coproduct
                    || row.U_LineType == CylaLia.ProcessForce.API.Documents.Costing.ItemCosting.CostedBomLineType.Scrap
                    || row.U_LineType == CylaLia.ProcessForce.API.Documents.Costing.ItemCosting.CostedBomLineType.Routing
                    || row.U_LineType == CylaLia.ProcessForce.API.Documents.Costing.ItemCosting.CostedBomLineType.Operation
                    || row.U_LineType == CylaLia.ProcessForce.API.Documents.Costing.ItemCosting.CostedBomLineType.Resource
                    )
                    return null;

                return this.PrintPrice(row.LLResources);
            }));
            result.Add(new DynamicExportDefinition("LlFix", (p) =>
            {
                ICostRolledRow row = (p as ICostRolledRow);
                if (row.IsTechnology() == true
                    || row.U_LineType == CylaLia.ProcessForce.API.Documents.Costing.ItemCosting.CostedBomLineType.Coproduct
                    || row.U_LineType == CylaLia.ProcessForce.API.Documents.Costing.ItemCosting.CostedBomLineType.Scrap
                    || row.U_LineType == CylaLia.ProcessForce.API.Documents.Costing.ItemCosting.CostedBomLineType.Routing
                    || row.U_LineType == CylaLia.ProcessForce.API.Documents.Costing.ItemCosting.CostedBomLineType.Operation
                    || row.U_LineType == CylaLia.ProcessForce.API.Documents.Costing.ItemCosting.CostedBomLineType.Resource
                    )
                    return null;

                return this.PrintPrice(row.LLFixOH);
            }));
            result.Add(new DynamicExportDefinition("LlVar", (p) =>
            {
                ICostRolledRow row = (p as ICostRolledRow);
                if (row.IsTechnology() == true
                    || row.U_LineType == CylaLia.ProcessForce.API.Documents.Costing.ItemCosting.CostedBomLineType.Coproduct
                    || row.U_LineType == CylaLia.ProcessForce.API.Documents.Costing.ItemCosting.CostedBomLineType.Scrap
                    || row.U_LineType == CylaLia.ProcessForce.API.Documents.Costing.ItemCosting.CostedBomLineType.Routing
                    || row.U_LineType == CylaLia.ProcessForce.API.Documents.Costing.ItemCosting.CostedBomLineType.Operation
                    || row.U_LineType == CylaLia.ProcessForce.API.Documents.Costing.ItemCosting.CostedBomLineType.Resource
                    )
                    return null;

                return this.PrintPrice(row.LLVarOH);
            }));
            result.Add(new DynamicExportDefinition("LlTotal", (p) =>
              {
                  ICostRolledRow row = (p as ICostRolledRow);
                  if (row.IsTechnology() == true
                      || row.U_LineType == CylaLia.ProcessForce.API.Documents.Costing.ItemCosting.CostedBomLineType.Coproduct
                      || row.U_LineType == CylaLia.ProcessForce.API.Documents.Costing.ItemCosting.CostedBomLineType.Scrap
                      || row.U_LineType == CylaLia.ProcessForce.API.Documents.Costing.ItemCosting.CostedBomLineType.Routing
                      || row.U_LineType == CylaLia.ProcessForce.API.Documents.Costing.ItemCosting.CostedBomLineType.Operation
                      || row.U_LineType == CylaLia.ProcessForce.API.Documents.Costing.ItemCosting.CostedBomLineType.Resource
                      )
                      return null;

                  return this.PrintPrice(row.LLTotal);
              }));

            // Every Tc column uses the same wider exclusion as the Ll group.
            result.Add(new DynamicExportDefinition("TcMat", (p) =>
            {
                ICostRolledRow row = (p as ICostRolledRow);
                if (row.IsTechnology() == true
                    || row.U_LineType == CylaLia.ProcessForce.API.Documents.Costing.ItemCosting.CostedBomLineType.Coproduct
                    || row.U_LineType == CylaLia.ProcessForce.API.Documents.Costing.ItemCosting.CostedBomLineType.Scrap
                    || row.U_LineType == CylaLia.ProcessForce.API.Documents.Costing.ItemCosting.CostedBomLineType.Routing
                    || row.U_LineType == CylaLia.ProcessForce.API.Documents.Costing.ItemCosting.CostedBomLineType.Operation
                    || row.U_LineType == CylaLia.ProcessForce.API.Documents.Costing.ItemCosting.CostedBomLineType.Resource
                    )
                    return null;

                return this.PrintPrice(row.TCMaterial);
            }));
            result.Add(new DynamicExportDefinition("TcRes", (p) =>
            {
                ICostRolledRow row = (p as ICostRolledRow);
                if (row.IsTechnology() == true
                    || row.U_LineType == CylaLia.ProcessForce.API.Documents.Costing.ItemCosting.CostedBomLineType.Coproduct
                    || row.U_LineType == CylaLia.ProcessForce.API.Documents.Costing.ItemCosting.CostedBomLineType.Scrap
                    || row.U_LineType == CylaLia.ProcessForce.API.Documents.Costing.ItemCosting.CostedBomLineType.Routing
                    || row.U_LineType == CylaLia.ProcessForce.API.Documents.Costing.ItemCosting.CostedBomLineType.Operation
                    || row.U_LineType == CylaLia.ProcessForce.API.Documents.Costing.ItemCosting.CostedBomLineType.Resource
                    )
                    return null;

                return this.PrintPrice(row.TCResources);
            }));
            result.Add(new DynamicExportDefinition("TcFix", (p) =>
            {
                ICostRolledRow row = (p as ICostRolledRow);
                if (row.IsTechnology() == true
                    || row.U_LineType == CylaLia.ProcessForce.API.Documents.Costing.ItemCosting.CostedBomLineType.Coproduct
                    || row.U_LineType == CylaLia.ProcessForce.API.Documents.Costing.ItemCosting.CostedBomLineType.Scrap
                    || row.U_LineType == CylaLia.ProcessForce.API.Documents.Costing.ItemCosting.CostedBomLineType.Routing
                    || row.U_LineType == CylaLia.ProcessForce.API.Documents.Costing.ItemCosting.CostedBomLineType.Operation
                    || row.U_LineType == CylaLia.ProcessForce.API.Documents.Costing.ItemCosting.CostedBomLineType.Resource
                    )
                    return null;

                return this.PrintPrice(row.TCFixOH);
            }));
            result.Add(new DynamicExportDefinition("TcVar", (p) =>
            {
                ICostRolledRow row = (p as ICostRolledRow);
                if (row.IsTechnology() == true
                    || row.U_LineType == CylaLia.ProcessForce.API.Documents.Costing.ItemCosting.CostedBomLineType.Coproduct
                    || row.U_LineType == CylaLia.ProcessForce.API.Documents.Costing.ItemCosting.CostedBomLineType.Scrap
                    || row.U_LineType == CylaLia.ProcessForce.API.Documents.Costing.ItemCosting.CostedBomLineType.Routing
                    || row.U_LineType == CylaLia.ProcessForce.API.Documents.Costing.ItemCosting.CostedBomLineType.Operation
                    || row.U_LineType == CylaLia.ProcessForce.API.Documents.Costing.ItemCosting.CostedBomLineType.Resource
                    )
                    return null;

                return this.PrintPrice(row.TCVarOH);
            }));
            result.Add(new DynamicExportDefinition("TcTotal", (p) =>
            {
                ICostRolledRow row = (p as ICostRolledRow);
                if (row.IsTechnology() == true
                    || row.U_LineType == CylaLia.ProcessForce.API.Documents.Costing.ItemCosting.CostedBomLineType.Coproduct
                    || row.U_LineType == CylaLia.ProcessForce.API.Documents.Costing.ItemCosting.CostedBomLineType.Scrap
                    || row.U_LineType == CylaLia.ProcessForce.API.Documents.Costing.ItemCosting.CostedBomLineType.Routing
                    || row.U_LineType == CylaLia.ProcessForce.API.Documents.Costing.ItemCosting.CostedBomLineType.Operation
                    || row.U_LineType == CylaLia.ProcessForce.API.Documents.Costing.ItemCosting.CostedBomLineType.Resource
                    )
                    return null;

                return this.PrintPrice(row.TCTotal);
            }));
            // The Ca group excludes technology, Routing, Operation and Resource rows but not
            // Coproduct or Scrap. Coproduct and Scrap lines are therefore the rows that show Ca
            // values while having no Atl, Ll or Tc cells.
            result.Add(new DynamicExportDefinition("CaMat", (p) =>
            {
                ICostRolledRow row = (p as ICostRolledRow);
                if (row.IsTechnology() == true
                    || row.U_LineType == CylaLia.ProcessForce.API.Documents.Costing.ItemCosting.CostedBomLineType.Routing
                    || row.U_LineType == CylaLia.ProcessForce.API.Documents.Costing.ItemCosting.CostedBomLineType.Operation
                    || row.U_LineType == CylaLia.ProcessForce.API.Documents.Costing.ItemCosting.CostedBomLineType.Resource
                    )
                    return null;

                return this.PrintPrice(row.CAMaterial);
            }));
            result.Add(new DynamicExportDefinition("CaRes", (p) =>
            {
                ICostRolledRow row = (p as ICostRolledRow);
                if (row.IsTechnology() == true
                    || row.U_LineType == CylaLia.ProcessForce.API.Documents.Costing.ItemCosting.CostedBomLineType.Routing
                    || row.U_LineType == CylaLia.ProcessForce.API.Documents.Costing.ItemCosting.CostedBomLineType.Operation
                    || row.U_LineType == CylaLia.ProcessForce.API.Documents.Costing.ItemCosting.CostedBomLineType.Resource
                    )
                    return null;

                return this.PrintPrice(row.CAResources);
            }));
            result.Add(new DynamicExportDefinition("CaFix", (p) =>
            {
                ICostRolledRow row = (p as ICostRolledRow);
                if (row.IsTechnology() == true
                    || row.U_LineType == CylaLia.ProcessForce.API.Documents.Costing.ItemCosting.CostedBomLineType.Routing
                    || row.U_LineType == CylaLia.ProcessForce.API.Documents.Costing.ItemCosting.CostedBomLineType.Operation
                    || row.U_LineType == CylaLia.ProcessForce.API.Documents.Costing.ItemCosting.CostedBomLineType.Resource
                    )
                    return null;

                return this.PrintPrice(row.CAFixOH);
            }));
            result.Add(new DynamicExportDefinition("CaVar", (p) =>
            {
                ICostRolledRow row = (p as ICostRolledRow);
                if (row.IsTechnology() == true
                    || row.U_LineType == CylaLia.ProcessForce.API.Documents.Costing.ItemCosting.CostedBomLineType.Routing
                    || row.U_LineType == CylaLia.ProcessForce.API.Documents.Costing.ItemCosting.CostedBomLineType.Operation
                    || row.U_LineType == CylaLia.ProcessForce.API.Documents.Costing.ItemCosting.CostedBomLineType.Resource
                    )
                    return null;

                return this.PrintPrice(row.CAVarOH);
            }));
            result.Add(new DynamicExportDefinition("CaTotal", (p) =>
            {
                ICostRolledRow row = (p as ICostRolledRow);
                if (row.IsTechnology() == true
                    || row.U_LineType == CylaLia.ProcessForce.API.Documents.Costing.ItemCosting.CostedBomLineType.Routing
                    || row.U_LineType == CylaLia.ProcessForce.API.Documents.Costing.ItemCosting.CostedBomLineType.Operation
                    || row.U_LineType == CylaLia.ProcessForce.API.Documents.Costing.ItemCosting.CostedBomLineType.Resource
                    )
                    return null;

                return this.PrintPrice(row.CATotal);
            }));


            // One column per depth, named from 1. For example, maxtelvel 3 gives Level1, Level2
            // and Level3; maxtelvel 0 adds none.
            for (int level = 0; level < maxtelvel; level++)
            {
                // The 1-based level number is handed to the definition and compared as lvl. A row
                // fills LevelN only when N - 1 equals its U_LineLevel, so a level-0 row fills
                // Level1 only. Each row has at most one LevelN cell, and a row whose level is
                // maxtelvel or more gets none.
                result.Add(new DynamicExportDefinition<int>($"Level{level + 1}", level + 1, (p, cost, lvl) =>
                {
                    ICostRolledRow row = (p as ICostRolledRow);
                    if (lvl - 1 == row.U_LineLevel)
                    {
                        // The cell text is the prefix, a space, then the code. A collapsed
                        // semi-good "ITEM1" gives "+ ITEM1", while a raw material with an empty
                        // prefix gives " ITEM1" with a leading space.
                        string prefix = this.PrintPrefix(row);
                        if (row.IsTechnology() == false)
                        {
                            return $"{prefix} {row.U_ItemCode}";
                        }
                        else
                        {
                            // Among technology rows, only Operation, Resource and Routing lines
                            // produce a level cell. Any other technology row falls through to
                            // null.
                            if (row.U_LineType == CylaLia.ProcessForce.API.Documents.Costing.ItemCosting.CostedBomLineType.Operation)
                            {
                                return $"{prefix} {row.U_OprCode}";
                            }
                            else if (row.U_LineType == CylaLia.ProcessForce.API.Documents.Costing.ItemCosting.CostedBomLineType.Resource)
                            {
                                return $"{prefix} {row.U_RscCode}";
                            }
                            else if (row.U_LineType == CylaLia.ProcessForce.API.Documents.Costing.ItemCosting.CostedBomLineType.Routing)
                            {
                                return $"{prefix} {row.U_ItemCode}";
                            }

                        }

                    }
                    return null;
                }));
            }



            return result;
        }

        /// <summary>
        /// Depth a row occupies in the displayed tree, as its line level plus an offset by type: +1
        /// for goods and routing, +2 for operation, +3 for resource and +4 for the resource time
        /// lines. For example, a Resource at U_LineLevel 1 gives 4, and its run-time line gives 5.
        /// FinalGood, Coproduct, Scrap and Undefined fall to the default of +1. ExportReport uses
        /// the maximum over all rows as the count of Level columns.
        /// </summary>
        public static int GetVisualLevel(ICostRolledRow row)
        {
            switch (row.U_LineType)
            {
                case CylaLia.ProcessForce.API.Documents.Costing.ItemCosting.CostedBomLineType.SemiGood:
                case CylaLia.ProcessForce.API.Documents.Costing.ItemCosting.CostedBomLineType.RawMaterial:
                case CylaLia.ProcessForce.API.Documents.Costing.ItemCosting.CostedBomLineType.Routing:
                    return row.U_LineLevel + 1;
                case CylaLia.ProcessForce.API.Documents.Costing.ItemCosting.CostedBomLineType.Operation:
                    return row.U_LineLevel + 2;
                case CylaLia.ProcessForce.API.Documents.Costing.ItemCosting.CostedBomLineType.Resource:
                    return row.U_LineLevel + 3;
                case CylaLia.ProcessForce.API.Documents.Costing.ItemCosting.CostedBomLineType.ResourceQueueTime:
                case CylaLia.ProcessForce.API.Documents.Costing.ItemCosting.CostedBomLineType.ResourceSetupTime:
                case CylaLia.ProcessForce.API.Documents.Costing.ItemCosting.CostedBomLineType.ResourceRunTime:
                case CylaLia.ProcessForce.API.Documents.Costing.ItemCosting.CostedBomLineType.ResourceStockTime:
                    return row.U_LineLevel + 4;
                case CylaLia.ProcessForce.API.Documents.Costing.ItemCosting.CostedBomLineType.Undefined:
                default:
                    return row.U_LineLevel + 1;
            }
        }

        /// <summary>
        /// Rows that can have children get "+" when collapsed and "-" when expanded. Leaf-type
        /// lines and unlisted types get an empty prefix.
        /// </summary>
        private string PrintPrefix(ICostRolledRow row)
        {
            switch (row.U_LineType)
            {

                case CylaLia.ProcessForce.API.Documents.Costing.ItemCosting.CostedBomLineType.FinalGood:
                case CylaLia.ProcessForce.API.Documents.Costing.ItemCosting.CostedBomLineType.SemiGood:
                case CylaLia.ProcessForce.API.Documents.Costing.ItemCosting.CostedBomLineType.Routing:
                case CylaLia.ProcessForce.API.Documents.Costing.ItemCosting.CostedBomLineType.Operation:
                case CylaLia.ProcessForce.API.Documents.Costing.ItemCosting.CostedBomLineType.Resource:
                    if (row.Collapsed)
                        return "+";
                    return "-";
                case CylaLia.ProcessForce.API.Documents.Costing.ItemCosting.CostedBomLineType.RawMaterial:
                case CylaLia.ProcessForce.API.Documents.Costing.ItemCosting.CostedBomLineType.Coproduct:
                case CylaLia.ProcessForce.API.Documents.Costing.ItemCosting.CostedBomLineType.Scrap:
                case CylaLia.ProcessForce.API.Documents.Costing.ItemCosting.CostedBomLineType.ResourceQueueTime:
                case CylaLia.ProcessForce.API.Documents.Costing.ItemCosting.CostedBomLineType.ResourceSetupTime:
                case CylaLia.ProcessForce.API.Documents.Costing.ItemCosting.CostedBomLineType.ResourceRunTime:
                case CylaLia.ProcessForce.API.Documents.Costing.ItemCosting.CostedBomLineType.ResourceStockTime:
                default:
                    return "";

            }
        }
        /// <summary>
        /// Formats with the prepared custom format and separators. For example, 1234.5 with two
        /// places, decimal "," and group "." gives "1.234,50".
        /// </summary>
        private string PrintQuantity(double value)
        {
            return value.ToString(QuantityFormat, QuantityFormatInfo);
        }
        /// <summary>
        /// Same formatting as PrintQuantity but for decimal prices, using the price format and
        /// price separators.
        /// </summary>
        private string PrintPrice(decimal value)
        {
            return value.ToString(PriceFormat, PriceformatInfo);
        }

        /// <summary>
        /// Maps a line type to the two-letter code for the Type column. All four resource time
        /// types share "RD", and unmapped types return null so the cell is omitted.
        /// </summary>
        private string Print(CylaLia.ProcessForce.API.Documents.Costing.ItemCosting.CostedBomLineType u_LineType)
        {
            switch (u_LineType)
            {
                case CylaLia.ProcessForce.API.Documents.Costing.ItemCosting.CostedBomLineType.FinalGood:
                    return "FG";
                case CylaLia.ProcessForce.API.Documents.Costing.ItemCosting.CostedBomLineType.SemiGood:
                    return "SG";
                case CylaLia.ProcessForce.API.Documents.Costing.ItemCosting.CostedBomLineType.RawMaterial:
                    return "RM";
                case CylaLia.ProcessForce.API.Documents.Costing.ItemCosting.CostedBomLineType.Coproduct:
                    return "CP";
                case CylaLia.ProcessForce.API.Documents.Costing.ItemCosting.CostedBomLineType.Scrap:
                    return "SC";
                case CylaLia.ProcessForce.API.Documents.Costing.ItemCosting.CostedBomLineType.Routing:
                    return "RT";
                case CylaLia.ProcessForce.API.Documents.Costing.ItemCosting.CostedBomLineType.Operation:
                    return "OP";
                case CylaLia.ProcessForce.API.Documents.Costing.ItemCosting.CostedBomLineType.Resource:
                    return "RS";
                case CylaLia.ProcessForce.API.Documents.Costing.ItemCosting.CostedBomLineType.ResourceQueueTime:
                case CylaLia.ProcessForce.API.Documents.Costing.ItemCosting.CostedBomLineType.ResourceSetupTime:
                case CylaLia.ProcessForce.API.Documents.Costing.ItemCosting.CostedBomLineType.ResourceRunTime:
                case CylaLia.ProcessForce.API.Documents.Costing.ItemCosting.CostedBomLineType.ResourceStockTime:
                    return "RD";
                default:
                    return null;

            }
        }
        /// <summary>
        /// Returns the counter as an object so the RowNo lambda can return it like the other column
        /// values.
        /// </summary>
        private object GetRowID()
        {
            return OutputRowCount;
        }
        /// <summary>
        /// Starts from the separators in the options and overrides each one with the value stored
        /// for the current user. An override happens only when the query returns exactly one record
        /// and that field is non-empty; zero or several records keep both option values.
        /// </summary>
        private Tuple<string, string> GetDecimalSeparator(SAPUIExportedParameters options)
        {
            string decimalSeparator = options.DecimalSeparator;
            string groupingSeparator = options.ThousandSeparator;
            SAPbobsCOM.Company company = CylaLia.Core.Connection.ConnectionHolder.Company;
            CylaLia.Core.DI.Database.QueryManager qm = new CylaLia.Core.DI.Database.QueryManager();
            // The user signature from the shared company connection is formatted straight into the
            // SQL text as the user id.
            qm.CommandText = string.Format(@"SELECT T1.""DecSep"", T1.""ThousSep"" FROM ""OUDG"" T1 
                                    INNER JOIN ""OUSR"" T0 ON T0.""USERID"" = {0} ", company.UserSignature);
            // The using block disposes the record set once both fields have been read.
            using (var rs = qm.Execute(string.Empty))
            {
                if (rs.RecordCount == 1)
                {
                    if (!string.IsNullOrEmpty(rs.Fields.Item(0).Value))
                    {
                        decimalSeparator = rs.Fields.Item(0).Value;
                    }
                    if (!string.IsNullOrEmpty(rs.Fields.Item(1).Value))
                    {
                        groupingSeparator = rs.Fields.Item(1).Value;
                    }

                }

            }
            // Item1 is the decimal separator and Item2 is the group separator; PrepareFormatters
            // relies on this order.
            return new Tuple<string, string>(decimalSeparator, groupingSeparator);
        }
        /// <summary>
        /// Fetches the admin info through the company service on the first call only. Later calls
        /// return the static cached object.
        /// </summary>
        private static SAPbobsCOM.AdminInfo GetAdminInfo()
        {
            if(adminInfo == null)
            {
                adminInfo = CylaLia.Core.Connection.ConnectionHolder.Company.GetCompanyService().GetAdminInfo();
            }
            return adminInfo;
        }
        /// <summary>
        /// Produces DataTable(Uid) &gt; Rows &gt; Row &gt; Cells &gt; Cell(ColumnUid, Value). The
        /// call mutates the caller's rows: it sets U_LineLevel and marks hidden rows as collapsed.
        /// </summary>
        public XDocument ExportReport(IItemCostingEntry costs, SAPUIExportedParameters options)
        {
            // Must run first, because the Price and Quantity lambdas read the formats it sets.
            this.PrepareFormatters(options);
            // The column count is taken from the stored line levels, before UpdateLineLevel
            // changes them. Max throws InvalidOperationException when Rows is empty, so at least
            // one row is required.
            var definitions = this.GetDefinitions(costs.RolledReport.Rows.Max(p => GetVisualLevel(p)));
            XDocument xDoc = new XDocument();
            XElement rows = new XElement("Rows");
            xDoc.Add(new XElement("DataTable", new XAttribute("Uid", options.DatatabeleUID), rows));
            // Reset to 1 so the first written row is numbered 1, even when the same instance has
            // exported before.
            OutputRowCount = 1;
            // List order matters. UpdateLineLevel and IsCollapsed read each parent's current level
            // and Collapsed flag, so a parent listed before its child has already been updated
            // when the child is reached.
            foreach (ICostRolledRow row in costs.RolledReport.Rows)
            {
                UpdateLineLevel(row, costs.RolledReport.Rows);
                // Rows under a collapsed ancestor are not written and are marked Collapsed
                // themselves, which stays on the caller's objects. The counter rises only for
                // written rows, so rows A, B (hidden) and C are numbered 1 and 2.
                if (!IsCollapsed(row, costs.RolledReport.Rows))
                {
                    rows.Add(this.Export(row, options, definitions, costs));
                    OutputRowCount += 1;
                }
                else
                    row.Collapsed = true;
            }

            return xDoc;

        }

        /// <summary>
        /// Takes the first row whose Guid equals this row's parent guid and sets this row's level
        /// one below it. A row whose parent guid matches no row keeps its stored level. For
        /// example, parent 0 gives child 1 and grandchild 2 when they are listed in that order.
        /// Each call scans the whole list.
        /// </summary>
        private void UpdateLineLevel(ICostRolledRow item, List<ICostRolledRow> rows)
        {
            var parent = rows.Where(p => p.U_Guid == item.U_ParentGuid).FirstOrDefault();
            if (parent != null)
                item.U_LineLevel = parent.U_LineLevel + 1;
        }

        /// <summary>
        /// Walks up the parent links and returns true at the first ancestor whose Collapsed flag is
        /// set. It returns false when it reaches a row whose parent guid matches no row, so the
        /// links must end at such a row for the recursion to stop.
        /// </summary>
        private bool IsCollapsed(ICostRolledRow item, List<ICostRolledRow> rows)
        {
            var parent = rows.Where(p => p.U_Guid == item.U_ParentGuid).FirstOrDefault();
            if (parent == null)
            {
                return false;
            }
            if (parent.Collapsed)
            {
                return true;
            }
            return IsCollapsed(parent, rows);
        }

        /// <summary>
        /// Builds both formats and both format infos from the same pair of separators, so prices
        /// and quantities differ only in their decimal places.
        /// </summary>
        private void PrepareFormatters(SAPUIExportedParameters options)
        {
            var separators = this.GetDecimalSeparator(options);
            this.QuantityFormat = this.GenerateDecimalFormat(options.QuantityDecimalPlaces);
            this.PriceFormat = this.GenerateDecimalFormat(options.PriceDecimalPlaces);
            // Clone is needed because the invariant culture's NumberFormatInfo is read-only; the
            // copy can take new separators, and the group size stays at the invariant default of
            // 3.
            this.PriceformatInfo = (System.Globalization.NumberFormatInfo)System.Globalization.CultureInfo.InvariantCulture.NumberFormat.Clone();
            this.PriceformatInfo.NumberDecimalSeparator = separators.Item1;
            this.PriceformatInfo.NumberGroupSeparator = separators.Item2;
            this.PriceformatInfo.NumberDecimalDigits = options.PriceDecimalPlaces;
            this.QuantityFormatInfo = (System.Globalization.NumberFormatInfo)System.Globalization.CultureInfo.InvariantCulture.NumberFormat.Clone();
            this.QuantityFormatInfo.NumberDecimalSeparator = separators.Item1;
            this.QuantityFormatInfo.NumberGroupSeparator = separators.Item2;
            this.QuantityFormatInfo.NumberDecimalDigits = options.QuantityDecimalPlaces;
        }

        /// <summary>
        /// Appends one "0" per decimal place after "#,0.". For example, 2 gives "#,0.00", which
        /// prints 1234.5 as 1,234.50 before the separators are replaced.
        /// </summary>
        private string GenerateDecimalFormat(int decimalPlaces)
        {
            string result = "#,0.";
            for (int i = 1; i <= decimalPlaces; i++)
            {
                result += "0";
            }
            return result;
        }

        /// <summary>
        /// Builds one Row holding a Cells element. Cells follow the order of definitions, and
        /// columns whose value is null are simply absent from the row.
        /// </summary>
        private XElement Export(ICostRolledRow costRow
            , SAPUIExportedParameters options
            , IEnumerable<DynamicExportDefinition> definitions,
            IItemCostingEntry cost)
        {
            XElement cells = new XElement("Cells");
            XElement row = new XElement("Row", cells);
            foreach (var item in definitions)
            {

                var colElemnt = this.BuildColumnElement(costRow, item, definitions, cost);
                if (colElemnt != null)
                    cells.Add(colElemnt);

            }
            return row;
        }

        /// <summary>
        /// Asks the definition for its value from the row and the costing entry. A null value
        /// returns null, so Export leaves the cell out. Otherwise the result is a Cell holding the
        /// column name and the value as element text.
        /// </summary>
        private XElement BuildColumnElement(ICostRolledRow costRow, DynamicExportDefinition item, IEnumerable<DynamicExportDefinition> definitions, IItemCostingEntry cost)
        {
            object value = item.GetValue(costRow, cost);
            if (value == null)
            {
                return null;
            }
            var result = new XElement("Cell",
                      new XElement("ColumnUid", item.ColName),
                      new XElement("Value", value)

                      );
            return result;
        }
    }
}
