/*
 * Recalculates the catch-weight boxes behind each catch item line of a business item. Stored boxes
 * that cover a line's quantity are looked up, replacement boxes are saved, and the matched boxes
 * are then deleted. Execute drives the work: it calls the recursive GetBoxesToCalculation, which
 * gathers boxes through CatchWeightManager.FindCloserBox, and the caller-supplied SaveNewBox
 * delegate, which persists the replacements. A skip list shared across the instance keeps boxes
 * already matched or created from being picked again, and AddSkipedBoxInFindCloserBox lets callers
 * extend that list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CylaLia.Base.Extensions;
using CylaLia.Connection;
using CylaLia.Tools.WMSConfiguration;
using CylaLia.WebAPI.Model.BusinessItem;
using CylaLia.Tools.Documents;

namespace CylaLia.Base.CatchWeight
{
    public class CatchWeightRecalculator
    {
        private TransactionWMS _transactionWMS { get; set; }
        private WMSConnection _conn { get; set; }
        private BusinessItem BusinessItem { get; set; }
        /// <summary>
        /// Holds the boxes FindCloserBox must ignore. Nothing here clears it, so matches and newly
        /// saved boxes stay excluded for every later line this instance processes.
        /// </summary>
        private List<SimpleBusinessItem> boxesToSkipInFindCloserBox = new List<SimpleBusinessItem>();
        /// <summary>
        /// Holds the boxes matched for the current line; they are deleted by Code and the list is
        /// emptied once that line's replacements are saved.
        /// </summary>
        private List<SimpleBusinessItem> boxesToRemoveFromDB = new List<SimpleBusinessItem>();


        public CatchWeightRecalculator(TransactionWMS transactionWMS, WMSConnection conn, BusinessItem businessItem)
        {
            _conn = conn;
            _transactionWMS = transactionWMS;
            BusinessItem = businessItem;
        }

        /// <summary>
        /// SaveNewBox receives the connection, the new box, its catch item and a flag that is true
        /// only for the surplus row; its int result becomes the box's DocEntry.
        /// </summary>
        public void Execute(Func<WMSConnection, SimpleBusinessItem, SubBusinessItemContainer, bool, int> SaveNewBox)
        {
            foreach (SubBusinessItemContainer catchItem in BusinessItem.Childs[0].Properties.Where(k => k.GetValue<bool>("IsCatchItem")))
            {
                string itemCode = catchItem.Properties.GetValue<string>("ItemCode");
                string whsCode = catchItem.Properties.GetValue<string>("WhsCode");
                List<SimpleBusinessItem> boxesToCalculation = new List<SimpleBusinessItem>();
                //Select row which do not require manual distribute weight (quantity == 0)

                foreach (SubBusinessItemContainer box in catchItem.SubLines.Where(k => k["Quantity"] != 0).ToList())
                {
                    //Get box(es) to calculations
                    if (!(box["Quantity"] == 0 || box.Properties.Exists(k => k.Name.EqualsICIC("OnDocument"))))//GetBoxesToCalculation Take only box which haven't DocEntry (!On docuement)
                    {
                        boxesToCalculation = new List<SimpleBusinessItem>();
                        // Passes skipCommit as true only for the PurchaseRetuns transaction.
                        GetBoxesToCalculation(boxesToCalculation, box, _conn, itemCode, whsCode, box["DistNumber"], box["Quantity"], _transactionWMS == TransactionWMS.PurchaseRetuns);
                        boxesToRemoveFromDB.AddRange(boxesToCalculation);
                        //Calculation
                        double packageWeight = box.GetValue<double>("QuantityCatchWeight", 1);
                        double boxQty = box["Quantity"];
                        // Example: boxQty 10 and packageWeight 2.5 give 3 packages with
                        // calcPackageQty 4, so the loop saves boxes of 4, 4 and 10 - 2*4 = 2,
                        // which add up to boxQty.
                        int numberOfPackages = (int)Math.Ceiling(packageWeight);
                        double calcPackageQty = Math.Round(boxQty / packageWeight, FormattingSapSettings.Manager.QtyPrecision);
                        // Surplus of the matched boxes over the line quantity, computed in decimal
                        // to avoid binary rounding residue; for example, matched boxes of 7 + 5 =
                        // 12 against a line of 10 give 2. A placeholder from GetBoxesToCalculation
                        // makes the sum equal boxQty, which gives 0.
                        double lastCalcPackageQty = (double)((decimal)boxesToCalculation.Sum(prp => (double)prp.Header["Quantity"]) - (decimal)boxQty);
                        // Lines not yet in the database, and any sales delivery or purchase
                        // returns request, are split into packages; other stored lines are saved
                        // as a single box.
                        if (!box.GetValue<bool>("InDb", false) || _transactionWMS == TransactionWMS.SalesDelivery || _transactionWMS == TransactionWMS.PurchaseReturnsRequest)
                        {
                            for (int i = 0; i < numberOfPackages; i++)
                            {
                                SimpleBusinessItem newBox = new SimpleBusinessItem();
                                newBox.Header["DistNumber"] = box["DistNumber"];
                                if (numberOfPackages - 1 == i)
                                {
                                    // The last package takes the remainder, so rounding
                                    // calcPackageQty does not change the line total.
                                    newBox.Header["Quantity"] = boxQty - ((numberOfPackages - 1) * calcPackageQty);

                                }
                                else
                                {
                                    newBox.Header["Quantity"] = calcPackageQty;
                                }
                                newBox.Header["DocEntry"] = SaveNewBox(_conn, newBox, catchItem, false);
                                // Saved boxes join the skip list so that later lines cannot match
                                // them.
                                boxesToSkipInFindCloserBox.Add(newBox);
                            }
                        }
                        else
                        {
                            SimpleBusinessItem newBox = new SimpleBusinessItem();
                            newBox.Header["DistNumber"] = box["DistNumber"];
                            newBox.Header["Quantity"] = box["Quantity"];
                            newBox.Header["DocEntry"] = SaveNewBox(_conn, newBox, catchItem, false);
                            boxesToSkipInFindCloserBox.Add(newBox);
                        }

                        //Additional row for missing quantity (ex. rozchodniak)
                        if (lastCalcPackageQty != 0)
                        {
                            SimpleBusinessItem newBox = new SimpleBusinessItem();
                            newBox.Header["DistNumber"] = box["DistNumber"];
                            newBox.Header["Quantity"] = lastCalcPackageQty;
                            // Saves the quantity the matched boxes held beyond boxQty as its own
                            // row, so it is still stored after those boxes are deleted.
                            newBox.Header["DocEntry"] = SaveNewBox(_conn, newBox, catchItem, true);
                        }

                        // Matched boxes are deleted only after the line's replacement boxes have
                        // been saved.
                        boxesToRemoveFromDB.ForEach(boxToRemove => CatchWeightManager.Manager.RemoveBox(_conn, boxToRemove.Header.GetValue<string>("Code")));
                        boxesToRemoveFromDB.Clear();

                    }
                }
            }
        }
        /// <summary>
        /// Registers a DocEntry so that FindCloserBox excludes it; only DocEntry is set on the
        /// stub.
        /// </summary>
        public void AddSkipedBoxInFindCloserBox(int docEntry)
        {
            SimpleBusinessItem bi = new SimpleBusinessItem();
            bi.Header["DocEntry"] = docEntry;
            boxesToSkipInFindCloserBox.Add(bi);
        }

        /// <summary>
        /// Collects boxes until their quantities reach qty, recursing on any shortfall.
        /// </summary>
        private void GetBoxesToCalculation(List<SimpleBusinessItem> boxesToCalculation, SubBusinessItemContainer box, WMSConnection conn, string itemCode, string whsCode, string distNumber, double qty, bool skipCommit = false)
        {
            //Find closer box for qty
            var newBox = CatchWeightManager.Manager.FindCloserBox(conn, boxesToSkipInFindCloserBox, itemCode, whsCode, distNumber, qty, skipCommit);

            //Box (or sum boxes quantities) don't have enought qty
            if (newBox.Header.Count == 0)
            {
                // When no box is found, a placeholder with DocEntry -1 carries the remaining qty,
                // so the collected sum equals the line quantity.
                newBox.Header["DocEntry"] = -1;
                newBox.Header["Code"] = "";
                newBox.Header["Quantity"] = qty;
                boxesToCalculation.Add(newBox);
            }
            else
            {
                if (newBox.Header.GetValue<double>("Quantity") >= qty)
                {
                    boxesToCalculation.Add(newBox);
                    boxesToSkipInFindCloserBox.Add(newBox);
                }
                else
                {
                    boxesToCalculation.Add(newBox);
                    boxesToSkipInFindCloserBox.Add(newBox);
                    // Shortfall example: a line of 10 with one found box of 6 leaves 4 to look for
                    // in the next call.
                    double newQty = (double)((decimal)box["Quantity"] - (decimal)boxesToCalculation.Sum(prp => (decimal)prp.Header["Quantity"]));
                    GetBoxesToCalculation(boxesToCalculation, box, conn, itemCode, whsCode, distNumber, newQty);
                }
            }
        }
    }
}
