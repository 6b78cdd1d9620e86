/*
 * Resolves general ledger accounts for production postings by choosing which item and warehouse
 * the lookup uses. GetproductionTransactionType reads the UseProdWip setting from the OADM table,
 * and each routing overload switches on that result. When it is Component, the component's
 * ItemCode and whsCode are used; otherwise the master item's codes are used. The setting is
 * queried again on every routing call, so a change to it applies to the next lookup.
 */
using System;

using CylaLia.BaseLayer.DI;
using CylaLia.Core2.Connection;
using CylaLia.Core2.DI.Database;

namespace CylaLia.Core2.DI.Tools.Accounting
{
    public partial class AccountPicker
    {
        /// <summary>
        /// Picks the item and warehouse pair, then hands it to the three-argument overload. For
        /// example, with UseProdWip "Y" the component's ItemCode and whsCode are passed; with any
        /// other value, MasterItemCode and MasterWhsCode are passed.
        /// </summary>
        public static string GetCostsByTypeAccount(String MasterItemCode, String MasterWhsCode, string ItemCode, String whsCode, String Token)
        {
           
            try
            {
                switch (GetproductionTransactionType(Token))
                {
                   
                    case ProductionWipType.Component:
                        {
                            return GetCostsByTypeAccount(ItemCode, whsCode, Token);
                        }
                    case ProductionWipType.MasterItem:
                        {
                            return GetCostsByTypeAccount(MasterItemCode, MasterWhsCode,  Token);
                        }
                    default:
                        {
                            return "";
                        }
                }
            }
            catch (Exception )
            {               
                throw;
            }         
        }
        
        /// <summary>
        /// Reads the first field of the single-column OADM query. Only the exact, case-sensitive
        /// string "Y" maps to Component, so "y", "N" or an empty value all yield MasterItem.
        /// </summary>
        public static ProductionWipType GetproductionTransactionType(String Token)
        {
           
            try
            {
                QueryManager quOADM = new QueryManager();
                quOADM.SimpleTableName = "OADM";
                quOADM.SetSimpleResultFields("UseProdWip");
                var rsOADM = quOADM.ExecuteSimpleParameters(Token);
                string uprodwip = rsOADM.Fields.Item(0).Value;
                // The value has already been copied into uprodwip, so the recordset can be cleaned
                // up before the comparison.
                rsOADM.CleanMemory();
                return uprodwip == "Y" ? ProductionWipType.Component : ProductionWipType.MasterItem;                
            }
            catch (Exception )
            {            
                throw;
            }            
        }

        /// <summary>
        /// Builds the parameter object for advanced account determination and asks the company
        /// service which account applies to this item, warehouse, posting date and account type.
        /// The connection is found by token through ConnectionHolder.
        /// </summary>
        public static string GetAdvAccount(String Toke, string ItemCode, string whsCode, DateTime postingDate, InventoryAccountTypeEnum type)
        {
                           
            try
            {
                Company Company = ConnectionHolder.GetCompany(Toke);
                CompanyService CS = Company.GetCompanyService();
                AdvancedGLAccountParams adGLp = CS.GetDataInterface(CompanyServiceDataInterfaces.csdiAdvancedGLAccountParams) as AdvancedGLAccountParams;
                adGLp.AccountType = type;
                adGLp.ItemCode = ItemCode;
                adGLp.Warehouse = whsCode;
                adGLp.PostingDate = postingDate;
                var response = CS.GetAdvancedGLAccount(adGLp);
                // AccountCode is copied out before the release on the next line, so the string
                // stays available to return.
                var account = response.AccountCode;
                // Only the response, the parameter object and the company service are released
                // here; the Company obtained from ConnectionHolder is not.
                Memory.ReleaseComObject(response, adGLp, CS);
                return account;               
            }
            catch (Exception )
            {              
                throw;
            }
          
        }
        /// <summary>
        /// Applies the same routing as GetCostsByTypeAccount and passes postingDate and type
        /// through unchanged to the five-argument overload.
        /// </summary>
        public static string GetAdvAccount(String Token,String MasterItemCode, String MasterWhsCode, string ItemCode, String whsCode, DateTime postingDate, InventoryAccountTypeEnum type )
        {
            try
            {
                switch (GetproductionTransactionType(Token))
                {
                    case ProductionWipType.Component:
                        {

                            return GetAdvAccount(Token, ItemCode, whsCode, postingDate, type);
                        }
                    case ProductionWipType.MasterItem:
                        {
                            return GetAdvAccount( Token, MasterItemCode, MasterWhsCode, postingDate, type);
                        }
                    default:
                        {
                            return string.Empty;
                        }
                }
            }
            catch (Exception )
            {
                throw;
            }

        }

        /// <summary>
        /// Uses the same item and warehouse choice for settlement costs, delegating the chosen pair
        /// to the three-argument GetSettlementCostsByTypeAccount.
        /// </summary>
        public static string GetSettlementCostsByTypeAccount(String MasterItemCode, String MasterWhsCode, string ItemCode, String whsCode, String Token)
        {

            try
            {
                switch (GetproductionTransactionType(Token))
                {

                    case ProductionWipType.Component:
                        {
                            return GetSettlementCostsByTypeAccount(ItemCode, whsCode, Token);
                        }
                    case ProductionWipType.MasterItem:
                        {
                            return GetSettlementCostsByTypeAccount(MasterItemCode, MasterWhsCode, Token);
                        }
                    default:
                        {
                            return "";
                        }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}
