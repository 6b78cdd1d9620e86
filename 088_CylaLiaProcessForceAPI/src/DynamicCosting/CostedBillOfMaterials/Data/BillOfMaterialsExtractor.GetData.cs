/*
 * Reads one bill-of-materials structure from a query recordset and loads it into this extractor's
 * Data object, row by row. Each row's Type column picks the target: a header row fills Data's own
 * fields, while item, coproduct and scrap rows add to Data.RawMaterials, Data.Coproducts and
 * Data.Scrap, and routing rows add to Data.Routings. A line flagged as a semi-good is not added as
 * a plain entry; instead a new BillOfMaterialsExtractor is built for that item's own structure,
 * its Data is scaled with the line quantity and linked to this Data.Guid, and the result is nested
 * in the matching list. The cost category code passes unchanged to every nested extraction.
 */
using System;

using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Queries.CostedBillOfMaterials;

namespace CylaLia.ProcessForce.API.DynamicCosting.CostedBillOfMaterials.Data
{
    internal partial class BillOfMaterialsExtractor
    {
        /// <summary>
        /// Fills this.Data for the structure identified by this.Code under the given cost category;
        /// Data must already exist and hold a Guid, since every child line is created with it.
        /// </summary>
        private void GetData(string costCategoryCode)
        {
            // The recordset is disposed by the using block, including when a nested extraction
            // throws partway through.
            using (CTRecordset Records = new CostedBillOfMaterialsQueries().GetBillOfMaterialsStructure(Token, this.Code, costCategoryCode))
            {
                #region Process

                int count = Records.RecordCount;

                // With no rows, Data is left exactly as it was.
                if (count == 0)
                {
                    return;
                }

                // The loop walks RecordCount rows and advances the cursor with MoveNext at the end
                // of each pass, so the fields read below always belong to the current row.
                for (int i = 0; i < count; i++)
                {
                    // Every column is read for every row whatever its Type, so each column must
                    // exist in the query result even where a row type does not use it.
                    string RecordType = Records.Fields.Item("Type").Value;
                    int Sequence = Records.Fields.Item("Sequence").Value;        
                    // BomLineNo is kept as text, converted from whatever type the column returns.
                    string BomLineNo = Records.Fields.Item("BomLineNo").Value.ToString();
                    string ItemCode = Records.Fields.Item("ItemCode").Value;
                    string ItemName = Records.Fields.Item("ItemName").Value;
                    string RevisionCode = Records.Fields.Item("RevisionCode").Value;
                    string WarehouseCode = Records.Fields.Item("WarehouseCode").Value;
                    double Quantity = Records.Fields.Item("Quantity").Value;
                    double BatchSize = Records.Fields.Item("BatchSize").Value;
                    // Three states: an empty value gives null, "Y" gives true, and any other text
                    // gives false. For example "N" makes a plain line, "Y" makes a nested
                    // structure, and "" drops the line.
                    bool? IsSemiGood = String.IsNullOrEmpty((string)Records.Fields.Item("IsSemiGood").Value) ? (bool?)null : Records.Fields.Item("IsSemiGood").Value == "Y" ? true : false;
                    // Empty gives Unknown and "T" gives Technological. Any other value gives
                    // Usefull.
                    ScrapType scrapType = String.IsNullOrEmpty((string)Records.Fields.Item("ScrapType").Value) ? ScrapType.Unknown : Records.Fields.Item("ScrapType").Value == "T" ? ScrapType.Technological : ScrapType.Usefull;
                    string RoutingCode = Records.Fields.Item("RoutingCode").Value;
                    // Only "Y" counts as true; an empty or any other value gives false.
                    bool IsRollUpDefault = Records.Fields.Item("IsRollUpDefault").Value == "Y" ? true : false;
                    double Yield = Records.Fields.Item("Yield").Value;
                    string InvUoM = Records.Fields.Item("InvUoM").Value;

                    // Type codes other than H, I, C, S and R fall through without a match, so such
                    // rows are ignored, but the cursor still moves on.
                    switch (RecordType)
                    {
                        case "H":
                            {
                                this.Data.ItemCode = ItemCode;
                                this.Data.ItemName = ItemName;
                                this.Data.RevisionCode = RevisionCode;
                                this.Data.WarehouseCode = WarehouseCode;
                                this.Data.Quantity = Quantity;
                                this.Data.BatchSize = BatchSize;
                                // OriginalBatchSize stores the batch size as loaded, so it keeps
                                // that value even if BatchSize is later changed.
                                this.Data.OriginalBatchSize = BatchSize;
                                this.Data.Yield = Yield;
                                break;
                            }
                        // Item rows whose IsSemiGood is null are skipped entirely, as are
                        // coproduct and scrap rows below.
                        case "I":
                            {
                                if (IsSemiGood.HasValue == true)
                                {
                                    #region Materials

                                    if (IsSemiGood.Value == false)
                                    {
                                        RawMaterial RawMaterial = new RawMaterial();
                                        RawMaterial = new RawMaterial(Data.Guid, Sequence, ItemCode, RevisionCode, WarehouseCode, Quantity);
                                        RawMaterial.ItemName = ItemName;
                                        // Sort keys group line kinds: 1 for raw materials, 2 for
                                        // coproducts and 3 for scrap.
                                        RawMaterial.SortKey = 1;
                                        RawMaterial.BillOfMaterialsLineNo = BomLineNo;
                                        RawMaterial.InventoryUoM = InvUoM;
                                        this.Data.RawMaterials.Add(RawMaterial);
                                    }

                                    #endregion
                                    #region Semi Goods

                                    if (IsSemiGood.Value == true)
                                    {
                                        // The child extractor is looked up by item code and
                                        // revision, and the call passes true as the second
                                        // argument, unlike a top-level extraction might.
                                        BillOfMaterialsExtractor Extractor = new BillOfMaterialsExtractor(this.Token, BillOfMaterialsExtractor.GetCode(this.Token, ItemCode, RevisionCode));
                                        Extractor.Extract(costCategoryCode, true);
                                        // The child structure is scaled with this line's quantity
                                        // before it is attached, so a line quantity of 4 is passed
                                        // as 4 to Recalculate.
                                        Extractor.Data.Recalculate(Quantity);
                                        // ParentGuid links the nested structure to this one, and
                                        // the warehouse, line number and unit of measure from this
                                        // line override the child's own values.
                                        Extractor.Data.ParentGuid = this.Data.Guid;
                                        Extractor.Data.WarehouseCode = WarehouseCode;
                                        Extractor.Data.BillOfMaterialsLineNo = BomLineNo;
                                        Extractor.Data.InventoryUoM = InvUoM;
                                        this.Data.RawMaterials.Add(Extractor.Data);
                                    }

                                    #endregion
                                }

                                break;
                            }
                        // Coproduct rows follow the same three-way rule as item rows: null is
                        // skipped, false gives a Coproduct and true gives a nested structure.
                        case "C":
                            {
                                if (IsSemiGood.HasValue == true)
                                {
                                    #region Values

                                    if (IsSemiGood.Value == false)
                                    {
                                        Coproduct Coproduct = new Coproduct(Data.Guid, Sequence, ItemCode, RevisionCode, WarehouseCode, Quantity);
                                        Coproduct.ItemName = ItemName;
                                        // A Coproduct gets sort key 2, which places it after raw
                                        // materials.
                                        Coproduct.SortKey = 2;
                                        Coproduct.BillOfMaterialsLineNo = BomLineNo;
                                        Coproduct.InventoryUoM = InvUoM;
                                        this.Data.Coproducts.Add(Coproduct);
                                    }

                                    #endregion
                                    #region Semi Goods

                                    if (IsSemiGood.Value == true)
                                    {
                                        BillOfMaterialsExtractor Extractor = new BillOfMaterialsExtractor(this.Token, BillOfMaterialsExtractor.GetCode(this.Token, ItemCode, RevisionCode));
                                        Extractor.Extract(costCategoryCode, true);
                                        Extractor.Data.Recalculate(Quantity);
                                        Extractor.Data.ParentGuid = this.Data.Guid;
                                        Extractor.Data.WarehouseCode = WarehouseCode;
                                        // Nested coproduct and scrap structures take this line's
                                        // Sequence, which the nested item structure above does not
                                        // set.
                                        Extractor.Data.Sequence = Sequence;
                                        Extractor.Data.BillOfMaterialsLineNo = BomLineNo;
                                        Extractor.Data.InventoryUoM = InvUoM;
                                        this.Data.Coproducts.Add(Extractor.Data);
                                    }

                                    #endregion
                                }

                                break;
                            }
                        // Scrap rows carry the scrapType decoded above into the plain Scrap entry;
                        // the nested branch does not use it.
                        case "S":
                            {
                                if (IsSemiGood.HasValue == true)
                                {
                                    #region Values

                                    if (IsSemiGood.Value == false)
                                    {
                                        // Scrap gets sort key 3 and keeps its scrap type, which is
                                        // Unknown when the column was empty.
                                        Scrap Scrap = new Scrap(Data.Guid, Sequence, ItemCode, RevisionCode, WarehouseCode, Quantity, scrapType);
                                        Scrap.ItemName = ItemName;
                                        Scrap.SortKey = 3;
                                        Scrap.BillOfMaterialsLineNo = BomLineNo;
                                        Scrap.InventoryUoM = InvUoM;
                                        this.Data.Scrap.Add(Scrap);
                                    }

                                    #endregion
                                    #region Semi Goods

                                    if (IsSemiGood.Value == true)
                                    {
                                        BillOfMaterialsExtractor Extractor = new BillOfMaterialsExtractor(this.Token, BillOfMaterialsExtractor.GetCode(this.Token, ItemCode, RevisionCode));
                                        Extractor.Extract(costCategoryCode, true);
                                        Extractor.Data.Recalculate(Quantity);
                                        Extractor.Data.ParentGuid = this.Data.Guid;
                                        Extractor.Data.WarehouseCode = WarehouseCode;
                                        Extractor.Data.Sequence = Sequence;
                                        Extractor.Data.BillOfMaterialsLineNo = BomLineNo;
                                        Extractor.Data.InventoryUoM = InvUoM;
                                        this.Data.Scrap.Add(Extractor.Data);
                                    }

                                    #endregion
                                }

                                break;
                            }
                        // Routing rows do not check IsSemiGood, so a routing is added even when
                        // that column is empty.
                        case "R":
                            {
                                // The routing takes only the routing code and roll-up flag from
                                // the row, plus this Data.Guid as its owner.
                                Routing Routing = new Routing(this.Data.Guid, RoutingCode, IsRollUpDefault);
                                Routing.BillOfMaterialsLineNo = BomLineNo;
                                Routing.InventoryUoM = InvUoM;
                                this.Data.Routings.Add(Routing);
                                break;
                            }
                    }

                    // Advancing here after the switch means every row moves the cursor once,
                    // including header and unmatched rows.
                    Records.MoveNext();
                }

                #endregion
            }
        }
    }
}
