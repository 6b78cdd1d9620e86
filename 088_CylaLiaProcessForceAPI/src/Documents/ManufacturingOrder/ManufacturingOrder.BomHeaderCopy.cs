/*
 * Fills a manufacturing order's header from a bill of materials and provides the lookups used
 * while building the order. CopyBillOfMaterialsHeaderData writes item, revision, warehouse,
 * cost-centre, project, yield and formula fields from the bill. It also sets quantity and status,
 * resolves the subcontractor and copies matching user-defined fields. GetBillOfMaterialsByCode
 * loads bills by code and caches them in ReferenceDictionary. SetRoutingCode, SetDefaultSeries and
 * GetFillUpRA each read a single value through QueryManager or DataProvider, and SetDefaultSeries
 * relies on U_Warehouse having been set first.
 */
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Core.Factory;
using CylaLia.ProcessForce.API.Documents.BillOfMaterials;
using CylaLia.ProcessForce.API.Enumerators;
using PostSharp.Patterns.Diagnostics;
using PostSharp.Patterns.Model;
using PostSharp.Patterns.Threading;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using CylaLia.ProcessForce.API.Tools.MRP.Data;
using CylaLia.ProcessForce.Scheduling.Task;
using CylaLia.ProcessForce.API.Tools.MRP.Obj;
using CylaLia.Core.DI;

namespace CylaLia.ProcessForce.API.Documents.ManufacturingOrder
{

    internal partial class ManufacturingOrder : ExtendedUDO, IManufacturingOrder, IManufacturingOrderTask
    {
        private void CopyBillOfMaterialsHeaderData(IBillOfMaterial billOfMaterials)
        {
            // Item code and revision must be written before GetItemRevInformation, because that
            // call reads them back through U_ItemCode and U_Revision.
            FieldDictionary.SetValueWithoutHandling("U_ItemCode", billOfMaterials.U_ItemCode);
            FieldDictionary.SetValueWithoutHandling("U_Revision", billOfMaterials.U_Revision);
            U_SchedulingMtd = DataProvider.SchedulingMethod;
            var ItemRevInfo = DataProvider.GetItemRevInformation(U_ItemCode, U_Revision);
            U_RevisionName = ItemRevInfo.RevisionName;
            U_Description = ItemRevInfo.ItemName;
            FieldDictionary.SetValueWithoutHandling("U_InventoryUoM", ItemRevInfo.InventoryUoM);

            // The order always starts at quantity 1, whatever the bill's batch size or factor.
            U_Quantity = 1;
            FieldDictionary.SetValueWithoutHandling("U_Warehouse", billOfMaterials.U_WhsCode);
            FieldDictionary.SetValueWithoutHandling("U_ProdType", billOfMaterials.U_ProdType);
            FieldDictionary.SetValueWithoutHandling("U_Status", ManufacturingOrderStatus.NotScheduled);
            FieldDictionary.SetValueWithoutHandling("U_Factor", billOfMaterials.U_Factor);
            FieldDictionary.SetValueWithoutHandling("U_OcrCode", billOfMaterials.U_OcrCode);
            FieldDictionary.SetValueWithoutHandling("U_ProdType", billOfMaterials.U_ProdType);
            FieldDictionary.SetValueWithoutHandling("U_OcrCode2", billOfMaterials.U_OcrCode2);
            FieldDictionary.SetValueWithoutHandling("U_OcrCode3", billOfMaterials.U_OcrCode3);
            FieldDictionary.SetValueWithoutHandling("U_OcrCode4", billOfMaterials.U_OcrCode4);
            FieldDictionary.SetValueWithoutHandling("U_OcrCode5", billOfMaterials.U_OcrCode5);
            FieldDictionary.SetValueWithoutHandling("U_Project", billOfMaterials.U_Project);
            FieldDictionary.SetValueWithoutHandling("U_Yield", billOfMaterials.U_Yield);
            FieldDictionary.SetValueWithoutHandling("U_YieldFormula", billOfMaterials.U_YieldFormula);
            FieldDictionary.SetValueWithoutHandling("U_ItemFormula", billOfMaterials.U_ItemFormula);
            FieldDictionary.SetValueWithoutHandling("U_CoproductFormula", billOfMaterials.U_CoproductFormula);
            FieldDictionary.SetValueWithoutHandling("U_ScrapFormula", billOfMaterials.U_ScrapFormula);
            FieldDictionary.SetValueWithoutHandling("U_Instructions", billOfMaterials.U_Instructions);
            // U_ProdType was written from the bill just above, so this follows the bill's
            // production type.
            if (U_ProdType == ProductionType.External)
            {
                // The subcontractor comes from the OITM CardCode of the first line flagged as a
                // subcontracting receipt item with a non-empty item code. If no line qualifies,
                // U_SubcontractorCode keeps its previous value.
                var ItemCode = billOfMaterials.Items.Where(p => p.U_SubRecepitItem == YesNoType.Yes && !string.IsNullOrEmpty(p.U_ItemCode)).FirstOrDefault()?.U_ItemCode;
                if (ItemCode != null)
                    U_SubcontractorCode = QueryManager.ExecuteSimpleQuery<string>(Token, "OITM", "CardCode", "ItemCode", ItemCode);
            }
            else
                U_SubcontractorCode = billOfMaterials.U_BpCode;
            U_BatchSize = billOfMaterials.U_BatchSize;

            // A user-defined field is copied only if the order has a field of the same name and
            // value type. Null or empty source values are skipped, so they never overwrite a value
            // already on the order.
            foreach (string n in billOfMaterials.UDFItems.getUDFNames())
            {
                if (_IUDFItems.Contains(n))
                {
                    IUDFItem myFromUDF = billOfMaterials.UDFItems.Item(n);
                    IUDFItem myToUDF = _IUDFItems.Item(n);
                    if ((myFromUDF.GetValueType() == myToUDF.GetValueType()) && ((myFromUDF.Value) != null) && !string.IsNullOrEmpty(myFromUDF.Value.ToString()))
                    {
                        myToUDF.Value = myFromUDF.Value;
                    }
                }
            }
        }

        private IBillOfMaterial GetBillOfMaterialsByCode(string Token, string BomCode)
        {
            // Repeated codes return the same cached instance rather than a fresh load.
            if (ReferenceDictionary.ContainsKey(BomCode))
                return ReferenceDictionary[BomCode];
            IBillOfMaterial bom = UdoFactoryClass.CreateDocument(Token, ObjectTypes.BillOfMaterial);
            // A nonzero GetByKey result is treated as not found; null is returned and nothing is
            // cached, so a later call for the same code tries the load again.
            if (bom.GetByKey(BomCode) != 0) return null;
            ReferenceDictionary.TryAdd(BomCode, bom);
            return bom;
        }

        private bool IsEmpty(string value)
        {
            return string.IsNullOrEmpty(value);
        }

        private void SetRoutingCode(IBillOfMaterial billOfMaterials)
        {
            // Deferred query, enumerated again by Count and First; if several routings are flagged
            // default, the first one is used.
            var defRouting = billOfMaterials.Routings.Where(p => p.U_IsDefault == "Y").Select(p => p.U_RtgCode);
            if (defRouting.Count() > 0)
            {
                var query = new QueryManager();
                query.SimpleTableName = "@CT_PF_ORTG";
                query.SetSimpleResultFields("U_Active");
                query.SetSimpleWhereFields("U_RtgCode");
                string value = string.Empty;
                // Reads the routing's U_Active flag from @CT_PF_ORTG.
                using (var oRs = query.ExecuteSimpleParameters(Token, defRouting.First()))
                    value = oRs.Fields.Item("U_Active").Value;
                // The default routing is applied only when the flag trims to "Y"; otherwise
                // U_RtgCode is left as it was.
                if (value.Trim() == "Y")
                    U_RtgCode = defRouting.First();
            }
        }

        internal void SetDefaultSeries()
        {
            int Branch = 0;
            // The series is chosen per branch, and the branch is derived from the order's
            // warehouse.
            Branch = DataProvider.GetBranch(U_Warehouse);
            Series = DataProvider.GetDefaultSeries(Branch);
        }

        private YesNoType GetFillUpRA(string itemcode)
        {
            dynamic value;
            var query = new QueryManager();
            query.SimpleTableName = "@CT_PF_OIDT";
            query.SetSimpleResultFields("U_FillUpRA");
            query.SetSimpleWhereFields("U_ItemCode");
            using (var oRs = query.ExecuteSimpleParameters(Token, itemcode))
                value = oRs.Fields.Item("U_FillUpRA").Value;
            // Any value other than exactly "Y", including an empty one, yields No.
            return value == "Y" ? YesNoType.Yes : YesNoType.No;
        }
    }
}
