/*
 * Extension methods that build and combine rolled cost records. Each record holds four cost levels
 * (ATL, LL, CA, TC), and each level is split into material, resources, fixed overhead, variable
 * overhead and a total. Routing resource time is priced into the ATL level by multiplying hours,
 * resource count and costing-entry rates. Component and semi-good costs are scaled by a quantity
 * and added into a chosen level, and into TC in most of those methods. CalulateUnitPrice divides
 * rolled totals by a batch size and then calls CalulateTotals, which rebuilds TC from the other
 * three levels; methods that add only into ATL, LL or CA leave TC unchanged until CalulateTotals
 * runs.
 */
namespace CylaLia.ProcessForce.API.Costing.New.Calculator
{
    using System;
    using System.Linq;
    using CylaLia.ProcessForce.API.Documents.BillOfMaterials;
    using CylaLia.ProcessForce.API.DynamicCosting.RollUp.Data;
    /// <summary>
    /// Every method is a static extension and the class keeps no state, so all results live only in
    /// the objects passed in.
    /// </summary>
    public static class CalculatorExctensions
    {

        /// <summary>
        /// To be use as total - header
        /// </summary>
        /// <param name="header"> Price ( RackApperx, LabourAppeox, Appearox.   As for example by basebom on header we can check base price without routing.)</param>
        /// <param name="total">  Whole costs from BOM and Routing.</param>
        public static void AddPrices(this IRolledPrice header, IRolledPrice total)
        {

            // Only the ATL, CA and LL fields are summed, and header's TC fields keep their old
            // values, so TC no longer matches the levels until CalulateTotals or a TC-writing
            // method runs. Example: header.ATLMaterial 5 plus total.ATLMaterial 7 gives 12.
            header.ATLFixOH += total.ATLFixOH;
            header.ATLMaterial += total.ATLMaterial;
            header.ATLResources += total.ATLResources;
            header.ATLTotal += total.ATLTotal;
            header.ATLVarOH += total.ATLVarOH;
            header.CAFixOH += total.CAFixOH;
            header.CAMaterial += total.CAMaterial;
            header.CAResources += total.CAResources;
            header.CATotal += total.CATotal;
            header.CAVarOH += total.CAVarOH;
            header.LLFixOH += total.LLFixOH;
            header.LLMaterial += total.LLMaterial;
            header.LLResources += total.LLResources;
            header.LLTotal += total.LLTotal;
            header.LLVarOH += total.LLVarOH;
        }


        /// <summary>
        /// Calculates costs fro each part for semigood.
        /// </summary>
        /// <param name="rslt">Results</param>
        /// <param name="basePrice">Base of cost for semigood</param>
        /// <param name="prcnt">Bom Line cost prcnt</param>
        /// <param name="cpBAtchSize">Batch Size(bom size)</param>
        /// <param name="fgBatchSize">FG Batch Size</param>
        public static void CalulateCAbyPrcnt(this IRolledPrice rslt, IRolledPrice basePrice, decimal prcnt, decimal cpBAtchSize, decimal fgBatchSize)
        {

            // Each category takes prcnt percent of the base TC amount, flips its sign and divides
            // by the ratio of component batch size to finished-good batch size. Example:
            // TCMaterial 200, prcnt 25, cpBAtchSize 10 and fgBatchSize 5 give 200*25/100 = 50,
            // then -50, then -50 / (10/5) = -25. A zero fgBatchSize, or a zero cpBAtchSize making
            // the divisor zero, makes decimal division throw DivideByZeroException.
            rslt.CAFixOH = ((basePrice.TCFixOH * prcnt) / 100) * (-1) / (cpBAtchSize / fgBatchSize);
            rslt.CAVarOH = ((basePrice.TCVarOH * prcnt) / 100) * (-1) / (cpBAtchSize / fgBatchSize);
            rslt.CAResources = ((basePrice.TCResources * prcnt) / 100) * (-1) / (cpBAtchSize / fgBatchSize);
            rslt.CAMaterial = ((basePrice.TCMaterial * prcnt) / 100) * (-1) / (cpBAtchSize / fgBatchSize);

            // CATotal is the plain sum of the four signed parts, so it stays negative like them.
            rslt.CATotal = rslt.CAFixOH + rslt.CAVarOH + rslt.CAResources + rslt.CAMaterial;

            // TC is overwritten with the CA values, so whatever TC held before is discarded, and
            // any ATL or LL amounts on rslt are not reflected in it.
            rslt.TCTotal = rslt.CATotal;
            rslt.TCFixOH = rslt.CAFixOH;
            rslt.TCVarOH = rslt.CAVarOH;
            rslt.TCMaterial = rslt.CAMaterial;
            rslt.TCResources = rslt.CAResources;
        }



        /// <summary>
        /// Turns batch totals into per-unit costs by dividing every ATL, CA and LL field of total
        /// by batchSize and writing the results into header, then rebuilds TC and the level totals
        /// from those quotients. The TC fields of total are never read. Example: total.CAMaterial
        /// 100 with batchSize 4 gives header.CAMaterial 25.
        /// </summary>
        public static void CalulateUnitPrice(this IRolledPrice header, IRolledPrice total, decimal batchSize)
        {
            // A zero batch size is replaced by 1 so the division cannot throw, and the per-unit
            // result then equals the batch totals. A negative size passes through and flips every
            // sign.
            if (batchSize == 0)
            {
                batchSize = 1;
            }
            header.ATLFixOH = (total.ATLFixOH / batchSize);
            header.ATLMaterial = (total.ATLMaterial / batchSize);
            header.ATLResources = (total.ATLResources / batchSize);
            header.ATLTotal = (total.ATLTotal / batchSize);
            header.ATLVarOH = (total.ATLVarOH / batchSize);
            header.CAFixOH = (total.CAFixOH / batchSize);
            header.CAMaterial = (total.CAMaterial / batchSize);
            header.CAResources = (total.CAResources / batchSize);
            header.CATotal = (total.CATotal / batchSize);
            header.CAVarOH = (total.CAVarOH / batchSize);
            header.LLFixOH = (total.LLFixOH / batchSize);
            header.LLMaterial = (total.LLMaterial / batchSize);
            header.LLResources = (total.LLResources / batchSize);
            header.LLTotal = (total.LLTotal / batchSize);
            header.LLVarOH = (total.LLVarOH / batchSize);

            // Needed because header's TC fields were not set above. CalulateTotals also recomputes
            // the three level totals from their parts, replacing the divided totals just written.
            CalulateTotals(header);
        }

        /// <summary>
        /// Copies every listed field of a cost row onto output, covering identity, BOM, routing,
        /// resource-time and cost fields alike. Base prices go through SetBasePrice rather than
        /// direct assignment.
        /// </summary>
        public static void CopyFrom(this ICostRolledRow output, ICostRolledRow input)
        {
            output.ATLFixOH = input.ATLFixOH;
            output.ATLMaterial = input.ATLMaterial;
            output.ATLResources = input.ATLResources;
            output.ATLTotal = input.ATLTotal;
            output.ATLVarOH = input.ATLVarOH;
            output.SetBasePrice(input.BasePrice);
            output.SetBasePrice(input.BaseResoucePrice);
            output.CAFixOH = input.CAFixOH;
            output.CAMaterial = input.CAMaterial;
            output.CAResources = input.CAResources;
            output.CATotal = input.CATotal;
            output.CAVarOH = input.CAVarOH;
            output.Code = input.Code;
            output.ItemFixed = input.ItemFixed;
            output.ItemName = input.ItemName;
            output.ItemVariable = input.ItemVariable;
            output.LineId = input.LineId;
            output.LLFixOH = input.LLFixOH;
            output.LLMaterial = input.LLMaterial;
            output.LLResources = input.LLResources;
            output.LLTotal = input.LLTotal;
            output.LLVarOH = input.LLVarOH;
            output.RscName = input.RscName;
            output.TCFixOH = input.TCFixOH;
            output.TCMaterial = input.TCMaterial;
            output.TCResources = input.TCResources;
            output.TCTotal = input.TCTotal;
            output.TCVarOH = input.TCVarOH;
            output.U_BomCode = input.U_BomCode;
            output.U_BomItemType = input.U_BomItemType;
            output.U_BomLineNo = input.U_BomLineNo;
            output.U_CostingPriceListId = input.U_CostingPriceListId;
            output.U_CostingType = input.U_CostingType;
            output.U_CostPrcnt = input.U_CostPrcnt;
            output.U_Guid = input.U_Guid;
            output.U_InventoryUoM = input.U_InventoryUoM;
            output.U_ItemCode = input.U_ItemCode;
            output.U_LineLevel = input.U_LineLevel;
            output.U_LineNum = input.U_LineNum;
            output.U_LineType = input.U_LineType;
            output.U_OprCode = input.U_OprCode;
            output.U_OprLineNo = input.U_OprLineNo;
            output.U_ParentBomCode = input.U_ParentBomCode;
            output.U_ParentBomGuid = input.U_ParentBomGuid;
            output.U_ParentGuid = input.U_ParentGuid;
            output.U_QuantityEx = input.U_QuantityEx;
            output.U_RevCode = input.U_RevCode;
            output.U_RscCode = input.U_RscCode;
            output.U_RscTime = input.U_RscTime;
            output.U_RscTimeInSec = input.U_RscTimeInSec;
            output.U_RscTimeQty = input.U_RscTimeQty;
            output.U_RscTimeRate = input.U_RscTimeRate;
            output.U_RtgCode = input.U_RtgCode;
            output.U_RtgLineNo = input.U_RtgLineNo;
            output.U_SequenceNo = input.U_SequenceNo;
            output.U_WhsCode = input.U_WhsCode;
        }

        /// <summary>
        /// Rebuilds TC from the three other levels. Each category is the sum of its ATL, LL and CA
        /// parts, clamped to zero when negative, and TCTotal is the sum of the four clamped
        /// categories.
        /// </summary>
        public static void CalulateTotals(this IRolledPrice header)
        {
            decimal material = header.ATLMaterial + header.LLMaterial + header.CAMaterial;
            // Clamping matters because CA parts can be negative, as CalulateCAbyPrcnt produces
            // them. Example: ATLMaterial 10, LLMaterial 5 and CAMaterial -20 sum to -5, so
            // TCMaterial becomes 0 rather than -5.
            if (material < 0)
                material = 0;

            decimal resources = header.ATLResources + header.LLResources + header.CAResources;
            if (resources < 0)
                resources = 0;

            decimal varoh = header.ATLVarOH + header.LLVarOH + header.CAVarOH;
            if (varoh < 0)
                varoh = 0;
            decimal fixedoh = header.ATLFixOH + header.LLFixOH + header.CAFixOH;
            if (fixedoh < 0)
                fixedoh = 0;
            decimal total1 = material + resources + fixedoh + varoh;

            header.TCTotal = total1;
            header.TCMaterial = material;
            header.TCResources = resources;
            header.TCVarOH = varoh;
            header.TCFixOH = fixedoh;

            // Level totals are recomputed without clamping, so CATotal can stay negative while the
            // TC fields never go below zero. Any level total set earlier by a caller is replaced.
            header.ATLTotal = header.ATLFixOH + header.ATLMaterial + header.ATLResources + header.ATLVarOH;
            header.LLTotal = header.LLFixOH + header.LLMaterial + header.LLResources + header.LLVarOH;
            header.CATotal = header.CAFixOH + header.CAMaterial + header.CAResources + header.CAVarOH;
        }

        /// <summary>
        /// Calculates Unit Price.
        /// </summary>
        /// <param name="header">Result</param>
        /// <param name="total">Rolled</param>
        /// <param name="qty">Divisor</param>
        public static void CalulateUnitPrice(this IRolledPrice header, IRolledPrice total,double qty)
        {
            // Convert.ToDecimal throws OverflowException for NaN, infinity or values beyond the
            // decimal range. A qty of 0 still reaches the zero guard in the decimal overload.
            var qty1= Convert.ToDecimal(qty);
            header.CalulateUnitPrice(total, qty1);
        }



        /// <summary>
        /// Prices one resource on one routing operation for the time kind named by
        /// queueCosts.CostType and adds the cost to the ATL level only, leaving TC untouched.
        /// Example: a run time of 1 h 30 min gives 1.5 hours. With U_NrOfResources 2 and HourlyRate
        /// 40 the resource cost is 1.5 * 2 * 40 = 120, and a FixedOverheadSubTotal of 10 adds 30 of
        /// fixed overhead.
        /// </summary>
        public static void AddResourceCost(this IRolledPrice heder, IResourceCostingEntry queueCosts, IBillOfMaterialRoutingOperationResources resource)
        {

            TimeSpan time = GetTime(queueCosts.CostType, resource);
            // A cost type that GetTime does not map yields zero hours, so all three amounts become
            // zero and the header does not change.
            decimal hours = (decimal)time.TotalHours;
            decimal totalhding = (hours * (decimal)resource.U_NrOfResources * queueCosts.HourlyRate);
            decimal totalFixed = hours * (decimal)resource.U_NrOfResources * queueCosts.FixedOverheadSubTotal;
            decimal totalVar = hours * (decimal)resource.U_NrOfResources * queueCosts.VariableOverheadSubTotal;

            heder.ATLResources += (totalhding);
            heder.ATLFixOH += totalFixed;
            heder.ATLVarOH += (totalVar);
            // ATLTotal grows by the same three amounts, so it stays equal to the sum of its parts
            // if it was equal before.
            heder.ATLTotal += totalhding + totalFixed + totalVar;
        }

        /// <summary>
        /// Same as the overload above, except that hours are scaled by ratio before pricing. Ratio
        /// 0.5 on 1.5 hours prices 0.75 hours, and ratio 0 adds nothing.
        /// </summary>
        public static void AddResourceCost(this IRolledPrice price, IResourceCostingEntry queueCosts, IBillOfMaterialRoutingOperationResources resource, decimal ratio)
        {
            TimeSpan time = GetTime(queueCosts.CostType, resource);
            decimal hours = (decimal)time.TotalHours * ratio;
            decimal totalhding = (hours * (decimal)resource.U_NrOfResources * queueCosts.HourlyRate);
            decimal totalFixed = hours * (decimal)resource.U_NrOfResources * queueCosts.FixedOverheadSubTotal;
            decimal totalVar = hours * (decimal)resource.U_NrOfResources * queueCosts.VariableOverheadSubTotal;

            price.ATLResources += (totalhding);
            price.ATLFixOH += totalFixed;
            price.ATLVarOH += (totalVar);
            price.ATLTotal += totalhding + totalFixed + totalVar;

        }

        /// <summary>
        /// Unlike AddResourceCost, this overwrites the row's ATL fields with this resource's cost
        /// but accumulates into its TC fields. Calling it repeatedly on one row therefore keeps
        /// only the last resource in ATL, while TC sums all of them. It returns the scaled hours
        /// that were priced.
        /// </summary>
        public static decimal GetResourceCost(this ICostRolledRow price
                                            , IResourceCostingEntry queueCosts
                                            , IBillOfMaterialRoutingOperationResources resource
                                            , decimal ratio)
        {
            TimeSpan time = GetTime(queueCosts.CostType, resource);
            decimal hours = (decimal)time.TotalHours * ratio;
            decimal totalhding = (hours * (decimal)resource.U_NrOfResources * queueCosts.HourlyRate);
            decimal totalFixed = hours * (decimal)resource.U_NrOfResources * queueCosts.FixedOverheadSubTotal;
            decimal totalVar = hours * (decimal)resource.U_NrOfResources * queueCosts.VariableOverheadSubTotal;

            // The text is an apostrophe, then the hours formatted with the current culture, then "
            // h". For example, 0.75 hours gives '0.75 h, apostrophe included, under a culture that
            // uses a point as decimal separator.
            price.U_RscTime = String.Format("'{0} h", hours);
            price.ATLResources = (totalhding);
            price.ATLFixOH = totalFixed;
            price.ATLVarOH = (totalVar);
            price.ATLTotal = totalhding + totalFixed + totalVar;


            price.TCVarOH += (totalVar);
            price.TCFixOH += totalFixed;
            price.TCResources += (totalhding);
            // Uses the ATLTotal just assigned, so TCTotal grows by exactly this resource's cost.
            price.TCTotal += price.ATLTotal;

            return hours;
        }

        /// <summary>
        /// Maps the cost type to the matching total time on the resource. Any other
        /// ResourceCostType value falls through to TimeSpan.Zero, which prices the resource at
        /// nothing.
        /// </summary>
        private static TimeSpan GetTime(ResourceCostType type, IBillOfMaterialRoutingOperationResources resource)
        {
            switch (type)
            {
                case ResourceCostType.QueueTime:
                    return resource.U_QueueTotal;
                case ResourceCostType.SetupTime:
                    return resource.U_SetupTotal;
                case ResourceCostType.RunTime:
                    return resource.U_RunTotal;
                case ResourceCostType.StockTime:
                    return resource.U_StockTotal;
            }
            return TimeSpan.Zero;
        }


        /// <summary>
        /// Adds cost for item to another item.
        /// </summary>
        /// <param name="heder">Receiver</param>
        /// <param name="semiGood">Item</param>
        /// <param name="rawMaterialQuantity">CP Qty</param>
        public static void AddCostForSemiFG(this IRolledPrice heder, IRolledPrice semiGood, double rawMaterialQuantity)
        {
            // The explicit double-to-decimal cast throws OverflowException for NaN, infinity or
            // magnitudes beyond the decimal range.
            decimal rawMaterialQuantity1 = (decimal)rawMaterialQuantity;

            decimal fixedOh, materail, resource, varOh, overal;

            // Every level of semiGood, TC included, is scaled by the quantity and added to the
            // same level of heder, so the receiver inherits the semi-good's split between levels.
            // Example: quantity 3 and semiGood.TCTotal 10 add 30 to heder.TCTotal, and
            // semiGood.CAMaterial -2 adds -6 to heder.CAMaterial.
            fixedOh = rawMaterialQuantity1 * semiGood.TCFixOH;
            materail = rawMaterialQuantity1 * semiGood.TCMaterial;
            resource = rawMaterialQuantity1 * semiGood.TCResources;
            varOh = rawMaterialQuantity1 * semiGood.TCVarOH;
            overal = rawMaterialQuantity1 * semiGood.TCTotal;

            //Total
            heder.TCTotal += overal;
            heder.TCVarOH += varOh;
            heder.TCResources += resource;
            heder.TCMaterial += materail;
            heder.TCFixOH += fixedOh;

            //ATL
            fixedOh = rawMaterialQuantity1 * semiGood.ATLFixOH;
            materail = rawMaterialQuantity1 * semiGood.ATLMaterial;
            resource = rawMaterialQuantity1 * semiGood.ATLResources;
            varOh = rawMaterialQuantity1 * semiGood.ATLVarOH;
            overal = rawMaterialQuantity1 * semiGood.ATLTotal;

            heder.ATLTotal += overal;
            heder.ATLVarOH += varOh;
            heder.ATLResources += resource;
            heder.ATLMaterial += materail;
            heder.ATLFixOH += fixedOh;

            //LL
            fixedOh = rawMaterialQuantity1 * semiGood.LLFixOH;
            materail = rawMaterialQuantity1 * semiGood.LLMaterial;
            resource = rawMaterialQuantity1 * semiGood.LLResources;
            varOh = rawMaterialQuantity1 * semiGood.LLVarOH;
            overal = rawMaterialQuantity1 * semiGood.LLTotal;

            heder.LLTotal += overal;
            heder.LLVarOH += varOh;
            heder.LLResources += resource;
            heder.LLMaterial += materail;
            heder.LLFixOH += fixedOh;

            //CA
            fixedOh = rawMaterialQuantity1 * semiGood.CAFixOH;
            materail = rawMaterialQuantity1 * semiGood.CAMaterial;
            resource = rawMaterialQuantity1 * semiGood.CAResources;
            varOh = rawMaterialQuantity1 * semiGood.CAVarOH;
            overal = rawMaterialQuantity1 * semiGood.CATotal;

            heder.CATotal += overal;
            heder.CAVarOH += varOh;
            heder.CAResources += resource;
            heder.CAMaterial += materail;
            heder.CAFixOH += fixedOh;
        }

        /// <summary>
        /// Takes the semi-good's rolled TC amounts, scales them by quantity, and books them into
        /// both the ATL level and TC; its ATL, LL and CA breakdown is not read. Example: quantity 2
        /// and semiGood.TCResources 15 add 30 to both heder.ATLResources and heder.TCResources.
        /// </summary>
        public static void AddCostToATL(this IRolledPrice heder, IRolledPrice semiGood, double rawMaterialQuantity)
        {
            decimal rawMaterialQuantity1 = (decimal)rawMaterialQuantity;
            decimal fixedOh, materail, resource, varOh, overal;

            fixedOh = rawMaterialQuantity1 * semiGood.TCFixOH;
            materail = rawMaterialQuantity1 * semiGood.TCMaterial;
            resource = rawMaterialQuantity1 * semiGood.TCResources;
            varOh = rawMaterialQuantity1 * semiGood.TCVarOH;
            overal = rawMaterialQuantity1 * semiGood.TCTotal;

            heder.ATLFixOH += fixedOh;
            heder.ATLMaterial += materail;
            heder.ATLResources += resource;
            heder.ATLVarOH += varOh;
            heder.ATLTotal += overal;

            heder.TCTotal += overal;
            heder.TCVarOH += varOh;
            heder.TCResources += resource;
            heder.TCMaterial += materail;
            heder.TCFixOH += fixedOh;
        }

        /// <summary>
        /// Same as AddCostToATL, but the scaled TC amounts go into the LL level, so a component's
        /// whole rolled cost shows up as LL on the receiver.
        /// </summary>
        public static void AddCostToLL(this IRolledPrice heder, IRolledPrice semiGood, double rawMaterialQuantity)
        {
            decimal rawMaterialQuantity1 = (decimal)rawMaterialQuantity;
            decimal fixedOh, materail, resource, varOh, overal;

            fixedOh = rawMaterialQuantity1 * semiGood.TCFixOH;
            materail = rawMaterialQuantity1 * semiGood.TCMaterial;
            resource = rawMaterialQuantity1 * semiGood.TCResources;
            varOh = rawMaterialQuantity1 * semiGood.TCVarOH;
            overal = rawMaterialQuantity1 * semiGood.TCTotal;

            heder.LLFixOH += fixedOh;
            heder.LLMaterial += materail;
            heder.LLResources += resource;
            heder.LLVarOH += varOh;
            heder.LLTotal += overal;

            heder.TCTotal += overal;
            heder.TCVarOH += varOh;
            heder.TCResources += resource;
            heder.TCMaterial += materail;
            heder.TCFixOH += fixedOh;
        }

        /// <summary>
        /// Unlike AddCostToATL and AddCostToLL, this reads the semi-good's CA fields rather than
        /// its TC and scales them into CA and TC. Negative CA amounts therefore lower heder's TC.
        /// </summary>
        public static void AddCostToCA(this IRolledPrice heder, IRolledPrice semiGood, double rawMaterialQuantity)
        {
            decimal rawMaterialQuantity1 = (decimal)rawMaterialQuantity;
            decimal fixedOh, materail, resource, varOh, overal;

            fixedOh = rawMaterialQuantity1 * semiGood.CAFixOH;
            materail = rawMaterialQuantity1 * semiGood.CAMaterial;
            resource = rawMaterialQuantity1 * semiGood.CAResources;
            varOh = rawMaterialQuantity1 * semiGood.CAVarOH;
            overal = rawMaterialQuantity1 * semiGood.CATotal;

            heder.CAFixOH += fixedOh;
            heder.CAMaterial += materail;
            heder.CAResources += resource;
            heder.CAVarOH += varOh;
            heder.CATotal += overal;

            heder.TCTotal += overal;
            heder.TCVarOH += varOh;
            heder.TCResources += resource;
            heder.TCMaterial += materail;
            heder.TCFixOH += fixedOh;
        }

        /// <summary>
        /// Books the scaled TC amounts of semiGood into three levels: ATL, TC and CA. Example:
        /// quantity 1 and semiGood.TCTotal 8 add 8 to each of ATLTotal, TCTotal and CATotal.
        /// </summary>
        public static void AddItemCostForCoproduct(this IRolledPrice heder, IRolledPrice semiGood, double rawMaterialQuantity)
        {
            decimal rawMaterialQuantity1 = (decimal)rawMaterialQuantity;
            decimal fixedOh, materail, resource, varOh, overal;

            fixedOh = rawMaterialQuantity1 * semiGood.TCFixOH;
            materail = rawMaterialQuantity1 * semiGood.TCMaterial;
            resource = rawMaterialQuantity1 * semiGood.TCResources;
            varOh = rawMaterialQuantity1 * semiGood.TCVarOH;
            overal = rawMaterialQuantity1 * semiGood.TCTotal;

            heder.ATLFixOH += fixedOh;
            heder.ATLMaterial += materail;
            heder.ATLResources += resource;
            heder.ATLVarOH += varOh;
            heder.ATLTotal += overal;

            heder.TCTotal += overal;
            heder.TCVarOH += varOh;
            heder.TCResources += resource;
            heder.TCMaterial += materail;
            heder.TCFixOH += fixedOh;

            heder.CATotal += overal;
            heder.CAVarOH += varOh;
            heder.CAResources += resource;
            heder.CAMaterial += materail;
            heder.CAFixOH += fixedOh;
        }

        /// <summary>
        /// The key combines the item code and revision of the BOM header with the given cost
        /// category. The overloads below do the same for component, co-product and scrap lines.
        /// </summary>
        public static ItemCostingKey GetCostingKey(this IBillOfMaterial billOfMaterial, string costCategory)
        {
            return new ItemCostingKey(billOfMaterial.U_ItemCode, billOfMaterial.U_Revision, costCategory);
        }

        public static ItemCostingKey GetCostingKey(this IBillOfMaterialItems billOfMaterial, string costCategory)
        {
            return new ItemCostingKey(billOfMaterial.U_ItemCode, billOfMaterial.U_Revision, costCategory);
        }

        public static ItemCostingKey GetCostingKey(this IBillOfMaterialCoProducts billOfMaterial, string costCategory)
        {
            return new ItemCostingKey(billOfMaterial.U_ItemCode, billOfMaterial.U_Revision, costCategory);
        }

        public static ItemCostingKey GetCostingKey(this IBillOfMaterialScraps billOfMaterial, string costCategory)
        {
            return new ItemCostingKey(billOfMaterial.U_ItemCode, billOfMaterial.U_Revision, costCategory);
        }

        /// <summary>
        /// Item keys hold only the item code and revision, with no cost category.
        /// </summary>
        public static ItemKey GetItemKey(this IBillOfMaterialItems billOfMaterial)
        {
            return new ItemKey(billOfMaterial.U_ItemCode, billOfMaterial.U_Revision);
        }

        public static ItemKey GetItemKey(this IBillOfMaterial billOfMaterial)
        {
            return new ItemKey(billOfMaterial.U_ItemCode, billOfMaterial.U_Revision);
        }

        /// <summary>
        /// When the item has a bill of material, returns the U_RtgCode of the first routing whose
        /// U_IsRollUpDefault is exactly "Y", compared case-sensitively. Otherwise, or when no
        /// routing is flagged, returns an empty string.
        /// </summary>
        public static string GetDefaultRoutingCode(this IItemCostingEntry item)
        {
            // Checked first so that BillOfMaterial is read only when HasBillOfMaterial reports
            // one.
            if (item.HasBillOfMaterial())
            {
                if (item.BillOfMaterial.Routings.Where(p => p.U_IsRollUpDefault == "Y").Any())
                {
                    // When several routings are flagged, the first in enumeration order wins. The
                    // routings are enumerated twice, once by Any and once by First.
                    return item.BillOfMaterial.Routings.Where(p => p.U_IsRollUpDefault == "Y").First().U_RtgCode;
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Copies the twenty cost fields, five categories for each of ATL, CA, LL and TC, and
        /// nothing else. CopyFrom, by contrast, also copies identity and routing fields.
        /// </summary>
        public static void CopyRolledCostsFrom(this IRolledPrice destination, IRolledPrice source)
        {
            destination.ATLFixOH = source.ATLFixOH;
            destination.ATLMaterial = source.ATLMaterial;
            destination.ATLResources = source.ATLResources;
            destination.ATLTotal = source.ATLTotal;
            destination.ATLVarOH = source.ATLVarOH;
            destination.CAFixOH = source.CAFixOH;
            destination.CAMaterial = source.CAMaterial;
            destination.CAResources = source.CAResources;
            destination.CATotal = source.CATotal;
            destination.CAVarOH = source.CAVarOH;
            destination.LLFixOH = source.LLFixOH;
            destination.LLMaterial = source.LLMaterial;
            destination.LLResources = source.LLResources;
            destination.LLTotal = source.LLTotal;
            destination.LLVarOH = source.LLVarOH;
            destination.TCFixOH = source.TCFixOH;
            destination.TCMaterial = source.TCMaterial;
            destination.TCResources = source.TCResources;
            destination.TCTotal = source.TCTotal;
            destination.TCVarOH = source.TCVarOH;
        }
    }


}
