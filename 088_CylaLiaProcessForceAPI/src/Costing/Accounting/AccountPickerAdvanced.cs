/*
 * Resolves the G/L accounts used in production costing, such as WIP, expenses, WIP variance and
 * WIP offset profit and loss. Each public lookup first checks whether the company uses Advanced
 * Account Determination. If it does, the lookup asks the SAPbobsCOM company service for the
 * account of a given item, warehouse, posting date and account type, after filling up to five UDF
 * criteria from the bound UDO bean or from database lookups. If it does not, the lookup reads the
 * matching column of the production accounts that AccountPicker returns. Errors are not handled
 * here; each catch rethrows them to the caller.
 */
using CylaLia.Core.DI.Database;
using static CylaLia.Core.DI.Queries.Query;
using CylaLia.Core.DI.Tools;
using CylaLia.Core.DI.Tools.Accounting;
using CylaLia.ProcessForce.API.Configuration;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Core.Structures;
using System;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Costing.Accounting
{
    /// <summary>
    /// Static helpers that rely on AccountPicker for the advanced-determination switch, the
    /// standard production account query and the production transaction type.
    /// </summary>
    public class AccountPickerAdvanced : AccountPicker
    {
        #region Service


        /// <summary>
        /// Selects the appropriate accounts for a service item recognizing Advanced Account Determination setting as well
        /// </summary>
        /// <param name="Token">Connection Token</param>
        /// <param name="ItemCode">Service Item Code</param>
        /// <param name="ParentItemCode">Parent Item Code of the service</param>
        /// <param name="ParentWhs">Parent Warehouse</param>
        /// <param name="ItemWhsCode">Child Warehouse</param>
        /// <param name="postingDate">Posting date</param>
        /// <param name="WIPAcct">Returns WIP Accoun</param>
        /// <param name="ExpansesAcct">Returns Expenses Account</param>
        /// <returns>Returns true when the accounts were selected</returns>
        public static bool GetServiceAccts(string Token, string ItemCode, string ParentItemCode, string ParentWhs, string ItemWhsCode, DateTime postingDate, out string WIPAcct, out string ExpansesAcct, IUDOChildBean bean)
        {
            // Always returns true when no exception is thrown, so the boolean never reports a
            // lookup that found nothing; an empty account comes back through the out parameters
            // instead.
            try
            {
                if (IsAdvancedAccountDeterminationEnabled(Token))
                {
                    GetAdvAccount(Token, ParentItemCode, ParentWhs, ItemCode, ItemWhsCode, postingDate, SAPbobsCOM.InventoryAccountTypeEnum.iatInventory, bean);
                    WIPAcct = GetAdvAccount(Token, ParentItemCode, ParentWhs, ItemCode, ItemWhsCode, postingDate, SAPbobsCOM.InventoryAccountTypeEnum.iatWip, bean);
                    // The expenses account passes the service item and its warehouse as both master
                    // and component, so it is keyed to the service whichever transaction type is set.
                    ExpansesAcct = GetAdvAccount(Token, ItemCode, ItemWhsCode, ItemCode, ItemWhsCode, postingDate, SAPbobsCOM.InventoryAccountTypeEnum.iatExpenses, bean);
                    return true;

                }

                // The standard path takes both accounts from one production-accounts row keyed by
                // the parent and service item pairs.
                var acct = AccountPicker.GetProductionAccounts(Token, ParentItemCode, ParentWhs, ItemCode, ItemWhsCode);
                WIPAcct = acct.VipAcct;
                ExpansesAcct = acct.ExpensesAct;
                return true;
            }
            catch (Exception ex)
            {
                throw;
            }

        }


        #endregion
        #region Component Issue
        /// <summary>
        /// Returns the WIP account credited when a component is issued; which pair decides the
        /// advanced account is chosen by the transaction-type overload of GetAdvAccount.
        /// </summary>
        public static string GetIssueAccount(string masterItemCode, string masterWhsCode, string itemCode, string whsCode, string Token, DateTime postingDate, IUDOChildBean bean)
        {
            try
            {
                if (AccountPicker.IsAdvancedAccountDeterminationEnabled(Token))
                {
                    return GetAdvAccount(Token, masterItemCode, masterWhsCode, itemCode, whsCode, postingDate, SAPbobsCOM.InventoryAccountTypeEnum.iatWip, bean);
                }
                return GetProductionAccounts(Token, masterItemCode, masterWhsCode, itemCode, whsCode).VipAcct;
            }
            catch (Exception ex)
            {
                throw;
            }

        }
        #endregion

        #region Receipt
        /// <summary>
        /// Receipt of the master item alone: the advanced path sends the master pair directly,
        /// whatever the transaction type is.
        /// </summary>
        public static string GetReceiptAccount(string MasterItemCode, string MasterWhsCode, DateTime postingDate, string Token, IUDOChildBean bean)
        {
            try
            {
                if (IsAdvancedAccountDeterminationEnabled(Token))
                {
                    return GetAdvAccount(Token, MasterItemCode, MasterWhsCode, postingDate, SAPbobsCOM.InventoryAccountTypeEnum.iatWip, bean);
                }
                // The standard query needs both a master and a component pair, so the master pair
                // is passed in both positions.
                return GetProductionAccounts(Token, MasterItemCode, MasterWhsCode, MasterItemCode, MasterWhsCode).VipAcct;
            }
            catch (Exception ex)
            {
                throw;
            }

        }

        /// <summary>
        /// Unlike the overload above, this one lets the production transaction type choose between
        /// the master and component pairs on the advanced path.
        /// </summary>
        public static string GetReceiptAccount(string MasterItemCode, string MasterWhsCode, string ItemCode, string whsCode, DateTime postingDate, string Token, IUDOChildBean bean)
        {
            try
            {
                if (IsAdvancedAccountDeterminationEnabled(Token))
                {
                    return GetAdvAccount(Token, MasterItemCode, MasterWhsCode, ItemCode, whsCode, postingDate, SAPbobsCOM.InventoryAccountTypeEnum.iatWip, bean);
                }

                return GetProductionAccounts(Token, MasterItemCode, MasterWhsCode, ItemCode,whsCode).VipAcct;
            }
            catch (Exception ex)
            {
                throw;
            }

        }


        #endregion


        #region Variance

        public static string GetVarianceAccount(string Token, string MasterItemCode, string MasterWhsCode, string ItemCode, string whsCode, DateTime postingDate, IUDOChildBean bean)
        {

            try
            {
                if (IsAdvancedAccountDeterminationEnabled(Token))
                {
                    // The standard path reads VipVarianceAcct rather than VipAcct from the same
                    // production-accounts row.
                    return GetAdvAccount(Token, MasterItemCode, MasterWhsCode, ItemCode, whsCode, postingDate, SAPbobsCOM.InventoryAccountTypeEnum.iatWipVariance, bean);
                }
                return GetProductionAccounts(Token, MasterItemCode, MasterWhsCode, ItemCode, whsCode).VipVarianceAcct;
            }
            catch (Exception ex)
            {
                throw;
            }
        }
        #endregion

        #region IUO
        /// <summary>
        /// Returns an empty string if not defined, a value otherwise
        /// </summary>
        public static string GetOffsetWIPPLAccount(string ParentItemCode, string ParentWhsCode, string ComponentItemCode, string ComponentWhsCode, DateTime postingDate, string Token, IUDOChildBean bean)
        {
            try
            {
                if (IsAdvancedAccountDeterminationEnabled(Token))
                {
                    return GetAdvAccount(Token, ParentItemCode, ParentWhsCode, postingDate, SAPbobsCOM.InventoryAccountTypeEnum.iatWipOffsetProfitAndLoss, bean);
                }
                // The standard path queries the production accounts directly, because the
                // WipOffset column is read by name from the recordset.
                using (CTRecordset rs = CylaLia.Core.DI.Queries.Query.Queries.GetProductionAccounts(Token, ParentItemCode, ParentWhsCode, ComponentItemCode, ComponentWhsCode))
                {
                    // When the query finds no row, the result is an empty string, which gives the
                    // behaviour described in the summary.
                    return rs.RecordCount > 0 ? (string)rs.Fields.Item("WipOffset").Value : string.Empty;
                }
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Sends one item and warehouse pair to the ERP's advanced G/L determination. The overloads
        /// and the public lookups all end here.
        /// </summary>
        public static string GetAdvAccount(string Toke, string ItemCode, string whsCode, DateTime postingDate, SAPbobsCOM.InventoryAccountTypeEnum type, IUDOChildBean bean)
        {
            try
            {
                SAPbobsCOM.CompanyService coSrv = CylaLia.Core.Connection.ConnectionHolder.GetCompany(Toke).GetCompanyService();
                SAPbobsCOM.AdvancedGLAccountParams par = coSrv.GetDataInterface(SAPbobsCOM.CompanyServiceDataInterfaces.csdiAdvancedGLAccountParams) as SAPbobsCOM.AdvancedGLAccountParams;
                // ItemCode and Warehouse must be set before CalculateUDF runs, because
                // database-sourced UDF values are looked up with these parameter values.
                par.AccountType = type;
                par.ItemCode = ItemCode;
                par.Warehouse = whsCode;

                par.PostingDate = postingDate;

                // The UDF definitions come from the company's account settings for this token.
                // Each definition says which UDF slot to fill and where its value comes from.
                var udfDefinitions = CompanySettingsManager.GetSettings<AccountCompanySettings>(Toke).GetUDFDefinitions();
                CalculateUDF(Toke,udfDefinitions, par,bean);

                SAPbobsCOM.AdvancedGLAccountReturnParams ret = coSrv.GetAdvancedGLAccount(par);
                // The account code is copied out before the COM objects are released, because
                // after release the return object can no longer be read.
                var result = ret.AccountCode;
                Memory.ReleaseComObject(new Object[] { ret, par, coSrv });

                return result;
            }
            catch (Exception ex)
            {
                throw;
            }

        }

        /// <summary>
        /// For each definition, a Required entry takes its value from the UDO bean and any other
        /// entry takes it from the database. A later definition with the same UDFNr overwrites an
        /// earlier one.
        /// </summary>
        public static void CalculateUDF(string token, List<AccountCompanySettings.AdvGLDeterminationUDFInfo> udfDefinitions, SAPbobsCOM.AdvancedGLAccountParams par, IUDOChildBean bean)
        {

            try
            {
                foreach (var item in udfDefinitions)
                {
                    if (item.Required)
                        FillUDF(par, GetValueFromUdo(item, bean), item.UDFNr);
                    else
                        FillUDF(par, GetValueFromDB(token, item, par), item.UDFNr);
                }
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Maps the zero-based UDFNr to the one-based UDF property, for example UDFNr 2 sets UDF3.
        /// Numbers outside 0 to 4 are ignored, and that slot keeps whatever value it had.
        /// </summary>
        private static void FillUDF(SAPbobsCOM.AdvancedGLAccountParams par, string value, int uDFNr)
        {
            switch (uDFNr)
            {
                case 0:
                    par.UDF1 = value;
                    break;
                case 1:
                    par.UDF2 = value;
                    break;
                case 2:
                    par.UDF3 = value;
                    break;
                case 3:
                    par.UDF4 = value;
                    break;
                case 4:
                    par.UDF5 = value;
                    break;

                default:
                    break;
            }
        }

        private static string GetValueFromDB(string token, AccountCompanySettings.AdvGLDeterminationUDFInfo item, SAPbobsCOM.AdvancedGLAccountParams par)
        {
            // Each table is queried by its key column, using the item, warehouse or business
            // partner already placed on the parameters. An unknown table name yields an empty
            // string.
            switch (item.TableName)
            {
                case "OITM":
                    return QueryManager.ExecuteSimpleQuery<String>(token, "OITM", item.FieldName, "ItemCode", par.ItemCode);
                case "OWHS":
                    return QueryManager.ExecuteSimpleQuery<String>(token, "OWHS", item.FieldName, "WhsCode", par.Warehouse);
                case "OCRD":
                    // Without a business partner code on the parameters there is nothing to look
                    // up, so the case falls through to the empty string after the switch.
                    if (!string.IsNullOrEmpty(par.BPCode))
                        return QueryManager.ExecuteSimpleQuery<String>(token, "OCRD", item.FieldName, "CardCode", par.BPCode);
                    break;
                case "OITB":
                    // Item group fields need two queries: first the item's group number from OITM,
                    // then the requested field from OITB for that group.
                    var itemGroup = QueryManager.ExecuteSimpleQuery<int>(token, "OITM", "ItmsGrpCod", "ItemCode", par.ItemCode);
                    return QueryManager.ExecuteSimpleQuery<String>(token, "OITB", item.FieldName, "ItmsGrpCod", itemGroup);
                default:
                    return "";
            }

            return "";
        }

        private static string GetValueFromUdo(AccountCompanySettings.AdvGLDeterminationUDFInfo item, IUDOChildBean bean)
        {
            // With no bean, a Required UDF is sent as an empty string rather than failing.
            if (bean == null)
                return string.Empty;

            // The bean is treated as a ChildBeans editor, so that its own field dictionary and its
            // parent UDO can both be reached.
            var editor = bean as ChildBeans;
            FieldDictionary udfs = editor.FieldDictionary;
            // OINV fields are read from the parent UDO's field dictionary, and all other tables
            // from the child's.
            if (item.TableName == "OINV")
                udfs = (editor.BaseUdo as UDOBean).FieldDictionary;
            // A field name missing from the chosen dictionary gives an empty string.
            if (udfs.ContainsKey(item.FieldName))
                return udfs[item.FieldName].Value;

            return string.Empty;


        }

        /// <summary>
        /// Which item and warehouse pair is sent to the ERP depends on the company's production
        /// transaction type: Component sends the component pair, MasterItem sends the master pair,
        /// as AccountPicker does.
        /// Any other type yields an empty string rather than an account.
        /// </summary>
        public static String GetAdvAccount(string Token, string MasterItemCode, string MasterWhsCode, string ItemCode, string whsCode, DateTime postingDate, SAPbobsCOM.InventoryAccountTypeEnum type, IUDOChildBean bean)
        {
            try
            {
                // Reduces the two-pair request to the single-pair overload, so the other pair is
                // dropped and never reaches the ERP.
                switch (AccountPicker.GetproductionTransactionType(Token))
                {
                    case ProductionWipType.Component:
                        return GetAdvAccount(Token, ItemCode, whsCode, postingDate, type, bean);
                    case ProductionWipType.MasterItem:
                        return GetAdvAccount(Token, MasterItemCode, MasterWhsCode, postingDate, type, bean);

                    default:
                        // Callers such as GetIssueAccount and GetVarianceAccount return this value
                        // unchanged, so they also yield an empty account for an unmatched
                        // transaction type.
                        return string.Empty;
                }
            }
            catch (Exception ex)
            {
                throw;
            }

        }
        #endregion
    }
}
