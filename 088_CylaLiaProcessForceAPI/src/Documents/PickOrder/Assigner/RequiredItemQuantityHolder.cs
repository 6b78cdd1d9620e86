/*
 * Keeps a running picked quantity for each required-item line number and writes the totals back
 * onto a pick order. Build it with the line numbers first, because SetPickedQuantity only accepts
 * keys that are already present. Call SetPickedQuantity as picks arrive, then call
 * UpdateRequiredItemsPickedQuantity to copy the totals onto the matching RequiredItems lines.
 */
using PostSharp.Patterns.Diagnostics;using System;
using System.Collections.Generic;
namespace CylaLia.ProcessForce.API.Documents.PickOrder.Assigner
{
    public class RequiredItemQuantityHolder
    {
        private Dictionary<int, double> requiredItemsPickedQuantity;

        public RequiredItemQuantityHolder()
        {
            requiredItemsPickedQuantity = new Dictionary<int, double>();
        }

        /// <summary>
        /// Starts every listed line at 0; a line number repeated in the list makes Dictionary.Add
        /// throw ArgumentException.
        /// </summary>
        public RequiredItemQuantityHolder(List<int> requiredItemsLineNumbers)
        {
            requiredItemsPickedQuantity = new Dictionary<int, double>();
            foreach (int requiredItemId in requiredItemsLineNumbers)
            {
                requiredItemsPickedQuantity.Add(requiredItemId, 0);
            }            
        }        
        

        public bool SetPickedQuantity(int requiredItemLineNo, double quantityValue)
        {
            
try
            {
                if (requiredItemsPickedQuantity.ContainsKey(requiredItemLineNo))
                {
                    requiredItemsPickedQuantity[requiredItemLineNo] += quantityValue;
                    return true;
                }
                else
                    return false;                

            }
            catch (Exception exc)
            {                
                throw;
            }
        }

        /// <summary>
        /// Returns 0 for an unknown line, so a caller cannot tell it apart from a registered line
        /// that has nothing picked yet.
        /// </summary>
        public double GetPickedQuantity(int requiredItemLineNo)
        {
            
try
            {
                if (requiredItemsPickedQuantity.ContainsKey(requiredItemLineNo))
                    return requiredItemsPickedQuantity[requiredItemLineNo];
                else
                    return 0;
            }
            catch (Exception exc)
            {
                
throw;
            }
        }


        public bool UpdateRequiredItemsPickedQuantity(IPickOrder udo)
        {
            

try
            {
                if (udo != null)
                {
                    foreach (int requiredItemId in requiredItemsPickedQuantity.Keys)
                    {
                        for (int line = 0; line < udo.RequiredItems.Count; line++)
                        {
                            // Moves to row line before its U_LineNum is compared.
                            udo.RequiredItems.SetCurrentLine(line);
                            if (udo.RequiredItems.U_LineNum == requiredItemId)

                            {
                                ((CylaLia.ProcessForce.API.Documents.PickOrder.PickOrderRequiredItems)(udo.RequiredItems)).FieldDictionary.SetValueWithoutHandling("U_PickedQty", 0.0);
                                ((CylaLia.ProcessForce.API.Documents.PickOrder.PickOrderRequiredItems)(udo.RequiredItems)).FieldDictionary.SetValueWithoutHandling("U_PickedQty", ((CylaLia.ProcessForce.API.Documents.PickOrder.PickOrderRequiredItems)(udo.RequiredItems)).U_PickedQty + requiredItemsPickedQuantity[requiredItemId]);
                                // Stops at the first row whose U_LineNum matches, so later rows
                                // with the same number are not updated.
                                break;
                            }
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                // Any failure is wrapped, with the original exception kept as InnerException.
                throw new Exception("An error occurred while Picked Quantities for Required Itemns were updating.", exc);
            }
            // Also reached when udo is null, in which case nothing is written.
            return true;
        }
    }
}
