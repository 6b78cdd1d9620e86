/*
 * Loads costed BOM line rows for roll-over into the shared CostedBomLinesData collection, then
 * runs the SetCostedBomLinesDataToDeleteBasedOnTemporaryTable statement. The query text is chosen
 * by database type. On HANA, a temporary table is declared and filled first, with the warehouse
 * filter formatted into the fill query, and the select then reads that table unformatted. On SQL
 * Server, the filter is formatted straight into the select. Each row read yields two
 * CostedBomLineEntry objects: the row as found, flagged IsAdd false, and a copy flagged IsAdd true
 * under the row's destination costing code. Numeric cost columns pass through ConvertToDouble,
 * which picks a HANA or SQL Server conversion path.
 */
using CylaLia.ProcessForce.API.DynamicCosting.Common;
using System;
using System.Globalization;
namespace CylaLia.ProcessForce.API.DynamicCosting.RollOver
{
    internal partial class RollOverManager
    {
        /// <summary>
        /// Appends two entries per returned row to CostedBomLinesData and advances the progress bar
        /// once every 2,500 rows. Nothing is returned; all output goes to that collection and,
        /// through the final statement, to the database.
        /// </summary>
        private void GetCostedBomLinesEntries(SAPbouiCOM.ProgressBar progressBar)
        {
            // Counts source rows, not entries added. With two entries per row, a 5,000-row result
            // adds 10,000 entries but gives only two progress steps.
            int ctr = 0;

            // Only HANA needs these two preparatory statements. They must run before the select
            // below, which on HANA reads the temporary table they declare and fill.
            if (this.DatabaseConnectionType == CylaLia.Core.Connection.DatabaseType.Hana)
            {
                using (var command = DataLayerConnection.CreateCommand())
                {
                    // Declares the temporary table, which must exist before the fill statement
                    // that follows.
                    command.CommandText = CylaLia.ProcessForce.API.DynamicCosting.RollOver.Data.HanaQueries.GetCostedBomLinesDataBasedOnTemporaryTableDeclare;
                    command.ExecuteNonQuery();
                }

                using (var command = DataLayerConnection.CreateCommand())
                {
                    // Fills the temporary table with WarehouseCodesSqlStatement substituted into
                    // the query's format placeholder, so on HANA the warehouse restriction is
                    // applied here.
                    command.CommandText = String.Format(CylaLia.ProcessForce.API.DynamicCosting.RollOver.Data.HanaQueries.GetCostedBomLinesDataBasedOnTemporaryTable, this.WarehouseCodesSqlStatement);
                    command.ExecuteNonQuery();
                }
            }

            using (var command = DataLayerConnection.CreateCommand())
            {

                // SQL Server gets its query with the warehouse filter formatted in. HANA gets the
                // plain select because the filter was already applied when the temporary table was
                // filled. Any type other than SQL takes the HANA text.
                command.CommandText = DatabaseConnectionType == CylaLia.Core.Connection.DatabaseType.SQL ? String.Format(CylaLia.ProcessForce.API.DynamicCosting.RollOver.Data.MsSqlQueries.GetCostedBomLinesDataBasedOnTemporaryTable, this.WarehouseCodesSqlStatement) : CylaLia.ProcessForce.API.DynamicCosting.RollOver.Data.HanaQueries.GetCostedBomLinesDataBasedOnTemporaryTableSelect;

                // The reader is disposed at the end of this block, so no reader is still open on
                // the connection when the later statements run.
                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // Convert.ToString turns a database NULL into an empty string, which the
                        // integer parsing below maps to 0. A non-numeric value in those columns
                        // would make Convert.ToInt32 throw instead.
                        var code = Convert.ToString(reader["Code"], CultureInfo.InvariantCulture);

                        var lineId = Convert.ToString(reader["LineId"], CultureInfo.InvariantCulture);
                        var uLineNum = Convert.ToString(reader["U_LineNum"], CultureInfo.InvariantCulture);
                        var uLineLevel = Convert.ToString(reader["U_LineLevel"], CultureInfo.InvariantCulture);
                        var uLineType = Convert.ToString(reader["U_LineType"], CultureInfo.InvariantCulture);
                        var uGuid = Convert.ToString(reader["U_Guid"], CultureInfo.InvariantCulture);
                        var uParentGuid = Convert.ToString(reader["U_ParentGuid"], CultureInfo.InvariantCulture);
                        var uParentBomGuid = Convert.ToString(reader["U_ParentBomGuid"], CultureInfo.InvariantCulture);
                        var uBomCode = Convert.ToString(reader["U_BomCode"], CultureInfo.InvariantCulture);
                        var uParentBomCode = Convert.ToString(reader["U_ParentBomCode"], CultureInfo.InvariantCulture);
                        var uBomItemType = Convert.ToString(reader["U_BomItemType"], CultureInfo.InvariantCulture);
                        var uBomLineNo = Convert.ToString(reader["U_BomLineNo"], CultureInfo.InvariantCulture);
                        var uItemCode = Convert.ToString(reader["U_ItemCode"], CultureInfo.InvariantCulture);
                        var uRtgCode = Convert.ToString(reader["U_RtgCode"], CultureInfo.InvariantCulture);
                        var uRtgLineNo = Convert.ToString(reader["U_RtgLineNo"], CultureInfo.InvariantCulture);
                        var uOprCode = Convert.ToString(reader["U_OprCode"], CultureInfo.InvariantCulture);
                        var uOprLineNo = Convert.ToString(reader["U_OprLineNo"], CultureInfo.InvariantCulture);
                        var uSequenceNo = Convert.ToString(reader["U_SequenceNo"], CultureInfo.InvariantCulture);
                        var uRscCode = Convert.ToString(reader["U_RscCode"], CultureInfo.InvariantCulture);
                        var uRevCode = Convert.ToString(reader["U_RevCode"], CultureInfo.InvariantCulture);
                        var uWhsCode = Convert.ToString(reader["U_WhsCode"], CultureInfo.InvariantCulture);
                        var uQuantityEx = ConvertToDouble(reader["U_QuantityEx"]);
                        var uInventoryUoM = Convert.ToString(reader["U_InventoryUoM"], CultureInfo.InvariantCulture);
                        var uRscTime = Convert.ToString(reader["U_RscTime"], CultureInfo.InvariantCulture);
                        var uRscTimeInSec = Convert.ToString(reader["U_RscTimeInSec"], CultureInfo.InvariantCulture);
                        var uRscTimeQty = ConvertToDouble(reader["U_RscTimeQty"]);
                        var uRscTimeRate = Convert.ToString(reader["U_RscTimeRate"], CultureInfo.InvariantCulture);
                        var uCostingType = Convert.ToString(reader["U_CostingType"], CultureInfo.InvariantCulture);
                        var uCostingPriceListId = Convert.ToString(reader["U_CostingPriceListId"], CultureInfo.InvariantCulture);
                        var uATLMaterialEx = ConvertToDouble(reader["U_ATLMaterialEx"]);
                        var uATLResourcesEx = ConvertToDouble(reader["U_ATLResourcesEx"]);
                        var uATLFixOHEx = ConvertToDouble(reader["U_ATLFixOHEx"]);
                        var uATLVarOHEx = ConvertToDouble(reader["U_ATLVarOHEx"]);
                        var uATLTotalEx = ConvertToDouble(reader["U_ATLTotalEx"]);
                        var uLLMaterialEx = ConvertToDouble(reader["U_LLMaterialEx"]);
                        var uLLResourcesEx = ConvertToDouble(reader["U_LLResourcesEx"]);
                        var uLLFixOHEx = ConvertToDouble(reader["U_LLFixOHEx"]);
                        var uLLVarOHEx = ConvertToDouble(reader["U_LLVarOHEx"]);
                        var uLLTotalEx = ConvertToDouble(reader["U_LLTotalEx"]);
                        var uCAMaterialEx = ConvertToDouble(reader["U_CAMaterialEx"]);
                        var uCAResourcesEx = ConvertToDouble(reader["U_CAResourcesEx"]);
                        var uCAFixOHEx = ConvertToDouble(reader["U_CAFixOHEx"]);
                        var uCAVarOHEx = ConvertToDouble(reader["U_CAVarOHEx"]);
                        var uCATotalEx = ConvertToDouble(reader["U_CATotalEx"]);
                        var uTCMaterialEx = ConvertToDouble(reader["U_TCMaterialEx"]);
                        var uTCResourcesEx = ConvertToDouble(reader["U_TCResourcesEx"]);
                        var uTCFixOHEx = ConvertToDouble(reader["U_TCFixOHEx"]);
                        var uTCVarOHEx = ConvertToDouble(reader["U_TCVarOHEx"]);
                        var uTCTotalEx = ConvertToDouble(reader["U_TCTotalEx"]);

                        // The costing code under which the copy made below is filed. It is read
                        // with the rest of the row but not stored on the first entry.
                        var itemCostingCode = Convert.ToString(reader["DestinationItemCostingCode"], CultureInfo.InvariantCulture);

                        // The first entry records the row as it stands in the database, under its
                        // own Code with IsAdd false.
                        var costedBomLine = new CostedBomLineEntry();
                        costedBomLine.IsAdd = false;
                        costedBomLine.Code = code;

                        // An empty LineId, U_LineNum or U_LineLevel becomes 0. For example, a NULL
                        // LineId arrives as "" and gives 0, while "12" gives 12.
                        if (String.IsNullOrEmpty(lineId))
                            costedBomLine.LineId = 0;
                        else
                            costedBomLine.LineId = Convert.ToInt32(lineId, CultureInfo.InvariantCulture);

                        if (String.IsNullOrEmpty(uLineNum))
                            costedBomLine.U_LineNum = 0;
                        else
                            costedBomLine.U_LineNum = Convert.ToInt32(uLineNum, CultureInfo.InvariantCulture);

                        if (String.IsNullOrEmpty(uLineLevel))
                            costedBomLine.U_LineLevel = 0;
                        else
                            costedBomLine.U_LineLevel = Convert.ToInt32(uLineLevel, CultureInfo.InvariantCulture);

                        // Text fields are kept verbatim, so NULL columns end up as empty strings
                        // rather than null.
                        costedBomLine.U_LineType = uLineType;
                        costedBomLine.U_Guid = uGuid;
                        costedBomLine.U_ParentGuid = uParentGuid;
                        costedBomLine.U_ParentBomGuid = uParentBomGuid;
                        costedBomLine.U_BomCode = uBomCode;
                        costedBomLine.U_ParentBomCode = uParentBomCode;
                        costedBomLine.U_BomItemType = uBomItemType;
                        costedBomLine.U_BomLineNo = uBomLineNo;
                        costedBomLine.U_ItemCode = uItemCode;
                        costedBomLine.U_RtgCode = uRtgCode;
                        costedBomLine.U_RtgLineNo = uRtgLineNo;
                        costedBomLine.U_OprCode = uOprCode;
                        costedBomLine.U_OprLineNo = uOprLineNo;
                        costedBomLine.U_SequenceNo = uSequenceNo;
                        costedBomLine.U_RscCode = uRscCode;
                        costedBomLine.U_RevCode = uRevCode;
                        costedBomLine.U_WhsCode = uWhsCode;
                        costedBomLine.U_QuantityEx = uQuantityEx;
                        costedBomLine.U_InventoryUoM = uInventoryUoM;
                        costedBomLine.U_RscTime = uRscTime;
                        costedBomLine.U_RscTimeInSec = uRscTimeInSec;
                        costedBomLine.U_RscTimeQty = uRscTimeQty;
                        costedBomLine.U_RscTimeRate = uRscTimeRate;
                        costedBomLine.U_CostingType = uCostingType;
                        costedBomLine.U_CostingPriceListId = uCostingPriceListId;
                        costedBomLine.U_ATLMaterialEx = uATLMaterialEx;
                        costedBomLine.U_ATLResourcesEx = uATLResourcesEx;
                        costedBomLine.U_ATLFixOHEx = uATLFixOHEx;
                        costedBomLine.U_ATLVarOHEx = uATLVarOHEx;
                        costedBomLine.U_ATLTotalEx = uATLTotalEx;
                        costedBomLine.U_LLMaterialEx = uLLMaterialEx;
                        costedBomLine.U_LLResourcesEx = uLLResourcesEx;
                        costedBomLine.U_LLFixOHEx = uLLFixOHEx;
                        costedBomLine.U_LLVarOHEx = uLLVarOHEx;
                        costedBomLine.U_LLTotalEx = uLLTotalEx;
                        costedBomLine.U_CAMaterialEx = uCAMaterialEx;
                        costedBomLine.U_CAResourcesEx = uCAResourcesEx;
                        costedBomLine.U_CAFixOHEx = uCAFixOHEx;
                        costedBomLine.U_CAVarOHEx = uCAVarOHEx;
                        costedBomLine.U_CATotalEx = uCATotalEx;
                        costedBomLine.U_TCMaterialEx = uTCMaterialEx;
                        costedBomLine.U_TCResourcesEx = uTCResourcesEx;
                        costedBomLine.U_TCFixOHEx = uTCFixOHEx;
                        costedBomLine.U_TCVarOHEx = uTCVarOHEx;
                        costedBomLine.U_TCTotalEx = uTCTotalEx;

                        // Appended before its copy, so each source row appears in the collection
                        // as an adjacent pair: the existing entry, then the entry to add.
                        this.CostedBomLinesData.Add(costedBomLine);

                        var scanCode = itemCostingCode;

                        var destinationBomLineId = costedBomLine.LineId;
                        var destinationBomLineUlineNum = costedBomLine.U_LineNum;

                        // The second entry duplicates every field of the first, including LineId,
                        // U_LineNum, U_Guid and all cost totals; only Code and IsAdd differ.
                        var destinationBomLine = new CostedBomLineEntry();

                        // IsAdd true and the destination costing code are what set this entry
                        // apart. For a row with Code A and DestinationItemCostingCode B, the
                        // collection gets (A, IsAdd false) followed by (B, IsAdd true), both with
                        // the same line numbers and costs.
                        destinationBomLine.IsAdd = true;
                        destinationBomLine.Code = scanCode;
                        destinationBomLine.LineId = destinationBomLineId;
                        destinationBomLine.U_LineNum = destinationBomLineUlineNum;
                        destinationBomLine.U_LineLevel = costedBomLine.U_LineLevel;
                        destinationBomLine.U_LineType = costedBomLine.U_LineType;
                        destinationBomLine.U_Guid = costedBomLine.U_Guid;
                        destinationBomLine.U_ParentGuid = costedBomLine.U_ParentGuid;
                        destinationBomLine.U_ParentBomGuid = costedBomLine.U_ParentBomGuid;
                        destinationBomLine.U_BomCode = costedBomLine.U_BomCode;
                        destinationBomLine.U_ParentBomCode = costedBomLine.U_ParentBomCode;
                        destinationBomLine.U_BomItemType = costedBomLine.U_BomItemType;
                        destinationBomLine.U_BomLineNo = costedBomLine.U_BomLineNo;
                        destinationBomLine.U_ItemCode = costedBomLine.U_ItemCode;
                        destinationBomLine.U_RtgCode = costedBomLine.U_RtgCode;
                        destinationBomLine.U_RtgLineNo = costedBomLine.U_RtgLineNo;
                        destinationBomLine.U_OprCode = costedBomLine.U_OprCode;
                        destinationBomLine.U_OprLineNo = costedBomLine.U_OprLineNo;
                        destinationBomLine.U_SequenceNo = costedBomLine.U_SequenceNo;
                        destinationBomLine.U_RscCode = costedBomLine.U_RscCode;
                        destinationBomLine.U_RevCode = costedBomLine.U_RevCode;
                        destinationBomLine.U_WhsCode = costedBomLine.U_WhsCode;
                        destinationBomLine.U_QuantityEx = costedBomLine.U_QuantityEx;
                        destinationBomLine.U_InventoryUoM = costedBomLine.U_InventoryUoM;

                        destinationBomLine.U_RscTime = costedBomLine.U_RscTime;
                        destinationBomLine.U_RscTimeInSec = costedBomLine.U_RscTimeInSec;
                        destinationBomLine.U_RscTimeQty = costedBomLine.U_RscTimeQty;
                        destinationBomLine.U_RscTimeRate = costedBomLine.U_RscTimeRate;
                        destinationBomLine.U_CostingType = costedBomLine.U_CostingType;
                        destinationBomLine.U_CostingPriceListId = costedBomLine.U_CostingPriceListId;
                        destinationBomLine.U_ATLMaterialEx = costedBomLine.U_ATLMaterialEx;
                        destinationBomLine.U_ATLResourcesEx = costedBomLine.U_ATLResourcesEx;
                        destinationBomLine.U_ATLFixOHEx = costedBomLine.U_ATLFixOHEx;
                        destinationBomLine.U_ATLVarOHEx = costedBomLine.U_ATLVarOHEx;
                        destinationBomLine.U_ATLTotalEx = costedBomLine.U_ATLTotalEx;
                        destinationBomLine.U_LLMaterialEx = costedBomLine.U_LLMaterialEx;
                        destinationBomLine.U_LLResourcesEx = costedBomLine.U_LLResourcesEx;
                        destinationBomLine.U_LLFixOHEx = costedBomLine.U_LLFixOHEx;
                        destinationBomLine.U_LLVarOHEx = costedBomLine.U_LLVarOHEx;
                        destinationBomLine.U_LLTotalEx = costedBomLine.U_LLTotalEx;
                        destinationBomLine.U_CAMaterialEx = costedBomLine.U_CAMaterialEx;
                        destinationBomLine.U_CAResourcesEx = costedBomLine.U_CAResourcesEx;
                        destinationBomLine.U_CAFixOHEx = costedBomLine.U_CAFixOHEx;
                        destinationBomLine.U_CAVarOHEx = costedBomLine.U_CAVarOHEx;
                        destinationBomLine.U_CATotalEx = costedBomLine.U_CATotalEx;
                        destinationBomLine.U_TCMaterialEx = costedBomLine.U_TCMaterialEx;
                        destinationBomLine.U_TCResourcesEx = costedBomLine.U_TCResourcesEx;
                        destinationBomLine.U_TCFixOHEx = costedBomLine.U_TCFixOHEx;
                        destinationBomLine.U_TCVarOHEx = costedBomLine.U_TCVarOHEx;
                        destinationBomLine.U_TCTotalEx = costedBomLine.U_TCTotalEx;

                        // Added directly after its source entry, which keeps each pair adjacent in
                        // the collection.
                        this.CostedBomLinesData.Add(destinationBomLine);

                        ctr++;

                        // Progress advances at rows 2,500, 5,000, 7,500 and so on. A result of
                        // 7,600 rows gives three steps, and fewer than 2,500 rows gives none.
                        if (ctr % 2500 == 0)
                        {
                            this.IncreaseProgressBar(progressBar);
                        }
                    }
                }
            }

            // As with loading, HANA needs its temporary-table declaration before the final
            // statement can run.
            if (this.DatabaseConnectionType == CylaLia.Core.Connection.DatabaseType.Hana)
            {
                using (var command = DataLayerConnection.CreateCommand())
                {
                    command.CommandText = CylaLia.ProcessForce.API.DynamicCosting.RollOver.Data.HanaQueries.SetCostedBomLinesDataToDeleteBasedOnTemporaryTableDeclare;
                    command.ExecuteNonQuery();
                }
            }

            using (var command = DataLayerConnection.CreateCommand())
            {
                // Unlike the HANA select above, both variants are formatted with
                // WarehouseCodesSqlStatement, so the same warehouse restriction scopes this
                // statement on either database.
                command.CommandText = String.Format(DatabaseConnectionType == CylaLia.Core.Connection.DatabaseType.SQL
                    ? CylaLia.ProcessForce.API.DynamicCosting.RollOver.Data.MsSqlQueries.SetCostedBomLinesDataToDeleteBasedOnTemporaryTable
                    : CylaLia.ProcessForce.API.DynamicCosting.RollOver.Data.HanaQueries.SetCostedBomLinesDataToDeleteBasedOnTemporaryTable, this.WarehouseCodesSqlStatement);
                command.ExecuteNonQuery();
            }

        }

        /// <summary>
        /// Chooses the conversion by the static ConnectionHolder.DbType, not by the instance's
        /// DatabaseConnectionType used for the queries above. Anything other than HANA goes to
        /// ConvertToDoubleSqlServer.
        /// </summary>
        private double ConvertToDouble(dynamic value)
        {
            if (CylaLia.Core.Connection.ConnectionHolder.DbType == CylaLia.Core.Connection.DatabaseType.Hana)
                return this.ConvertToDoubleHana(value);
            else
                return this.ConvertToDoubleSqlServer(value);
        }

        /// <summary>
        /// Converts a value read from a HANA reader to double, returning 0 when the conversion
        /// throws.
        /// </summary>
        private double ConvertToDoubleHana(dynamic value)
        {
            if (value.GetType() == typeof(Sap.Data.Hana.HanaDecimal))
            {
                Sap.Data.Hana.HanaDecimal hanaValue = (Sap.Data.Hana.HanaDecimal)value;
                decimal decimalValue = hanaValue.ToDecimal();
                double result = 0;
                // A conversion exception yields 0 instead of propagating, so one unconvertible
                // value does not stop the load loop.
                try
                {
                    result = Convert.ToDouble(decimalValue, CultureInfo.InvariantCulture);
                    return result;
                }
                catch
                {
                    return 0;
                }
            }

            if (value == null)
                return 0;

            double result2 = 0;
            try
            {
                result2 = Convert.ToDouble(value, CultureInfo.InvariantCulture);
            }
            catch
            { 
                return 0;
            }
            return result2;
        }
    }
}
