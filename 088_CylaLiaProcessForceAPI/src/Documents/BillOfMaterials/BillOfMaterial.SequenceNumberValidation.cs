/*
 * Validation and calculation helpers for a bill of material. The sequence validators walk a line
 * collection by moving its current-line cursor and use a Dictionary to detect repeated sequence
 * numbers among lines that have an item code. The public GetCalculationQuantity relies on a
 * private helper for the base quantity, then splits it across the machine and subcontractor
 * resources of an operation. Other helpers copy a main machine's timing onto its tools and prune
 * resource lines whose operation code is no longer present in RoutingOperations.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.ProcessForce.API.Tools;

namespace CylaLia.ProcessForce.API.Documents.BillOfMaterials
{
    internal partial class BillOfMaterial : ExtendedUDO, IBillOfMaterial
    {
        /// <summary>
        /// Returns false once any line with an item code in Items, CoProducts or Scraps has an
        /// empty warehouse code. Lines without an item code are ignored, so empty collections give
        /// true. Phantoms are not checked here.
        /// </summary>
        public bool DoesEveryItemHasWhsCode()
        {
            if (Items.Where(p => !string.IsNullOrEmpty(p.U_ItemCode) && string.IsNullOrEmpty(p.U_WhsCode)).Count() > 0) return false;
            if (CoProducts.Where(p => !string.IsNullOrEmpty(p.U_ItemCode) && string.IsNullOrEmpty(p.U_WhsCode)).Count() > 0) return false;
            if (Scraps.Where(p => !string.IsNullOrEmpty(p.U_ItemCode) && string.IsNullOrEmpty(p.U_WhsCode)).Count() > 0) return false;
            return true;
        }

        /// <summary>
        /// Duplicates are found through Dictionary.Add throwing ArgumentException on a repeated
        /// key. For example, sequences 10, 20, 10 make the third Add throw, giving false. Lines
        /// with an empty item code are skipped, so they may share a sequence with anything.
        /// </summary>
        private bool ValidateItemsSequenceNumbers()
        {
            var dict = new Dictionary<int, string>();
            try
            {
                for (int i = 0; i < Items.Count; i++)
                {
                    // The U_ItemCode and U_Sequence reads below come from whichever line the
                    // cursor is on, so the cursor has to be set first.
                    Items.SetCurrentLine(i);
                    if (!string.IsNullOrEmpty(Items.U_ItemCode))
                    {
                        dict.Add(Items.U_Sequence, "");
                    }
                }
            }
            catch (ArgumentException)
            {
                return false;
            }
            finally
            {
                // Runs on both success and failure, leaving the cursor on the last line; with zero
                // lines the argument is -1.
                Items.SetCurrentLine(Items.Count - 1);
            }

            return true;
        }

        /// <summary>
        /// Same duplicate-key check as the items validator, applied to CoProducts, with the cursor
        /// left on the last line.
        /// </summary>
        private bool ValidateCoproductsSequenceNumbers()
        {
            var dict = new Dictionary<int, string>();
            try
            {
                for (int i = 0; i < CoProducts.Count; i++)
                {
                    CoProducts.SetCurrentLine(i);
                    if (!string.IsNullOrEmpty(CoProducts.U_ItemCode))
                    {
                        dict.Add(CoProducts.U_Sequence, "");
                    }
                }
            }
            catch (ArgumentException)
            {
                return false;
            }
            finally
            {
                CoProducts.SetCurrentLine(CoProducts.Count - 1);
            }

            return true;
        }

        /// <summary>
        /// Same duplicate-key check applied to Scraps.
        /// </summary>
        private bool ValidateScrapSequenceNumbers()
        {
            var dict = new Dictionary<int, string>();
            try
            {
                for (int i = 0; i < Scraps.Count; i++)
                {
                    Scraps.SetCurrentLine(i);
                    if (!string.IsNullOrEmpty(Scraps.U_ItemCode))
                    {
                        dict.Add(Scraps.U_Sequence, "");
                    }
                }
            }
            catch (ArgumentException)
            {
                return false;
            }
            finally
            {
                Scraps.SetCurrentLine(Scraps.Count - 1);
            }

            return true;
        }


        /// <summary>
        /// Same duplicate-key check applied to Phantoms.
        /// </summary>
        private bool ValidatePhantomsSequenceNumbers()
        {
            var dict = new Dictionary<int, string>();
            try
            {
                for (int i = 0; i < Phantoms.Count; i++)
                {
                    Phantoms.SetCurrentLine(i);
                    if (!string.IsNullOrEmpty(Phantoms.U_ItemCode))
                    {
                        dict.Add(Phantoms.U_Sequence, "");
                    }
                }
            }
            catch (ArgumentException)
            {
                return false;
            }
            finally
            {
                Phantoms.SetCurrentLine(Phantoms.Count - 1);
            }

            return true;
        }

        /// <summary>
        /// Counts filled Machine or Subcontractor resource lines for this routing and operation and
        /// divides the base quantity by that count. The divisor falls back to 1 when no such line
        /// exists. For example, a base of 120 with three machines gives 40.
        /// </summary>
        public double GetCalculationQuantity(string routingCode, int operationCode)
        {
            var tempRoutingCode = routingCode;
            var tempOperaionCode = operationCode;
            var lines = RoutingOperationResources.Where(p =>
                ((BillOfMaterialRoutingOperationResources)p).IsRowFilled() && p.U_RtgCode == tempRoutingCode && p.U_RtgOprCode == tempOperaionCode &&
                (p.U_RscType == ResourceType.Machine || p.U_RscType == ResourceType.Subcontractor)).ToArray();
            return this.GetCalucationQuantity(tempRoutingCode, tempOperaionCode) /
                   (lines.Count() == 0 ? 1 : lines.Count());
        }

        /// <summary>
        /// Starts from the header U_Quantity. If any input/output line for this routing and
        /// operation is flagged for time calculation, only the first one is used. The component
        /// line with the same base line and item code is looked up in the collection chosen by
        /// U_ItemType, and its U_Result is multiplied by U_Ratio. For example, a result of 50 with
        /// a ratio of 2 gives 100.
        /// </summary>
        private double GetCalucationQuantity(string routingCode, int operationCode)
        {
            double calculationQuantity = U_Quantity;
            var rtgopio = RoutingsOperationInputOutput.Where(p =>
                p.U_RtgCode == routingCode && p.U_RtgOprCode == operationCode &&
                p.U_InTimeCalc == YesNoType.Yes);
            // With no flagged input/output line, the header quantity is returned unchanged.
            if (rtgopio.Count() > 0)
            {
                var frstio_ = rtgopio.First();
                switch (frstio_.U_ItemType)
                {
                    case ManufacturingComponentType.Cooproduct:
                        calculationQuantity = CoProducts.FirstOrDefault(p =>
                                                  p.U_LineNum == frstio_.U_BaseLine &&
                                                  p.U_ItemCode == frstio_.U_ItemCode).U_Result *
                                              frstio_.U_Ratio;
                        break;
                    case ManufacturingComponentType.Item:
                        calculationQuantity = Items.FirstOrDefault(p =>
                                                  p.U_LineNum == frstio_.U_BaseLine &&
                                                  p.U_ItemCode == frstio_.U_ItemCode).U_Result *
                                              frstio_.U_Ratio;
                        break;
                    case ManufacturingComponentType.Phantom:
                        calculationQuantity = Phantoms.FirstOrDefault(p =>
                                                  p.U_LineNum == frstio_.U_BaseLine &&
                                                  p.U_ItemCode == frstio_.U_ItemCode).U_Result *
                                              frstio_.U_Ratio;
                        break;
                    case ManufacturingComponentType.Scrap:
                        calculationQuantity = Scraps.FirstOrDefault(p =>
                                                  p.U_LineNum == frstio_.U_BaseLine &&
                                                  p.U_ItemCode == frstio_.U_ItemCode).U_Result *
                                              frstio_.U_Ratio;
                        break;
                }
            }

            return calculationQuantity;
        }

        /// <summary>
        /// Each Tool resource takes its timing and capacity values from the first resource whose
        /// U_RscCode equals the tool's U_MachineCode within the same operation code. The match does
        /// not compare routing code.
        /// </summary>
        private void UpdateToolsProperties()
        {
            var tools = RoutingOperationResources.Where(r => r.U_RscType == ResourceType.Tool);
            foreach (var tool in tools)
            {
                var mainMachine = RoutingOperationResources.Where(rsc =>
                    rsc.U_RscCode == tool.U_MachineCode && rsc.U_RtgOprCode == tool.U_RtgOprCode).FirstOrDefault();

                // Tools without a matching machine, or whose match has an empty resource code,
                // keep their own values.
                if (mainMachine != null && !String.IsNullOrEmpty(mainMachine.U_RscCode))
                {
                    tool.U_QueueTime = mainMachine.U_QueueTime;
                    tool.U_QueueRate = mainMachine.U_QueueRate;
                    tool.U_SetupTime = mainMachine.U_SetupTime;
                    tool.U_SetupRate = mainMachine.U_SetupRate;
                    tool.U_RunTime = mainMachine.U_RunTime;
                    tool.U_RunRate = mainMachine.U_RunRate;
                    tool.U_StockTime = mainMachine.U_StockTime;
                    tool.U_StockRate = mainMachine.U_StockRate;

                    tool.U_HasCycles = mainMachine.U_HasCycles;
                    tool.U_CycleCap = mainMachine.U_CycleCap;

                    tool.U_NrOfResources = mainMachine.U_NrOfResources;
                }
            }
        }

        /// <summary>
        /// Records the positions of resource lines whose non-empty operation code matches no
        /// routing operation, using a case-insensitive comparison. Lines with an empty operation
        /// code are kept.
        /// </summary>
        private void RemoveOldOperationResourceLines()
        {
            List<int> linesToRemove = new List<int>();
            int i = 0;
            foreach (var rtgOperRsc in RoutingOperationResources)
            {
                if (!string.IsNullOrEmpty(rtgOperRsc.U_OprCode) && !RoutingOperations.Any(r =>
                        r.U_OprCode.Equals(rtgOperRsc.U_OprCode, StringComparison.InvariantCultureIgnoreCase)))
                {
                    linesToRemove.Add(i);
                }

                i++;
            }

            // Deleting from the highest position down keeps the earlier recorded positions valid.
            // For example, with positions 1 and 3, removing 1 first would shift the old 3 to 2.
            linesToRemove.Reverse();
            foreach (int tempIndex in linesToRemove)
            {
                RoutingOperationResources.DelRowAtPos(tempIndex);
            }
        }

        /// <summary>
        /// Passes the document's token and false to SynchronizeSAPBOM.
        /// </summary>
        private void SynchronizeSapBomOne()
        {
            SynchronizeSAPBOM(this.Token, false);
        }

        /// <summary>
        /// Makes the same call as SynchronizeSapBomOne.
        /// </summary>
        private void SynchronizeSapBomTwo()
        {
            SynchronizeSAPBOM(this.Token, false);
        }

        /// <summary>
        /// Because of short-circuit evaluation, the ItemUtils lookup runs only for lines that have
        /// an item code and are flagged as sub-receipt items.
        /// </summary>
        private bool IsSubReceiptPurchaseItem(IBillOfMaterialItems p)
        {
            return !String.IsNullOrEmpty(p.U_ItemCode)
                   && p.U_SubRecepitItem == YesNoType.Yes
                   && ItemUtils.IsNotStockAndPPurchaseItem(Token, p.U_ItemCode);
        }

        /// <summary>
        /// True for a default tool with a machine code when no default resource in the same routing
        /// and operation has a U_RscCode equal to that machine code. U_IsDefault is compared to the
        /// literal "Y".
        /// </summary>
        private bool IsUniqueDefaultTool(IBillOfMaterialRoutingOperationResources p)
        {
            return p.U_IsDefault.Equals("Y") && p.U_RscType == ResourceType.Tool &&
                   !String.IsNullOrEmpty(p.U_MachineCode) && !RoutingOperationResources.Any((k) =>
                       k.U_IsDefault.Equals("Y") && k.U_RtgCode == p.U_RtgCode &&
                       k.U_OprCode == p.U_OprCode &&
                       p.U_MachineCode == k.U_RscCode);
        }


        /// <summary>
        /// Matches on the tuple's string only, compared case-insensitively to the header U_WhsCode;
        /// the bool part is ignored.
        /// </summary>
        private bool IsWarehouseTupleMatch(System.Tuple<string, bool> p)
        {
            return p.Item1.Equals(U_WhsCode, StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// Performs the same comparison as IsWarehouseTupleMatch.
        /// </summary>
        private bool IsWarehouseTupleMatchSecond(System.Tuple<string, bool> p)
        {
            return p.Item1.Equals(U_WhsCode, StringComparison.InvariantCultureIgnoreCase);
        }
    }
}
