/*
 * Validation and normalization steps for a bill of materials, kept in this part of the class. They
 * read the header fields, the child collections (items, scraps, co-products, routing operations,
 * their resources and relations) and Token, and they query the database through QueryManager or
 * item utility helpers. Most checks stop processing by throwing an exception with a translated
 * message. An inactive alternative resource only raises a status bar warning, and only under a UI
 * connection. The issue type helpers change filled rows in place instead of rejecting them.
 */
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Enumerators;
using System;
using CylaLia.Core.DI.Database;
using System.Linq;
using CylaLia.Core.Exceptions;
using CylaLia.Core.Translations;
using CylaLia.Core.DI.Tools;
using CylaLia.Core.DI.Attributes;
using CylaLia.Core.Connection;
using CylaLia.ProcessForce.API.Tools;
using SAPbouiCOM;

namespace CylaLia.ProcessForce.API.Documents.BillOfMaterials
{
    internal partial class BillOfMaterial :
        ExtendedUDO,
        IBillOfMaterial
    {
        #region Validations
        private void ValidateInactiveResources()
        {
            var defaultResources = RoutingOperationResources.Where(r => r.U_IsDefault == "Y" && !string.IsNullOrEmpty(r.U_RscCode)).Select(p => p.U_RscCode).ToList();
            if (defaultResources.Count > 0)
            {
                var qm = new QueryManager();

                qm.SimpleTableName = "@CT_PF_ORSC";
                qm.SetSimpleWhereFields("U_RscCode", "U_Activity");
                qm.SetSimpleResultFields("U_RscCode");
                using (var rs = qm.ExecuteSimpleParameters(Token, QueryManager.GenerateSqlInStatment(defaultResources), "U"))
                {
                    if (rs.RecordCount > 0)
                    {
                        // Only the first returned code is named, even if several default resources
                        // match.
                        throw new Exception(string.Format(CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_DefaultResourceIsUnActive"), rs.Fields.Item(0).Value));
                    }
                }
            }
            var nondefaultResources = RoutingOperationResources.Where(r => r.U_IsDefault == "N" && !string.IsNullOrEmpty(r.U_RscCode)).Select(p => p.U_RscCode).ToList();
            if (nondefaultResources.Count > 0)
            {
                var qm = new QueryManager();

                qm.SimpleTableName = "@CT_PF_ORSC";
                qm.SetSimpleWhereFields("U_RscCode", "U_Activity");
                qm.SetSimpleResultFields("U_RscCode");
                using (var rs = qm.ExecuteSimpleParameters(Token, QueryManager.GenerateSqlInStatment(nondefaultResources), "U"))
                {
                    if (rs.RecordCount > 0)
                    {
                        // Under other connection types a hit on an alternative resource produces
                        // no message and does not block.
                        if (ConnectionHolder.ConType == ConnectionType.UIDI)
                        {
                            ConnectionHolder.Application.StatusBar.SetText(
                                    string.Format(CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_AlternativeResourceIsUnActive"), rs.Fields.Item(0).Value),
                                    BoMessageTime.bmt_Medium,
                                    BoStatusBarMessageType.smt_Warning);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// The header item code is compared against every item, scrap and co-product code, ignoring
        /// case and skipping empty codes. For example, header "abc" and a scrap line "ABC" give
        /// true. An empty header code always gives false.
        /// </summary>
        private bool ValidateIfHeaderIsPresentInItemsScrapsOrCoproducts()
        {
            if (!string.IsNullOrEmpty(U_ItemCode))
            {
                return Items.Select(x => x.U_ItemCode).Concat(Scraps.Select(x => x.U_ItemCode).Concat(CoProducts.Select(x => x.U_ItemCode))).Any(z => !string.IsNullOrEmpty(z) && z.Equals(U_ItemCode, StringComparison.InvariantCultureIgnoreCase)); ;
            }
            return false;
        }
        /// <summary>
        /// Reads InvntItem for the header item from OITM and returns true only when the value is
        /// "Y".
        /// </summary>
        private bool IsStockItem()
        {
            var qm = new QueryManager();
            qm.SimpleTableName = "OITM";
            qm.SetSimpleResultFields("InvntItem");
            qm.SetSimpleWhereFields("ItemCode");
            using (var invItemRs = qm.ExecuteSimpleParameters(Token, U_ItemCode))
            {
                // The value is read from the current row without checking RecordCount first.
                return invItemRs.Fields.Item("InvntItem").Value == "Y";
            }
        }
        /// <summary>
        /// Only filled rows are touched. Any issue type other than exactly "B", "M" or "F" becomes
        /// "M". For example, "X", an empty value or lowercase "m" all end up as "M".
        /// </summary>
        private void NormalizeIssueTypesForItem()
        {
            foreach (var item in Items.Where(p => (p as ChildBeans).IsRowFilled()))
            {
                if (!IsValiIssueType(item.U_IssueType))
                {
                    item.U_IssueType = "M";
                }
            }

        }
        /// <summary>
        /// The comparison is case-sensitive. Null or empty returns false, so such rows get the
        /// default type from the callers.
        /// </summary>
        private bool IsValiIssueType(string type)
        {
            if (string.IsNullOrEmpty(type))
            {
                return false;

            }
            return type.Equals("B") || type.Equals("M") || type.Equals("F");
        }
        /// <summary>
        /// Applies the same rule as the item lines, first to co-products and then to scraps.
        /// </summary>
        private void NormalizeIssueTypeForScrapsAndCoproducts()
        {
            foreach (var item in CoProducts.Where(p => (p as ChildBeans).IsRowFilled()))
            {
                if (!IsValiIssueType(item.U_IssueType))
                {
                    item.U_IssueType = "M";
                }
            }

            foreach (var item in Scraps.Where(p => (p as ChildBeans).IsRowFilled()))
            {
                if (!IsValiIssueType(item.U_IssueType))
                {
                    item.U_IssueType = "M";
                }
            }
        }
        /// <summary>
        /// Runs only when the production type is External. A phantom header item is rejected
        /// outright.
        /// </summary>
        private void ValidateSubcontracting()
        {
            if (U_ProdType == ProductionType.External)
            {
                if (CylaLia.Core.DI.Tools.ItemUtils.IsPahntomItem(Token, U_ItemCode))
                {
                    throw new UDOException(CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_BOM_ExternalPhantomBlock"), UdoTableName);
                }

                // At least one item line must have a code, be marked as a subcontracting receipt
                // item and pass IsNotStockAndPPurchaseItem. Zero such lines throws. This count
                // does not filter on IsRowFilled.
                if (Items.Count(p => !string.IsNullOrEmpty(p.U_ItemCode) && p.U_SubRecepitItem == YesNoType.Yes && API.Tools.ItemUtils.IsNotStockAndPPurchaseItem(Token, p.U_ItemCode)) < 1)
                {
                    throw new UDOException(CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_BOM_SubCntrItemVal"), UdoTableName);
                }
            }
        }
        /// <summary>
        /// Works in two passes over filled operations flagged as having relations. The first pass
        /// rejects any with relation type None, reporting the first one's code and sequence. The
        /// second pass requires every non-starting operation to have at least one relation row
        /// whose U_BaseLine equals its U_LineNum.
        /// </summary>
        private void ValidateAdvancedOperationRelations()
        {
            var recordsWithoutType = RoutingOperations.Where(p => (p as ChildBeans).IsRowFilled() && p.U_HasRelations == YesNoType.Yes && p.U_RelationType == OperationRelationType.None);

            if (recordsWithoutType.Any())
            {
                var firstRecordWithoutType = recordsWithoutType.First();
                throw new UDOException(CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_AdvanceRelationValidationHasRelation", firstRecordWithoutType.U_OprCode, firstRecordWithoutType.U_OprSequence), UdoTableName);
            }

            foreach (var opr in RoutingOperations.Where(p => (p as ChildBeans).IsRowFilled() && p.U_HasRelations == YesNoType.Yes && p.U_RelationType != OperationRelationType.StartingOperation))
            {
                if (!RoutingsOperationRelation.Any(p => p.U_BaseLine == opr.U_LineNum))
                {
                    throw new UDOException(CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_AdvanceRelationValidationHasNoChilds", opr.U_OprCode, opr.U_OprSequence), UdoTableName);
                }
            }
        }
        /// <summary>
        /// The codes of filled operations are checked by ItemUtils.ValidateOperations. Only the
        /// first error message is passed on, and it is null when Errors is empty.
        /// </summary>
        private void ValidateOperations()
        {
            var operations = RoutingOperations.Where(p => (p as ChildBeans).IsRowFilled()).Select(p => p.U_OprCode);
            var result = API.Tools.ItemUtils.ValidateOperations(Token, operations);
            if (!result.Success)
            {
                throw new UDOException(result.Errors.FirstOrDefault()?.Message, UdoTableName);
            }
        }
        /// <summary>
        /// Works the same way as ValidateOperations, but checks the resource codes of filled
        /// routing resource rows.
        /// </summary>
        private void ValidateResources()
        {
            var resources = RoutingOperationResources.Where(p => (p as ChildBeans).IsRowFilled()).Select(p => p.U_RscCode);
            var result = API.Tools.ItemUtils.ValidateResources(Token, resources);
            if (!result.Success)
            {
                throw new UDOException(result.Errors.FirstOrDefault()?.Message, UdoTableName);
            }
        }
        #endregion
    }
}
