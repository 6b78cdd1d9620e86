/*
 * Compares two lists of MRP recommendations, answers whether they match, and leaves text about the
 * differences in ErrorMessage. For each entry of the base list, IsRecommendationsEquqls looks up a
 * partner in the other list by a key: item, release date, due date, document type, revision,
 * warehouse and target warehouse. It then checks the pair field by field with
 * IsRecommendationLinesEquals, and checks their links position by position with
 * IsRecommendationLinesLinksEquals. The two helpers report back through a shared ref string that
 * the main method copies into ErrorMessage with the line index. ErrorMessage is cleared at the
 * start of each comparison, so it only describes the most recent call.
 */
namespace CylaLia.ProcessForce.API.Tools.MRP.Data
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public class MRPResultsComparer
    {
        /// <summary>
        /// Starts empty; IsRecommendationsEquqls clears it and then fills it while comparing, so
        /// read it only after that method returns false.
        /// </summary>
        public string ErrorMessage { get; set; } = string.Empty;

        /// <summary>
        /// Returns true only if every base entry finds a keyed partner whose fields and links
        /// match. Matched partners stay in the list, so base [A, A] against other [A, B] matches
        /// both A entries to the same A, and B is never examined. A false result therefore relies
        /// on the count check to notice extra entries.
        /// </summary>
        public bool IsRecommendationsEquqls(List<Recomendations> baseRecommendations,
            List<Recomendations> comparerRecommendations)
        {
            try
            {
                var result = true;
                ErrorMessage = string.Empty;

                // When both lists are null or empty they are equal. When only the base list is
                // empty, the method falls through, and the count check below reports the mismatch.
                if (baseRecommendations is null || baseRecommendations.Count == 0)
                {
                    if (comparerRecommendations is null || comparerRecommendations.Count == 0)
                        return true;
                }

                // Equal counts are required before any entry is matched. Null on only one side
                // also ends up in the else branch.
                if (baseRecommendations != null && comparerRecommendations != null &&
                    baseRecommendations.Count == comparerRecommendations.Count)
                    for (var i = 0; i < baseRecommendations.Count; i++)
                    {
                        var tempOutMessage = string.Empty;
                        // The key compares the dates including their time part. Entries that
                        // differ only by time of day are therefore reported as not found, although
                        // IsRecommendationLinesEquals would compare only the calendar day.
                        var comparerRecomendation = comparerRecommendations.Where(p =>
                            p.ItemCode == baseRecommendations[i].ItemCode &&
                            p.ReleaseDate == baseRecommendations[i].ReleaseDate &&
                            p.DueDate == baseRecommendations[i].DueDate &&
                            p.DocType == baseRecommendations[i].DocType &&
                            p.Revision == baseRecommendations[i].Revision &&
                            p.WhsCode == baseRecommendations[i].WhsCode &&
                            p.ToWhsCode == baseRecommendations[i].ToWhsCode).FirstOrDefault();
                        // A partner with an empty ItemCode counts as not found, the same as no
                        // match at all.
                        if (comparerRecomendation != null && !string.IsNullOrEmpty(comparerRecomendation.ItemCode))
                        {
                            if (!IsRecommendationLinesEquals(baseRecommendations[i], comparerRecomendation,
                                    ref tempOutMessage))
                            {
                                ErrorMessage += string.Format("Recommendation Line {0} - {1}\n", i, tempOutMessage);
                                result = false;
                            }

                            // The same tempOutMessage is passed on. If the field check failed,
                            // "Different links count" is appended after the field text. Otherwise
                            // the links check resets the message per link.
                            if (!IsRecommendationLinesLinksEquals(baseRecommendations[i], comparerRecomendation,
                                    ref tempOutMessage))
                            {
                                ErrorMessage += string.Format("Recommendation Line {0} - {1}\n", i, tempOutMessage);
                                result = false;
                            }
                        }
                        else
                        {
                            // Assigns instead of appending, so ErrorMessage then holds only this
                            // line and drops any text added for earlier lines.
                            ErrorMessage = string.Format("Cannot find recommendation: {0} {1} {2}",
                                baseRecommendations[i].ItemCode,
                                baseRecommendations[i].DocType,
                                baseRecommendations[i].ReleaseDate);
                            result = false;
                        }
                    }
                else
                {
                    // Covers unequal counts and also the case where exactly one of the lists is
                    // null.
                    ErrorMessage = "Different recommendation count";
                    result = false;
                }

                return result;
            }
            catch (Exception)
            {
                // Rethrows the caught exception unchanged, with its stack trace kept.
                throw;
            }
        }

        /// <summary>
        /// Links are paired by index, not by key, so the same links in a different order count as
        /// different. Both sides null or empty counts as equal. One null side, or counts that
        /// differ, returns false at once.
        /// </summary>
        private bool IsRecommendationLinesLinksEquals(Recomendations baseRecommendation,
            Recomendations comparerRecommendation, ref string tempOutMessage)
        {
            var result = true;
            if (baseRecommendation.Links is null || baseRecommendation.Links.Count == 0)
                if (comparerRecommendation.Links is null || comparerRecommendation.Links.Count == 0)
                    return true;
            if (baseRecommendation.Links is null || comparerRecommendation.Links is null ||
                baseRecommendation.Links.Count != comparerRecommendation.Links.Count)
            {
                tempOutMessage += string.Format("Different links count", Array.Empty<object>());
                return false;
            }

            for (var i = 0; i < baseRecommendation.Links.Count; i++)
            {
                // The message is cleared before each link. After the loop it describes only the
                // last link, while result still records failures from earlier links.
                tempOutMessage = string.Empty;
                if (!IsLinksEquals(baseRecommendation.Links[i], comparerRecommendation.Links[i], ref tempOutMessage))
                {
                    tempOutMessage += string.Format("Links Line {0} - {1}\n", i, tempOutMessage);
                    result = false;
                }
            }

            return result;
        }

        /// <summary>
        /// Checks DocEntry, DocType, InverntoryQty, ItemCode, LineNum and RevisionCode in that
        /// order. It stops at the first difference and overwrites the message with that single
        /// field's values.
        /// </summary>
        private bool IsLinksEquals(RecomendationsLink baseRecommendationLink,
            RecomendationsLink comparerRecommendationLink, ref string tempOutMessage)
        {
            if (baseRecommendationLink.DocEntry != comparerRecommendationLink.DocEntry)
            {
                tempOutMessage = string.Format("DocEntry differences {0} - {1}",
                    baseRecommendationLink.DocEntry, comparerRecommendationLink.DocEntry);
                return false;
            }

            if (baseRecommendationLink.DocType != comparerRecommendationLink.DocType)
            {
                tempOutMessage = string.Format("DocType differences {0} - {1}",
                    baseRecommendationLink.DocType, comparerRecommendationLink.DocType);
                return false;
            }

            if (baseRecommendationLink.InverntoryQty != comparerRecommendationLink.InverntoryQty)
            {
                tempOutMessage = string.Format("InverntoryQty differences {0} - {1}",
                    baseRecommendationLink.InverntoryQty, comparerRecommendationLink.InverntoryQty);
                return false;
            }

            if (baseRecommendationLink.ItemCode != comparerRecommendationLink.ItemCode)
            {
                tempOutMessage = string.Format("ItemCode differences {0} - {1}",
                    baseRecommendationLink.ItemCode, comparerRecommendationLink.ItemCode);
                return false;
            }

            if (baseRecommendationLink.LineNum != comparerRecommendationLink.LineNum)
            {
                tempOutMessage = string.Format("LineNum differences {0} - {1}",
                    baseRecommendationLink.LineNum, comparerRecommendationLink.LineNum);
                return false;
            }

            if (baseRecommendationLink.RevisionCode != comparerRecommendationLink.RevisionCode)
            {
                tempOutMessage = string.Format("RevisionCode differences {0} - {1}",
                    baseRecommendationLink.RevisionCode, comparerRecommendationLink.RevisionCode);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Stops at the first differing field, so the message names one field even if several
        /// differ. When the partner came from the key lookup, the DocType, ItemCode, Revision,
        /// WhsCode, ToWhsCode and date checks always pass, because the key already required them to
        /// be equal.
        /// </summary>
        private bool IsRecommendationLinesEquals(Recomendations baseRecommendation,
            Recomendations comparerRecommendation, ref string tempOutMessage)
        {
            // Clears any text left in the ref string, so a passing check leaves it empty.
            tempOutMessage = string.Empty;
            if (baseRecommendation.DocType != comparerRecommendation.DocType)
            {
                tempOutMessage = string.Format("DocType differences {0} - {1}",
                    baseRecommendation.DocType,
                    comparerRecommendation.DocType);
                return false;
            }

            // Only the calendar day is compared. A due date of 10:00 against 15:00 on the same day
            // passes here.
            if (baseRecommendation.DueDate.Date != comparerRecommendation.DueDate.Date)
            {
                tempOutMessage = string.Format("DueDate differences {0} - {1}",
                    baseRecommendation.DueDate,
                    comparerRecommendation.DueDate);
                return false;
            }

            if (baseRecommendation.ItemCode != comparerRecommendation.ItemCode)
            {
                tempOutMessage = string.Format("ItemCode differences {0} - {1}",
                    baseRecommendation.ItemCode,
                    comparerRecommendation.ItemCode);
                return false;
            }

            if (baseRecommendation.ReleaseDate.Date != comparerRecommendation.ReleaseDate.Date)
            {
                tempOutMessage = string.Format("ReleaseDate differences {0} - {1}",
                    baseRecommendation.ReleaseDate,
                    comparerRecommendation.ReleaseDate);
                return false;
            }

            if (baseRecommendation.Revision != comparerRecommendation.Revision)
            {
                tempOutMessage = string.Format("Revision differences {0} - {1}",
                    baseRecommendation.Revision,
                    comparerRecommendation.Revision);
                return false;
            }

            // Unlike DueDate and ReleaseDate above, this value is compared directly with != and
            // not reduced with .Date first.
            if (baseRecommendation.InternalLeadDate != comparerRecommendation.InternalLeadDate)
            {
                tempOutMessage = string.Format("InternalLeadDate differences {0} - {1}",
                    baseRecommendation.InternalLeadDate,
                    comparerRecommendation.InternalLeadDate);
                return false;
            }

            // The check is skipped when either CardCode is null or empty, so an empty code against
            // a filled one still passes.
            if (!string.IsNullOrEmpty(baseRecommendation.CardCode) &&
                !string.IsNullOrEmpty(comparerRecommendation.CardCode)
                && baseRecommendation.CardCode != comparerRecommendation.CardCode)
            {
                tempOutMessage = string.Format("CardCode differences {0} - {1}",
                    baseRecommendation.CardCode,
                    comparerRecommendation.CardCode);
                return false;
            }

            // Same rule as CardCode: a difference counts only when both names are filled in.
            if (!string.IsNullOrEmpty(baseRecommendation.CardName) &&
                !string.IsNullOrEmpty(comparerRecommendation.CardName) &&
                baseRecommendation.CardName != comparerRecommendation.CardName)
            {
                tempOutMessage = string.Format("CardName differences {0} - {1}",
                    baseRecommendation.CardName,
                    comparerRecommendation.CardName);
                return false;
            }

            if (baseRecommendation.WhsCode != comparerRecommendation.WhsCode)
            {
                tempOutMessage = string.Format("WhsCode differences {0} - {1}",
                    baseRecommendation.WhsCode,
                    comparerRecommendation.WhsCode);
                return false;
            }

            if (baseRecommendation.InvUOM != comparerRecommendation.InvUOM)
            {
                tempOutMessage = string.Format("InvUOM differences {0} - {1}",
                    baseRecommendation.InvUOM,
                    comparerRecommendation.InvUOM);
                return false;
            }

            if (baseRecommendation.PurchaseOUM != comparerRecommendation.PurchaseOUM)
            {
                tempOutMessage = string.Format("PurchaseOUM differences {0} - {1}",
                    baseRecommendation.PurchaseOUM,
                    comparerRecommendation.PurchaseOUM);
                return false;
            }

            if (baseRecommendation.InventoryQty != comparerRecommendation.InventoryQty)
            {
                tempOutMessage = string.Format("InventoryQty differences {0} - {1}",
                    baseRecommendation.InventoryQty,
                    comparerRecommendation.InventoryQty);
                return false;
            }

            if (baseRecommendation.PurchaseQty != comparerRecommendation.PurchaseQty)
            {
                tempOutMessage = string.Format("PurchaseQty differences {0} - {1}",
                    baseRecommendation.PurchaseQty,
                    comparerRecommendation.PurchaseQty);
                return false;
            }

            // Price must be exactly equal, with no tolerance.
            if (baseRecommendation.Price != comparerRecommendation.Price)
            {
                tempOutMessage = string.Format("Price differences {0} - {1}",
                    baseRecommendation.Price,
                    comparerRecommendation.Price);
                return false;
            }

            if (baseRecommendation.Currency != comparerRecommendation.Currency)
            {
                tempOutMessage = string.Format("Currency differences {0} - {1}",
                    baseRecommendation.Currency,
                    comparerRecommendation.Currency);
                return false;
            }

            if (baseRecommendation.ToWhsCode != comparerRecommendation.ToWhsCode)
            {
                tempOutMessage = string.Format("ToWhsCode differences {0} - {1}",
                    baseRecommendation.ToWhsCode,
                    comparerRecommendation.ToWhsCode);
                return false;
            }

            return true;
        }
    }
}
