/*
 * Copies a bill-of-materials model into its business-object counterpart, one child collection at a
 * time, appending one child row per model entry. SetChildItems fills the flat collections: items,
 * co-products, scraps, phantoms and attachments. SetRoutingOperations fills a nested tree. Each
 * routing operation row is followed by its resources and their properties, its own properties, its
 * inputs/outputs and their properties, and the relations whose base line matches it. Child rows
 * take their key fields from the parent row that is current on the business object at that moment,
 * so the order of these steps matters.
 */
using System.Collections.Generic;
using System.Linq;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.BillOfMaterials;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.BillOfMaterials;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.BillOfMaterials
{
    public partial class BillOfMaterialSerializer: ProcessForceUdoBeanSerializer<BillOfMaterial, IBillOfMaterial>
    {
        /// <summary>
        /// Appends the model's flat child lists to the matching collections on udo, in this order:
        /// Items, CoProducts, Scraps, Phantoms, Attachments. Nothing is cleared here, so rows
        /// already on udo stay in place and new rows follow after them. An empty model list adds no
        /// rows to its collection.
        /// </summary>
        protected override void SetChildItems(BillOfMaterial billOfMaterial, IBillOfMaterial udo)
        {
            #region SetChildsItems

            // Every block in this method uses the same append step. It positions on the last row,
            // and adds a new row only when that last row already holds data. An empty trailing
            // row, such as the blank line a new child collection can start with, is reused instead
            // of leaving a blank row behind.
            billOfMaterial.Items.ForEach(items => 
            {
                // Worked example: with Count 3 and row 2 filled, the line moves to 2, IsRowFilled
                // is true, Add makes Count 4, and the line moves to 3. With Count 1 and row 0
                // empty, row 0 is written directly.
                udo.Items.SetCurrentLine(udo.Items.Count-1);
                // The typed child collection is reached through IAdvancedUDOChildBean to get the
                // fill check. All the following writes go to whatever line is current after this
                // step.
                if ((udo.Items as IAdvancedUDOChildBean).IsRowFilled())
                {
                    udo.Items.Add();
                    udo.Items.SetCurrentLine(udo.Items.Count-1);
                }
                // These three fields go through the string indexer and are written even when the
                // model value is null. That differs from the typed fields below, which are skipped
                // on null.
                udo.Items["U_Result"] = items.U_Result;
                udo.Items["U_BatchResult"] = items.U_BatchResult;
                udo.Items["U_LineNum"] = items.U_LineNum;
                // The null-checked pattern writes a field only when the model carries a value. A
                // null keeps what the row already has, either its initial value on a new row or
                // the existing value on a reused empty row. The casts unwrap nullable model values
                // only after the check, so they cannot throw on null.
                if (items.U_Sequence != null)
                {
                    udo.Items.U_Sequence = (int)items.U_Sequence;
                }
                if (items.U_ItemCode != null)
                {
                    udo.Items.U_ItemCode = items.U_ItemCode;
                }
                if (items.U_Revision != null)
                {
                    udo.Items.U_Revision = items.U_Revision;
                }
                if (items.U_Description != null)
                {
                    udo.Items.U_Description = items.U_Description;
                }
                if (items.U_Factor != null)
                {
                    udo.Items.U_Factor = (double)items.U_Factor;
                }
                if (items.U_FactorDescription != null)
                {
                    udo.Items.U_FactorDescription = items.U_FactorDescription;
                }
                if (items.U_Quantity != null)
                {
                    udo.Items.U_Quantity = (double)items.U_Quantity;
                }
                if (items.U_Formula != null)
                {
                    udo.Items.U_Formula = items.U_Formula;
                }
                if (items.U_InventoryUoM != null)
                {
                    udo.Items.U_InventoryUoM = items.U_InventoryUoM;
                }
                if (items.U_ScrapPercentage != null)
                {
                    udo.Items.U_ScrapPercentage = (double)items.U_ScrapPercentage;
                }
                if (items.U_IssueType != null)
                {
                    udo.Items.U_IssueType = items.U_IssueType;
                }
                if (items.U_Remarks != null)
                {
                    udo.Items.U_Remarks = items.U_Remarks;
                }
                if (items.U_WhsCode != null)
                {
                    udo.Items.U_WhsCode = items.U_WhsCode;
                }
                if (items.U_Price != null)
                {
                    udo.Items.U_Price = (double)items.U_Price;
                }
                if (items.U_PriceList != null)
                {
                    udo.Items.U_PriceList = (int)items.U_PriceList;
                }
                if (items.U_Currency != null)
                {
                    udo.Items.U_Currency = items.U_Currency;
                }
                if (items.U_OccrCode != null)
                {
                    udo.Items.U_OccrCode = items.U_OccrCode;
                }
                if (items.U_OcrCode != null)
                {
                    udo.Items.U_OcrCode = items.U_OcrCode;
                }
                if (items.U_OcrCode2 != null)
                {
                    udo.Items.U_OcrCode2 = items.U_OcrCode2;
                }
                if (items.U_OcrCode3 != null)
                {
                    udo.Items.U_OcrCode3 = items.U_OcrCode3;
                }
                if (items.U_OcrCode4 != null)
                {
                    udo.Items.U_OcrCode4 = items.U_OcrCode4;
                }
                if (items.U_OcrCode5 != null)
                {
                    udo.Items.U_OcrCode5 = items.U_OcrCode5;
                }
                if (items.U_Project != null)
                {
                    udo.Items.U_Project = items.U_Project;
                }
                if (items.U_SubRecepitItem != null)
                {
                    udo.Items.U_SubRecepitItem = (int)items.U_SubRecepitItem;
                }
                if (items.U_Yield != null)
                {
                    udo.Items.U_Yield = (double)items.U_Yield;
                }
                if (items.U_BinCode != null)
                {
                    udo.Items.U_BinCode = items.U_BinCode;
                }
                // Passes the row and its model to UDFsToUdo after the typed fields, so the
                // user-defined fields are added to the same current line.
                UDFsToUdo(udo.Items, items, true);
            });

            // Co-products use the same append step as items. They also write the DS_ItemName key
            // through the indexer. They add cost percentage and cost type, and have no scrap
            // percentage, price, price list, currency, bin or sub-receipt fields.
            billOfMaterial.CoProducts.ForEach(coProducts => {
                udo.CoProducts.SetCurrentLine(udo.CoProducts.Count-1);
                if ((udo.CoProducts as IAdvancedUDOChildBean).IsRowFilled())
                {
                    udo.CoProducts.Add();
                    udo.CoProducts.SetCurrentLine(udo.CoProducts.Count-1);
                }
                // As with items, the indexer fields are copied unconditionally, including null
                // values.
                udo.CoProducts["U_Result"] = coProducts.U_Result;
                udo.CoProducts["U_BatchResult"] = coProducts.U_BatchResult;
                udo.CoProducts["DS_ItemName"] = coProducts.DS_ItemName;
                udo.CoProducts["U_LineNum"] = coProducts.U_LineNum;
                if (coProducts.U_Sequence != null)
                {
                    udo.CoProducts.U_Sequence = (int)coProducts.U_Sequence;
                }
                if (coProducts.U_ItemCode != null)
                {
                    udo.CoProducts.U_ItemCode = coProducts.U_ItemCode;
                }
                if (coProducts.U_Revision != null)
                {
                    udo.CoProducts.U_Revision = coProducts.U_Revision;
                }
                if (coProducts.U_Description != null)
                {
                    udo.CoProducts.U_Description = coProducts.U_Description;
                }
                if (coProducts.U_Factor != null)
                {
                    udo.CoProducts.U_Factor = (double)coProducts.U_Factor;
                }
                if (coProducts.U_FactorDescription != null)
                {
                    udo.CoProducts.U_FactorDescription = coProducts.U_FactorDescription;
                }
                if (coProducts.U_Quantity != null)
                {
                    udo.CoProducts.U_Quantity = (double)coProducts.U_Quantity;
                }
                if (coProducts.U_Formula != null)
                {
                    udo.CoProducts.U_Formula = coProducts.U_Formula;
                }
                if (coProducts.U_InventoryUoM != null)
                {
                    udo.CoProducts.U_InventoryUoM = coProducts.U_InventoryUoM;
                }
                if (coProducts.U_IssueType != null)
                {
                    udo.CoProducts.U_IssueType = coProducts.U_IssueType;
                }
                if (coProducts.U_Remarks != null)
                {
                    udo.CoProducts.U_Remarks = coProducts.U_Remarks;
                }
                if (coProducts.U_WhsCode != null)
                {
                    udo.CoProducts.U_WhsCode = coProducts.U_WhsCode;
                }
                if (coProducts.U_OcrCode != null)
                {
                    udo.CoProducts.U_OcrCode = coProducts.U_OcrCode;
                }
                if (coProducts.U_OcrCode2 != null)
                {
                    udo.CoProducts.U_OcrCode2 = coProducts.U_OcrCode2;
                }
                if (coProducts.U_OcrCode3 != null)
                {
                    udo.CoProducts.U_OcrCode3 = coProducts.U_OcrCode3;
                }
                if (coProducts.U_OcrCode4 != null)
                {
                    udo.CoProducts.U_OcrCode4 = coProducts.U_OcrCode4;
                }
                if (coProducts.U_OcrCode5 != null)
                {
                    udo.CoProducts.U_OcrCode5 = coProducts.U_OcrCode5;
                }
                if (coProducts.U_Project != null)
                {
                    udo.CoProducts.U_Project = coProducts.U_Project;
                }
                if (coProducts.U_CostPrcnt != null)
                {
                    udo.CoProducts.U_CostPrcnt = (double)coProducts.U_CostPrcnt;
                }
                if (coProducts.U_CostType != null)
                {
                    udo.CoProducts.U_CostType = (int)coProducts.U_CostType;
                }
                if (coProducts.U_Yield != null)
                {
                    udo.CoProducts.U_Yield = (double)coProducts.U_Yield;
                }
                UDFsToUdo(udo.CoProducts, coProducts, true);
            });

            // Scrap rows also copy Code, Object and LogInst through the indexer, unconditionally.
            // They also copy a type field and cost fields alongside the shared quantity, warehouse
            // and distribution fields.
            billOfMaterial.Scraps.ForEach(scraps => {
                udo.Scraps.SetCurrentLine(udo.Scraps.Count-1);
                if ((udo.Scraps as IAdvancedUDOChildBean).IsRowFilled())
                {
                    udo.Scraps.Add();
                    udo.Scraps.SetCurrentLine(udo.Scraps.Count-1);
                }
                udo.Scraps["Code"] = scraps.Code;
                udo.Scraps["Object"] = scraps.Object;
                udo.Scraps["LogInst"] = scraps.LogInst;
                udo.Scraps["U_Result"] = scraps.U_Result;
                udo.Scraps["U_BatchResult"] = scraps.U_BatchResult;
                udo.Scraps["U_LineNum"] = scraps.U_LineNum;
                if (scraps.U_Sequence != null)
                {
                    udo.Scraps.U_Sequence = (int)scraps.U_Sequence;
                }
                if (scraps.U_ItemCode != null)
                {
                    udo.Scraps.U_ItemCode = scraps.U_ItemCode;
                }
                if (scraps.U_Revision != null)
                {
                    udo.Scraps.U_Revision = scraps.U_Revision;
                }
                if (scraps.U_Description != null)
                {
                    udo.Scraps.U_Description = scraps.U_Description;
                }
                if (scraps.U_Factor != null)
                {
                    udo.Scraps.U_Factor = (double)scraps.U_Factor;
                }
                if (scraps.U_FactorDescription != null)
                {
                    udo.Scraps.U_FactorDescription = scraps.U_FactorDescription;
                }
                if (scraps.U_Quantity != null)
                {
                    udo.Scraps.U_Quantity = (double)scraps.U_Quantity;
                }
                if (scraps.U_Formula != null)
                {
                    udo.Scraps.U_Formula = scraps.U_Formula;
                }
                if (scraps.U_InventoryUoM != null)
                {
                    udo.Scraps.U_InventoryUoM = scraps.U_InventoryUoM;
                }
                if (scraps.U_Type != null)
                {
                    udo.Scraps.U_Type = (int)scraps.U_Type;
                }
                if (scraps.U_IssueType != null)
                {
                    udo.Scraps.U_IssueType = scraps.U_IssueType;
                }
                if (scraps.U_Remarks != null)
                {
                    udo.Scraps.U_Remarks = scraps.U_Remarks;
                }
                if (scraps.U_WhsCode != null)
                {
                    udo.Scraps.U_WhsCode = scraps.U_WhsCode;
                }
                if (scraps.U_OcrCode != null)
                {
                    udo.Scraps.U_OcrCode = scraps.U_OcrCode;
                }
                if (scraps.U_OcrCode2 != null)
                {
                    udo.Scraps.U_OcrCode2 = scraps.U_OcrCode2;
                }
                if (scraps.U_OcrCode3 != null)
                {
                    udo.Scraps.U_OcrCode3 = scraps.U_OcrCode3;
                }
                if (scraps.U_OcrCode4 != null)
                {
                    udo.Scraps.U_OcrCode4 = scraps.U_OcrCode4;
                }
                if (scraps.U_OcrCode5 != null)
                {
                    udo.Scraps.U_OcrCode5 = scraps.U_OcrCode5;
                }
                if (scraps.U_Project != null)
                {
                    udo.Scraps.U_Project = scraps.U_Project;
                }
                if (scraps.U_Yield != null)
                {
                    udo.Scraps.U_Yield = (double)scraps.U_Yield;
                }
                if (scraps.U_CostPrcnt != null)
                {
                    udo.Scraps.U_CostPrcnt = (double)scraps.U_CostPrcnt;
                }
                if (scraps.U_CostType != null)
                {
                    udo.Scraps.U_CostType = (int)scraps.U_CostType;
                }
                UDFsToUdo(udo.Scraps, scraps, true);
            });

            // Phantom rows carry only the identifying, quantity and formula fields. There are no
            // warehouse or distribution codes here.
            billOfMaterial.Phantoms.ForEach(phantoms => {
                udo.Phantoms.SetCurrentLine(udo.Phantoms.Count-1);
                if ((udo.Phantoms as IAdvancedUDOChildBean).IsRowFilled())
                {
                    udo.Phantoms.Add();
                    udo.Phantoms.SetCurrentLine(udo.Phantoms.Count-1);
                }
                udo.Phantoms["U_Result"] = phantoms.U_Result;
                udo.Phantoms["U_BatchResult"] = phantoms.U_BatchResult;
                udo.Phantoms["U_LineNum"] = phantoms.U_LineNum;
                if (phantoms.U_ItemCode != null)
                {
                    udo.Phantoms.U_ItemCode = phantoms.U_ItemCode;
                }
                if (phantoms.U_Sequence != null)
                {
                    udo.Phantoms.U_Sequence = (int)phantoms.U_Sequence;
                }
                if (phantoms.U_Description != null)
                {
                    udo.Phantoms.U_Description = phantoms.U_Description;
                }
                if (phantoms.U_Remarks != null)
                {
                    udo.Phantoms.U_Remarks = phantoms.U_Remarks;
                }
                if (phantoms.U_Formula != null)
                {
                    udo.Phantoms.U_Formula = phantoms.U_Formula;
                }
                if (phantoms.U_Factor != null)
                {
                    udo.Phantoms.U_Factor = (double)phantoms.U_Factor;
                }
                if (phantoms.U_Quantity != null)
                {
                    udo.Phantoms.U_Quantity = (double)phantoms.U_Quantity;
                }
                if (phantoms.U_FactorDescription != null)
                {
                    udo.Phantoms.U_FactorDescription = phantoms.U_FactorDescription;
                }
                if (phantoms.U_InventoryUoM != null)
                {
                    udo.Phantoms.U_InventoryUoM = phantoms.U_InventoryUoM;
                }
                UDFsToUdo(udo.Phantoms, phantoms, true);
            });

            // Attachment rows copy LogInst and U_LineNum through the indexer. The path, file name
            // and date are written only when present.
            billOfMaterial.Attachments.ForEach(attachments => {
                udo.Attachments.SetCurrentLine(udo.Attachments.Count-1);
                if ((udo.Attachments as IAdvancedUDOChildBean).IsRowFilled())
                {
                    udo.Attachments.Add();
                    udo.Attachments.SetCurrentLine(udo.Attachments.Count-1);
                }
                udo.Attachments["LogInst"] = attachments.LogInst;
                udo.Attachments["U_LineNum"] = attachments.U_LineNum;
                if (attachments.U_FullPath != null)
                {
                    udo.Attachments.U_FullPath = attachments.U_FullPath;
                }
                if (attachments.U_AttPath != null)
                {
                    udo.Attachments.U_AttPath = attachments.U_AttPath;
                }
                if (attachments.U_AttFileName != null)
                {
                    udo.Attachments.U_AttFileName = attachments.U_AttFileName;
                }
                if (attachments.U_AttDate != null)
                {
                    // The nullable date is unwrapped only after the null check, so a missing date
                    // leaves the row's date unchanged.
                    udo.Attachments.U_AttDate = (System.DateTime)attachments.U_AttDate;
                }
                UDFsToUdo(udo.Attachments, attachments, true);
            });
            #endregion
        }

        /// <summary>
        /// Builds the routing tree on udo for each routing operation in the model. Each operation
        /// adds its operation row, then its resources with their property rows, then its operation
        /// properties, then its inputs/outputs with their property rows, and then its relations.
        /// Every child row copies key fields from the parent row that is current on udo at that
        /// moment. For that reason, a parent row must be written and left current before its
        /// children are appended.
        /// </summary>
        protected override void SetRoutingOperations(BillOfMaterial billOfMaterial, IBillOfMaterial udo)
        {
            #region SetRoutingOperations

            // Everything up to the matching closing brace runs once per model operation. Within
            // one pass, udo.RoutingOperations stays on that operation's row. The nested loops move
            // only the current lines of their own child collections.
            billOfMaterial.RoutingOperations.ForEach(routingsOperation =>
            {
                // WithDefauls is read with .Value, so it must hold a value on udo. When it is
                // false, any rows that ChildMap maps to RoutingOperations are removed before the
                // new row is appended.
                if (!udo.WithDefauls.Value)
                {
                    foreach (
                        var add in
                        udo.ChildMap.Where(c => c.Value == "RoutingOperations")
                            .Select(s => s.Key)
                            .OrderByDescending(i => i))
                    {
                        // Keys are visited from highest to lowest, and each one is passed to
                        // RemRow with the table name of the routing operations collection.
                        udo.RemRow(add, "@RoutingOperations");
                    }
                }
                // Uses the same append step as the flat collections. The last row is reused when
                // empty; otherwise a new row is added and made current.
                udo.RoutingOperations.SetCurrentLine(udo.RoutingOperations.Count-1);
                if ((udo.RoutingOperations as IAdvancedUDOChildBean).IsRowFilled())
                {
                    udo.RoutingOperations.Add();
                    udo.RoutingOperations.SetCurrentLine(udo.RoutingOperations.Count-1);
                }
                // Only the operation code and calculation fields are copied from the model. The
                // routing code and routing-operation code read later from this row are not set
                // here, so they keep the values the row already holds.
                if (routingsOperation.U_OprCode != null)
                {
                    udo.RoutingOperations.U_OprCode = routingsOperation.U_OprCode;
                }
                if (routingsOperation.U_PhantomCalc != null)
                {
                    udo.RoutingOperations.U_PhantomCalc = (int)routingsOperation.U_PhantomCalc;
                }
                if (routingsOperation.U_Direction != null)
                {
                    udo.RoutingOperations.U_Direction = (int)routingsOperation.U_Direction;
                }
                if (routingsOperation.U_BaseLine != null)
                {
                    udo.RoutingOperations.U_BaseLine = (int)routingsOperation.U_BaseLine;
                }
                if (routingsOperation.U_InTimeCalc != null)
                {
                    udo.RoutingOperations.U_InTimeCalc = (int)routingsOperation.U_InTimeCalc;
                }
                if (routingsOperation.U_Quantity != null)
                {
                    udo.RoutingOperations.U_Quantity = (int)routingsOperation.U_Quantity;
                }
                if (routingsOperation.U_Ratio != null)
                {
                    udo.RoutingOperations.U_Ratio = (int)routingsOperation.U_Ratio;
                }
                // User-defined fields are written to the operation row before any child rows are
                // appended, while this row is still current.
                UDFsToUdo(udo.RoutingOperations, routingsOperation, true);

                // Each resource of the current operation becomes a row in
                // RoutingsOperationResources, and each resource's properties are appended directly
                // after it.
                routingsOperation.RoutingsOperationResources.ForEach(routingsOperationResources =>
                {
                    // This is the same optional clearing as for operations, here for rows mapped
                    // to RoutingsOperationResources. It is controlled by udo.WithDefauls, not by
                    // the resource model.
                    if (!udo.WithDefauls.Value)
                    {
                        foreach (
                            var add in
                            udo.ChildMap.Where(c => c.Value == "RoutingsOperationResources")
                                .Select(s => s.Key)
                                .OrderByDescending(i => i))
                        {
                            udo.RemRow(add, "@RoutingsOperationResources");
                        }
                    }
                    udo.RoutingsOperationResources.SetCurrentLine(udo.RoutingsOperationResources.Count-1);
                    if ((udo.RoutingsOperationResources as IAdvancedUDOChildBean).IsRowFilled())
                    {
                        udo.RoutingsOperationResources.Add();
                        udo.RoutingsOperationResources.SetCurrentLine(udo.RoutingsOperationResources.Count-1);
                    }
                    // The three key fields are copied from the parent operation model, not from
                    // the udo operation row. This differs from the property and input/output rows
                    // below, which read their keys from the current udo rows.
                    udo.RoutingsOperationResources.U_RtgCode = routingsOperation.U_RtgCode;
                    udo.RoutingsOperationResources.U_RtgOprCode = routingsOperation.U_RtgOprCode;
                    udo.RoutingsOperationResources.U_OprCode = routingsOperation.U_OprCode;
                    if (routingsOperationResources.U_ResCode != null)
                    {
                        udo.RoutingsOperationResources.U_ResCode = routingsOperationResources.U_ResCode;
                    }
                    if (routingsOperationResources.U_Percentage != null)
                    {
                        udo.RoutingsOperationResources.U_Percentage = (int)routingsOperationResources.U_Percentage;
                    }
                    if (routingsOperationResources.U_ResExpenseAccount != null)
                    {
                        udo.RoutingsOperationResources.U_ResExpenseAccount = routingsOperationResources.U_ResExpenseAccount;
                    }
                    UDFsToUdo(udo.RoutingsOperationResources, routingsOperationResources, true);
                    // A null property list is replaced with an empty one on the input model, so
                    // the ForEach below runs zero times instead of failing. This changes the
                    // caller's model object.
                    if (routingsOperationResources.RoutingsOperationResourceProperties == null)
                    {
                        routingsOperationResources.RoutingsOperationResourceProperties = new List<BillOfMaterialRoutingOperationResourceProperties>();
                    }

                    // Takes the full row set of the resource-properties collection from its master
                    // bean. The filter below selects rows belonging to the current resource.
                    List<IUDOChildBean> resourcePropertiesChilds = (udo.RoutingsOperationResourceProperties as IAdvancedUDOChildBean).IMasterBean.Childs;
                    // Resource properties are cleared according to the resource model's own
                    // WithDefauls, which must hold a value. A row matches when its routing code,
                    // routing-operation code and resource code all equal those on the current
                    // resource row.
                    if (!routingsOperationResources.WithDefauls.Value)
                    {
                        foreach (
                            var add in
                                resourcePropertiesChilds.Where(childBean=>(childBean as IBillOfMaterialRoutingOperationResourceProperties).U_RtgCode == udo.RoutingsOperationResources.U_RtgCode && (childBean as IBillOfMaterialRoutingOperationResourceProperties).U_RtgOprCode == udo.RoutingsOperationResources.U_RtgOprCode && (childBean as IBillOfMaterialRoutingOperationResourceProperties).U_ResCode == udo.RoutingsOperationResources.U_ResCode)
                                    .Select(i => i.GetCurrentLine())
                                    .OrderByDescending(i => i))
                        {
                            // Positions come from each matching row's GetCurrentLine and are
                            // deleted highest first. Each deletion then leaves the lower positions
                            // still waiting to be deleted where they were. Example: matches at 1
                            // and 4 are deleted as 4, then 1.
                            udo.RoutingsOperationResourceProperties.DelRowAtPos(add);
                        }
                    }
                    // Each property row is linked to its resource by copying the three keys from
                    // the resource row that is current on udo. The property is written before the
                    // next resource is appended, so this is still the right resource row.
                    routingsOperationResources.RoutingsOperationResourceProperties.ForEach(
                        routingsOperationResourceProperties =>
                        {
                            udo.RoutingsOperationResourceProperties.SetCurrentLine(udo.RoutingsOperationResourceProperties.Count-1);
                            if ((udo.RoutingsOperationResourceProperties as IAdvancedUDOChildBean).IsRowFilled())
                            {
                                udo.RoutingsOperationResourceProperties.Add();
                                udo.RoutingsOperationResourceProperties.SetCurrentLine(udo.RoutingsOperationResourceProperties.Count-1);
                            }
                            // These keys are assigned without a null check, so a new property row
                            // always carries its resource's keys, even if some of those keys are
                            // null.
                            udo.RoutingsOperationResourceProperties.U_RtgCode = udo.RoutingsOperationResources.U_RtgCode;
                            udo.RoutingsOperationResourceProperties.U_RtgOprCode = udo.RoutingsOperationResources.U_RtgOprCode;
                            udo.RoutingsOperationResourceProperties.U_ResCode = udo.RoutingsOperationResources.U_ResCode;
                            if (routingsOperationResourceProperties.U_PrpCode != null)
                            {
                                udo.RoutingsOperationResourceProperties.U_PrpCode = routingsOperationResourceProperties.U_PrpCode;
                            }
                            if (routingsOperationResourceProperties.U_OprCode != null)
                            {
                                udo.RoutingsOperationResourceProperties.U_OprCode = routingsOperationResourceProperties.U_OprCode;
                            }
                            if (routingsOperationResourceProperties.U_PrpConType != null)
                            {
                                udo.RoutingsOperationResourceProperties.U_PrpConType = (int)routingsOperationResourceProperties.U_PrpConType;
                            }
                            if (routingsOperationResourceProperties.U_PrpConValue != null)
                            {
                                udo.RoutingsOperationResourceProperties.U_PrpConValue = (double)routingsOperationResourceProperties.U_PrpConValue;
                            }
                            if (routingsOperationResourceProperties.U_PrpConValueTo != null)
                            {
                                udo.RoutingsOperationResourceProperties.U_PrpConValueTo =
                                    (double) routingsOperationResourceProperties.U_PrpConValueTo;
                            }
                            if (routingsOperationResourceProperties.U_UnitOfMeasure != null)
                            {
                                udo.RoutingsOperationResourceProperties.U_UnitOfMeasure = routingsOperationResourceProperties.U_UnitOfMeasure;
                            }
                            if (routingsOperationResourceProperties.U_WordCode != null)
                            {
                                udo.RoutingsOperationResourceProperties.U_WordCode = routingsOperationResourceProperties.U_WordCode;
                            }
                            if (routingsOperationResourceProperties.U_Remarks != null)
                            {
                                udo.RoutingsOperationResourceProperties.U_Remarks = routingsOperationResourceProperties.U_Remarks;
                            }
                            UDFsToUdo(udo.RoutingsOperationResourceProperties, routingsOperationResourceProperties, true);
                        }
                    );
                });

                // As with resource properties, a missing list becomes an empty one on the model,
                // so the delete-and-append step below can run.
                if (routingsOperation.RoutingsOperationProperties == null)
                {
                    routingsOperation.RoutingsOperationProperties = new List<BillOfMaterialRoutingOperationProperties>();
                }

                // Operation properties are selected from the master bean's full child list. A row
                // matches on the routing code and routing-operation code of the current operation
                // row.
                List<IUDOChildBean> childs = (udo.RoutingsOperationProperties as IAdvancedUDOChildBean).IMasterBean.Childs;
                // Clearing is controlled by the operation model's WithDefauls, which must hold a
                // value. It takes place after the resources have been appended and before the new
                // property rows are added.
                if (!routingsOperation.WithDefauls.Value)
                {
                    foreach (
                        var add in
                            childs.Where(childBean=>(childBean as IBillOfMaterialRoutingOperationProperties).U_RtgCode == udo.RoutingOperations.U_RtgCode && (childBean as IBillOfMaterialRoutingOperationProperties).U_RtgOprCode == udo.RoutingOperations.U_RtgOprCode)
                                .Select(i => i.GetCurrentLine())
                                .OrderByDescending(i => i))
                    {
                        // The rows are deleted from the highest position down, for the same reason
                        // as with resource properties: lower positions stay valid while deletion
                        // goes on.
                        udo.RoutingsOperationProperties.DelRowAtPos(add);
                    }
                }
                // Each operation property row takes its routing code and routing-operation code
                // from the udo operation row, which is still current because the resource loop
                // moved only its own collections.
                routingsOperation.RoutingsOperationProperties.ForEach(routingsOperationProperties =>
                {
                    udo.RoutingsOperationProperties.SetCurrentLine(udo.RoutingsOperationProperties.Count-1);
                    if ((udo.RoutingsOperationProperties as IAdvancedUDOChildBean).IsRowFilled())
                    {
                        udo.RoutingsOperationProperties.Add();
                        udo.RoutingsOperationProperties.SetCurrentLine(udo.RoutingsOperationProperties.Count-1);
                    }
                    // The keys come from udo rather than from the model, so they match whatever
                    // values the operation row holds.
                    udo.RoutingsOperationProperties.U_RtgCode = udo.RoutingOperations.U_RtgCode;
                    udo.RoutingsOperationProperties.U_RtgOprCode = udo.RoutingOperations.U_RtgOprCode;
                    if (routingsOperationProperties.U_OprCode != null)
                    {
                        udo.RoutingsOperationProperties.U_OprCode = routingsOperationProperties.U_OprCode;
                    }
                    if (routingsOperationProperties.U_PrpCode != null)
                    {
                        udo.RoutingsOperationProperties.U_PrpCode = routingsOperationProperties.U_PrpCode;
                    }
                    if (routingsOperationProperties.U_PrpConType != null)
                    {
                        udo.RoutingsOperationProperties.U_PrpConType = (int)routingsOperationProperties.U_PrpConType;
                    }
                    if (routingsOperationProperties.U_PrpConValue != null)
                    {
                        udo.RoutingsOperationProperties.U_PrpConValue = (double)routingsOperationProperties.U_PrpConValue;
                    }
                    if (routingsOperationProperties.U_PrpConValueTo != null)
                    {
                        udo.RoutingsOperationProperties.U_PrpConValueTo = (double)routingsOperationProperties.U_PrpConValueTo;
                    }
                    if (routingsOperationProperties.U_UnitOfMeasure != null)
                    {
                        udo.RoutingsOperationProperties.U_UnitOfMeasure = routingsOperationProperties.U_UnitOfMeasure;
                    }
                    if (routingsOperationProperties.U_WordCode != null)
                    {
                        udo.RoutingsOperationProperties.U_WordCode = routingsOperationProperties.U_WordCode;
                    }
                    if (routingsOperationProperties.U_Remarks != null)
                    {
                        udo.RoutingsOperationProperties.U_Remarks = routingsOperationProperties.U_Remarks;
                    }
                    UDFsToUdo(udo.RoutingsOperationProperties, routingsOperationProperties, true);
                });
                // A null input/output list becomes an empty one on the model. Input/output rows
                // have no clearing step of their own, so new rows are always appended after
                // existing ones.
                if (routingsOperation.RoutingsOperationInputOutput == null)
                {
                    routingsOperation.RoutingsOperationInputOutput = new List<BillOfMaterialRoutingOperationInputOutput>();
                }
                routingsOperation.RoutingsOperationInputOutput.ForEach(routingsOperationInputOutput =>
                {
                    udo.RoutingsOperationInputOutput.SetCurrentLine(udo.RoutingsOperationInputOutput.Count-1);
                    if ((udo.RoutingsOperationInputOutput as IAdvancedUDOChildBean).IsRowFilled())
                    {
                        udo.RoutingsOperationInputOutput.Add();
                        udo.RoutingsOperationInputOutput.SetCurrentLine(udo.RoutingsOperationInputOutput.Count-1);
                    }
                    // The input/output row copies all three keys, including the operation code,
                    // from the current udo operation row.
                    udo.RoutingsOperationInputOutput.U_RtgCode = udo.RoutingOperations.U_RtgCode;
                    udo.RoutingsOperationInputOutput.U_RtgOprCode = udo.RoutingOperations.U_RtgOprCode;
                    udo.RoutingsOperationInputOutput.U_OprCode = udo.RoutingOperations.U_OprCode;
                    if (routingsOperationInputOutput.U_ItemCode != null)
                    {
                        udo.RoutingsOperationInputOutput.U_ItemCode = routingsOperationInputOutput.U_ItemCode;
                    }
                    if (routingsOperationInputOutput.U_ItemType != null)
                    {
                        udo.RoutingsOperationInputOutput.U_ItemType = (int)routingsOperationInputOutput.U_ItemType;
                    }
                    if (routingsOperationInputOutput.U_BaseLine != null)
                    {
                        udo.RoutingsOperationInputOutput.U_BaseLine = (int)routingsOperationInputOutput.U_BaseLine;
                    }
                    if (routingsOperationInputOutput.U_Direction != null)
                    {
                        udo.RoutingsOperationInputOutput.U_Direction = (int)routingsOperationInputOutput.U_Direction;
                    }
                    if (routingsOperationInputOutput.U_InTimeCalc != null)
                    {
                        udo.RoutingsOperationInputOutput.U_InTimeCalc = (int)routingsOperationInputOutput.U_InTimeCalc;
                    }
                    if (routingsOperationInputOutput.U_Quantity != null)
                    {
                        udo.RoutingsOperationInputOutput.U_Quantity = (double)routingsOperationInputOutput.U_Quantity;
                    }
                    if (routingsOperationInputOutput.U_Ratio != null)
                    {
                        udo.RoutingsOperationInputOutput.U_Ratio = (double)routingsOperationInputOutput.U_Ratio;
                    }
                    UDFsToUdo(udo.RoutingsOperationInputOutput, routingsOperationInputOutput, true);
                    if (routingsOperationInputOutput.RoutingsOperationInputOutputProperties == null)
                    {
                        routingsOperationInputOutput.RoutingsOperationInputOutputProperties =
                            new List<BillOfMaterialRoutingOperationInputOutputProperties>();
                    }

                    // Input/output properties are matched against the current input/output row on
                    // its routing code, routing-operation code and U_IOOprCode. U_IOOprCode is not
                    // written in this method, so it is whatever the row already holds.
                    List<IUDOChildBean> inputOutputPropertiesChilds = (udo.RoutingsOperationInputOutputProperties as IAdvancedUDOChildBean).IMasterBean.Childs;
                    // Clearing depends on the input/output model's WithDefauls, which must hold a
                    // value. The deletion runs after the input/output row has been written, so the
                    // filter sees that row's keys.
                    if (!routingsOperationInputOutput.WithDefauls.Value)
                    {
                        foreach (
                            var add in
                                inputOutputPropertiesChilds.Where(childBean=>(childBean as IBillOfMaterialRoutingOperationInputOutputProperties).U_RtgCode == udo.RoutingsOperationInputOutput.U_RtgCode && (childBean as IBillOfMaterialRoutingOperationInputOutputProperties).U_RtgOprCode == udo.RoutingsOperationInputOutput.U_RtgOprCode && (childBean as IBillOfMaterialRoutingOperationInputOutputProperties).U_IOOprCode == udo.RoutingsOperationInputOutput.U_IOOprCode)
                                    .Select(i => i.GetCurrentLine())
                                    .OrderByDescending(i => i))
                        {
                            // Deleting highest position first keeps the remaining lower positions
                            // valid, as in the other property collections.
                            udo.RoutingsOperationInputOutputProperties.DelRowAtPos(add);
                        }
                    }
                    // Each property row inherits the three keys of the input/output row that is
                    // current on udo. A single input/output's properties are appended directly
                    // after it.
                    routingsOperationInputOutput.RoutingsOperationInputOutputProperties.ForEach(
                        routingsOperationInputOutputProperties =>
                        {
                            udo.RoutingsOperationInputOutputProperties.SetCurrentLine(udo.RoutingsOperationInputOutputProperties.Count-1);
                            if ((udo.RoutingsOperationInputOutputProperties as IAdvancedUDOChildBean).IsRowFilled())
                            {
                                udo.RoutingsOperationInputOutputProperties.Add();
                                udo.RoutingsOperationInputOutputProperties.SetCurrentLine(udo.RoutingsOperationInputOutputProperties.Count-1);
                            }
                            // The keys are copied unconditionally, so every new property row links
                            // to its input/output row, even when the model's own fields are null.
                            udo.RoutingsOperationInputOutputProperties.U_RtgCode = udo.RoutingsOperationInputOutput.U_RtgCode;
                            udo.RoutingsOperationInputOutputProperties.U_RtgOprCode = udo.RoutingsOperationInputOutput.U_RtgOprCode;
                            udo.RoutingsOperationInputOutputProperties.U_IOOprCode = udo.RoutingsOperationInputOutput.U_IOOprCode;
                            if (routingsOperationInputOutputProperties.U_PrpCode != null)
                            {
                                udo.RoutingsOperationInputOutputProperties.U_PrpCode = routingsOperationInputOutputProperties.U_PrpCode;
                            }
                            if (routingsOperationInputOutputProperties.U_OprCode != null)
                            {
                                udo.RoutingsOperationInputOutputProperties.U_OprCode = routingsOperationInputOutputProperties.U_OprCode;
                            }
                            if (routingsOperationInputOutputProperties.U_PrpConType != null)
                            {
                                udo.RoutingsOperationInputOutputProperties.U_PrpConType = (int)routingsOperationInputOutputProperties.U_PrpConType;
                            }
                            if (routingsOperationInputOutputProperties.U_PrpConValue != null)
                            {
                                udo.RoutingsOperationInputOutputProperties.U_PrpConValue =
                                    (double) routingsOperationInputOutputProperties.U_PrpConValue;
                            }
                            if (routingsOperationInputOutputProperties.U_PrpConValueTo != null)
                            {
                                udo.RoutingsOperationInputOutputProperties.U_PrpConValueTo =
                                    (double) routingsOperationInputOutputProperties.U_PrpConValueTo;
                            }
                            if (routingsOperationInputOutputProperties.U_UnitOfMeasure != null)
                            {
                                udo.RoutingsOperationInputOutputProperties.U_UnitOfMeasure =
                                    routingsOperationInputOutputProperties.U_UnitOfMeasure;
                            }
                            if (routingsOperationInputOutputProperties.U_WordCode != null)
                            {
                                udo.RoutingsOperationInputOutputProperties.U_WordCode = routingsOperationInputOutputProperties.U_WordCode;
                            }
                            if (routingsOperationInputOutputProperties.U_Remarks != null)
                            {
                                udo.RoutingsOperationInputOutputProperties.U_Remarks = routingsOperationInputOutputProperties.U_Remarks;
                            }
                            UDFsToUdo(udo.RoutingsOperationInputOutputProperties, routingsOperationInputOutputProperties, true);
                        }
                    );
                });

                // This return leaves only the lambda for the current operation, so the next
                // operation is still processed. When the operation collection reports no records,
                // relations for this operation are skipped.
                if (
                    udo.RoutingOperations.AsRecordSet().RecordCount <= 0) return;

                // Relations come from the model's list for the whole bill, not from the operation.
                // Only those whose base line equals the U_LineNum of the current udo operation row
                // are appended. Example: an operation row with line number 2 picks up only the
                // relations with U_BaseLine 2.
                foreach (var routingsOperationRelation in billOfMaterial.RoutingOperationRelations.Where(childBean=> (childBean as IBillOfMaterialRoutingOperationRelations).U_BaseLine == ((IUDOChildBean)udo.RoutingOperations).U_LineNum))
                {
                    udo.RoutingsOperationRelation.SetCurrentLine(udo.RoutingsOperationRelation.Count - 1);
                    if ((udo.RoutingsOperationRelation as IAdvancedUDOChildBean).IsRowFilled())
                    {
                        udo.RoutingsOperationRelation.Add();
                        udo.RoutingsOperationRelation.SetCurrentLine(udo.RoutingsOperationRelation.Count - 1);
                    }
                    // The base line is set from the udo operation row rather than from the model,
                    // which links the relation to the row that was just written.
                    udo.RoutingsOperationRelation.U_BaseLine = ((IUDOChildBean)udo.RoutingOperations).U_LineNum;
                    if (routingsOperationRelation.U_POprLine != null)
                    {
                        udo.RoutingsOperationRelation.U_POprLine = (int)routingsOperationRelation.U_POprLine;
                    }
                    if (routingsOperationRelation.U_PhantomOprCode != null)
                    {
                        udo.RoutingsOperationRelation.U_PhantomOprCode = routingsOperationRelation.U_PhantomOprCode;
                    }
                    if (routingsOperationRelation.U_PhantomItemCode != null)
                    {
                        udo.RoutingsOperationRelation.U_PhantomItemCode = routingsOperationRelation.U_PhantomItemCode;
                    }
                    UDFsToUdo(udo.RoutingsOperationRelation, routingsOperationRelation, true);
                }
            });

            #endregion
        }
    }
}
