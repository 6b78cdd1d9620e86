/*
 * Checks the item's revision rows against BOMs, open MORs and open documents, and throws
 * CannotSetRevisionAsObsoleteException with a translated message at the first conflict it finds. A
 * row takes part only when IsRowFilled() is true. The checks run in a fixed order, so only the
 * first failing rule is reported. ConvertDate separately trims a date string to its first ten
 * characters.
 */
using CylaLia.ProcessForce.API.Core;
using System;
using System.Linq;
using PostSharp.Patterns.Diagnostics;
using System.Collections.Generic;
using CylaLia.ProcessForce.API.Exceptions;
using static CylaLia.ProcessForce.API.Queries.Query;
using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.Core.DI.Tools;
using CylaLia.Core.Translations;
using CylaLia.ProcessForce.API.Queries.ItemDetails.Models;
using CylaLia.Core.DI.Attributes;

namespace CylaLia.ProcessForce.API.Documents.ItemDetails
{
    /// <inheritdoc />
    internal partial class ItemDetails : UDOBean, IItemDetails
    {
        /// <inheritdoc />
        public void ValidateRevisonStatuses()
        {
            // Fetched once; the rows are filtered below by their ParentRevision.
            IReadOnlyCollection<ComponentDefinition> components = ItemDetailsQueries.GetObsoleteComponentsForBom(this.Token, U_ItemCode);

            // Any filled row whose status is not Obsolete counts here, including statuses other
            // than Active.
            var activeRevision = this.Revisions.Where(p => p.IsRowFilled() && p.U_Status != RevisionStatus.Obsolete).Select(p => p.U_Code).ToArray();
            // For example, with components under revisions "A" and "B" and only "A" not obsolete,
            // just the "A" rows remain.
            var activeRevisionBomComponents = components.Where(p => activeRevision.Contains(p.ParentRevision)).ToArray();
            if (activeRevisionBomComponents.Any())
            {
                // Each entry reads "component:revision in parent", and the entries are joined with
                // commas.
                var componentList = string.Join(",", activeRevisionBomComponents.Select(p => $"{p.ComponentItemCode}:{p.ComponentRevision} in {p.ParentRevision}"));
                var parentRevision = string.Join(",", activeRevisionBomComponents.Select(p => p.ParentRevision).Distinct());
                throw new CannotSetRevisionAsObsoleteException(Translation.GetTranslatedMessage("CT_PF_ItemDetails_RevisionStatusBomAsComponentValidation", parentRevision, componentList));
            }

            // All later checks run only when at least one filled row is marked Obsolete.
            if (this.Revisions.Any(p => p.IsRowFilled() && p.U_Status == RevisionStatus.Obsolete))
            {
                var obsoleteRevisions = this.Revisions.Where(p => p.IsRowFilled() && p.U_Status == RevisionStatus.Obsolete).Select(p => p.U_Code).ToArray();
                // Keeps BOMs that use this item as a component at one of the revisions being made
                // obsolete.
                var obsoleteBomComponents = ItemDetailsQueries.GetActiveBomRevisionsByCOmponentItemCode(Token, U_ItemCode).Where(p => obsoleteRevisions.Contains(p.ComponentRevision)).ToArray();
                if (obsoleteBomComponents.Any())
                {
                    var bom = string.Join(",", obsoleteBomComponents.Select(p => $"{p.ParentItemCode}:{p.ParentRevision}"));
                    var parentRevision = string.Join(",", obsoleteBomComponents.Select(p => p.ComponentRevision).Distinct());
                    throw new CannotSetRevisionAsObsoleteException(Translation.GetTranslatedMessage("CT_PF_ItemDetails_RevisionStatusBomAsComponentValidationObsolete", parentRevision, bom));
                }

                //mors
                var mors = ItemDetailsQueries.GetOpenedMorsByRevision(Token, U_ItemCode).Where(p => obsoleteRevisions.Contains(p.Revision));
                // mors is not materialized, so Any and the two joins below each enumerate the
                // filtered result again.
                if (mors.Any())
                {

                    var docNums = string.Join(",", mors.Select(p => p.AggregatedDocEntries));
                    var parentRevision = string.Join(",", mors.Select(p => p.Revision).Distinct());
                    throw new CannotSetRevisionAsObsoleteException(Translation.GetTranslatedMessage("CT_PF_ItemDetails_RevisionStatusMorIsActiveValidation", parentRevision, docNums));
                }

                // This runs after the MOR check, and it needs a row that is exactly Active; other
                // non-obsolete statuses do not satisfy it.
                if (!this.Revisions.Any(p => p.IsRowFilled() && p.U_Status == RevisionStatus.Active))
                {
                    throw new CannotSetRevisionAsObsoleteException(Translation.GetTranslatedMessage("CT_PF_ItemDetails_RevisionStatusAtleastOneActive"));
                }

                // Uses the same message key as the earlier MOR check, so both cases show the same
                // text to the user.
                var componentMors = ItemDetailsQueries.GetOpenedMorsByRevisionComponent(Token, U_ItemCode).Where(p => obsoleteRevisions.Contains(p.Revision));
                if (componentMors.Any())
                {
                    var docNums = string.Join(",", componentMors.Select(p => p.AggregatedDocEntries));
                    var parentRevision = string.Join(",", componentMors.Select(p => p.Revision).Distinct());
                    throw new CannotSetRevisionAsObsoleteException(Translation.GetTranslatedMessage("CT_PF_ItemDetails_RevisionStatusMorIsActiveValidation", parentRevision, docNums));
                }
                // Runs one count query per obsolete revision and stops at the first one with open
                // documents, naming only that revision.
                foreach (string obsoleteRev in obsoleteRevisions)
                {
                    if (ItemDetailsQueries.GetCountOpenedDocumentsForObsoleteRevision(Token, U_ItemCode, obsoleteRev) > 0)
                    {
                        throw new CannotSetRevisionAsObsoleteException(Translation.GetTranslatedMessage("CT_PF_ItemDetails_ObsoleteRevisionExistInActiveDocuments", obsoleteRev));
                    }
                }
            }
        }

        /// <inheritdoc />
        public string ConvertDate(string value)
        {
            // Values shorter than ten characters cannot hold the ten-character prefix returned
            // below.
            if (string.IsNullOrEmpty(value) || value.Length < 10)
                return string.Empty;
            try
            {
                var emptyDate = new DateTime(1899, 12, 30);
                var date = new DateTime();
                // The TryParse result is ignored; when parsing fails, date stays at DateTime's
                // default, which differs from emptyDate, so the prefix is still returned.
                DateTime.TryParse(value, out date);
                if (date == emptyDate)
                    return string.Empty;
                // Returns the input's own first ten characters, not a reformatted date, so the
                // format follows the input.
                return value.Substring(0, 10);
            }
            catch
            {
                return string.Empty;
            }
        }
    }
}
