/*
 * Removes routing child rows that have lost their parent, and checks item revisions on the bill of
 * material's lines and header. RemoveAloneChilds walks seven routing child collections and deletes
 * every filled row for which HasParent reports false, working from the highest position downward.
 * ValidateRevisions first requires a revision on each Items, CoProducts, Scraps and Phantoms row
 * that has an item code, throwing a translated UDOException that names the first offender. It then
 * builds ItemRevisionInfo records for filled item, coproduct and scrap rows plus the header item,
 * passes them to ValidateItemAndRevisionsForBom, and turns the first reported error into an
 * exception.
 */
using CylaLia.Core.Exceptions;
using CylaLia.Core.Translations;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.BillOfMaterials.Extensions;
using static CylaLia.ProcessForce.API.Tools.ItemUtils;
using System;
using System.Linq;

namespace CylaLia.ProcessForce.API.Documents.BillOfMaterials
{
    internal partial class BillOfMaterial : ExtendedUDO, IBillOfMaterial
    {
        /// <summary>
        /// Deletes filled rows whose HasParent is false from each routing collection in turn, using
        /// the same collect-sort-delete pattern for every collection.
        /// </summary>
        private void RemoveAloneChilds()
        {
            // Only rows where IsRowFilled is true are candidates, so unfilled rows stay. Positions
            // are gathered into a list with ToList before any DelRowAtPos call, so the collection
            // is not enumerated while it is being modified.
            var rowsToRemove = RoutingOperations.Where(p => (p as ChildBeans).IsRowFilled() && !p.HasParent()).Select(p => (p as ChildBeans).CurrentPos).ToList();
            // Sort followed by Reverse yields descending positions. For positions 2 and 5, row 5
            // is deleted before row 2, so a shift caused by removing row 2 cannot change which row
            // position 5 refers to.
            rowsToRemove.Sort();
            rowsToRemove.Reverse();
            foreach (var row in rowsToRemove)
            {
                RoutingOperations.DelRowAtPos(row);
            }

            // Same pruning for operation resources.
            var rowsToRemoveResources = RoutingOperationResources.Where(p => (p as ChildBeans).IsRowFilled() && !p.HasParent())
                .Select(p => (p as ChildBeans).CurrentPos).ToList();
            rowsToRemoveResources.Sort();
            rowsToRemoveResources.Reverse();
            foreach (var row in rowsToRemoveResources)
            {
                RoutingOperationResources.DelRowAtPos(row);
            }

            // Same pruning for operation properties.
            var rowsToRemovePropertiesOperation = RoutingOperationProperties.Where(p => (p as ChildBeans).IsRowFilled() && !p.HasParent()).Select(p => (p as ChildBeans).CurrentPos).ToList();
            rowsToRemovePropertiesOperation.Sort();
            rowsToRemovePropertiesOperation.Reverse();
            foreach (var row in rowsToRemovePropertiesOperation)
            {
                RoutingOperationProperties.DelRowAtPos(row);
            }

            // Same pruning for operation resource properties.
            var rowsToRemovePropertiesResource = RoutingsOperationResourceProperties
                .Where(p => (p as ChildBeans).IsRowFilled() && !p.HasParent()).Select(p => (p as ChildBeans).CurrentPos).ToList();
            rowsToRemovePropertiesResource.Sort();
            rowsToRemovePropertiesResource.Reverse();
            foreach (var row in rowsToRemovePropertiesResource)
            {
                RoutingsOperationResourceProperties.DelRowAtPos(row);
            }

            // Same pruning for operation relations.
            var rowsToDeleteRelations = RoutingsOperationRelation.Where(p => (p as ChildBeans).IsRowFilled() && !p.HasParent()).Select(p => (p as ChildBeans).CurrentPos).ToList();
            rowsToDeleteRelations.Sort();
            rowsToDeleteRelations.Reverse();
            foreach (var row in rowsToDeleteRelations)
            {
                RoutingsOperationRelation.DelRowAtPos(row);
            }

            // Same pruning for operation input/output rows.
            var rowsToDeleteInputOutput = RoutingsOperationInputOutput.Where(p => (p as ChildBeans).IsRowFilled() && !p.HasParent()).Select(p => (p as ChildBeans).CurrentPos).ToList();
            rowsToDeleteInputOutput.Sort();
            rowsToDeleteInputOutput.Reverse();
            foreach (var row in rowsToDeleteInputOutput)
            {
                RoutingsOperationInputOutput.DelRowAtPos(row);
            }

            // Same pruning for input/output properties, the last collection handled.
            var rowsToDeleteInputOutputProperties = RoutingsOperationInputOutputProperties
                .Where(p => (p as ChildBeans).IsRowFilled() && !p.HasParent())
                .Select(p => (p as ChildBeans).CurrentPos).ToList();
            rowsToDeleteInputOutputProperties.Sort();
            rowsToDeleteInputOutputProperties.Reverse();
            foreach (var row in rowsToDeleteInputOutputProperties)
            {
                RoutingsOperationInputOutputProperties.DelRowAtPos(row);
            }
        }

        /// <summary>
        /// The add flag is not read here; it is only forwarded to ValidateItemAndRevisionsForBom.
        /// </summary>
        private void ValidateRevisions(bool add)
        {

            // Rows with an empty item code are ignored. A row with a code but a null or empty
            // revision fails the check.
            var itemsWithoutRevision = Items.Where(p => !string.IsNullOrEmpty(p.U_ItemCode) && string.IsNullOrEmpty(p.U_Revision));

            if (itemsWithoutRevision.Any())
            {
                // Only the first offending row appears in the message. Later rows, and the
                // coproduct, scrap and phantom checks, are not reached once this throws.
                var firstItemWithoutRevision = itemsWithoutRevision.First();
                var message = Translation.GetTranslatedMessage("CT_PF_BOMORT_ItemWithoutRevision", firstItemWithoutRevision.U_ItemCode);
                throw new UDOException(message, UdoTableName);
            }

            var coproductsWithoutRevision = CoProducts.Where(p => !string.IsNullOrEmpty(p.U_ItemCode) && string.IsNullOrEmpty(p.U_Revision));
            if (coproductsWithoutRevision.Any())
            {
                var firstCoproductWithoutRevision = coproductsWithoutRevision.First();
                var message = Translation.GetTranslatedMessage("CT_PF_BOMORT_CoproductWithoutRevision", firstCoproductWithoutRevision.U_ItemCode);
                throw new UDOException(message, UdoTableName);
            }

            var scrapsWithoutRevision = Scraps.Where(p => !string.IsNullOrEmpty(p.U_ItemCode) && string.IsNullOrEmpty(p.U_Revision));
            if (scrapsWithoutRevision.Any())
            {
                var firstScrapWithoutRevision = scrapsWithoutRevision.First();
                var message = Translation.GetTranslatedMessage("CT_PF_BOMORT_ScrapWithoutRevision", firstScrapWithoutRevision.U_ItemCode);
                throw new UDOException(message, UdoTableName);
            }

            // Phantoms are checked only for a missing revision here; they are not added to the
            // list sent for full validation below.
            var phantomsWithoutRevision = Phantoms.Where(p => !string.IsNullOrEmpty(p.U_ItemCode) && string.IsNullOrEmpty(p.U_Revision));
            if (phantomsWithoutRevision.Any())
            {
                var firstPhantomWithoutRevision = phantomsWithoutRevision.First();
                var message = Translation.GetTranslatedMessage("CT_PF_BOMORT_PhantomWithoutRevision", firstPhantomWithoutRevision.U_ItemCode);
                throw new UDOException(message, UdoTableName);
            }

            // trans is used as a format string taking item code, revision, sequence and a type
            // label, in that order.
            var trans = Translation.GetTranslatedMessage("CT_PF_ItemRevisionsValidationMessage");
            var itemstrans = Translation.GetTranslatedMessage("CostedBillOfMaterialsForm_TypeColumnValidValue_RawMaterial");
            var coproducttrans = Translation.GetTranslatedMessage("CostedBillOfMaterialsForm_TypeColumnValidValue_Coproduct");
            var scrapstrans= Translation.GetTranslatedMessage("CostedBillOfMaterialsForm_TypeColumnValidValue_Scrap");

            // Union drops entries that compare equal under ItemRevisionInfo's equality, so
            // duplicate lines may be validated once. Every record is built with the same "ACT"
            // literal and two nulls.
            var items = Items
                .Where(p => (p as ChildBeans).IsRowFilled())
                .Select(p => new ItemRevisionInfo(p.U_ItemCode, p.U_Revision, string.Format(trans, p.U_ItemCode, p.U_Revision, p.U_Sequence, itemstrans),
                    "ACT", null, null))
                .Union(CoProducts
                    .Where(p => (p as ChildBeans).IsRowFilled())
                    .Select(p => new ItemRevisionInfo(p.U_ItemCode, p.U_Revision, string.Format(trans, p.U_ItemCode, p.U_Revision, p.U_Sequence, coproducttrans),
                        "ACT", null, null)
                    )
                )
                .Union(Scraps
                    .Where(p => (p as ChildBeans).IsRowFilled())
                    .Select(p => new ItemRevisionInfo(p.U_ItemCode, p.U_Revision, string.Format(trans, p.U_ItemCode, p.U_Revision, p.U_Sequence, scrapstrans),
                        "ACT", null, null)
                    )
                )
                .ToArray();

            // The header item is appended with sequence "0" and the untranslated label "FinalGood"
            // instead of a translated type name.
            var final_items = items.Union(new ItemRevisionInfo[]
            {
                new ItemRevisionInfo(this.U_ItemCode, this.U_Revision, string.Format(trans, this.U_ItemCode, this.U_Revision, "0", "FinalGood"), "ACT", null, null) // FinalGood
            }).ToArray();

            // Receives the combined lines together with the header code and revision.
            var validationResult = ValidateItemAndRevisionsForBom(this.Token, final_items, this.U_ItemCode, this.U_Revision, add);
            if (validationResult.Success == false)
            {
                // If Success is false but Errors is empty, FirstOrDefault returns null and the
                // exception is created with a null message.
                throw new UDOException(validationResult.Errors.FirstOrDefault()?.Message, UdoTableName);
            }
        }
    }
}
