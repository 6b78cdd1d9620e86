/*
 * Fills the form's display-only data sources for an additional batch details record, after the
 * base class has filled its own. It copies three display values, computes a per-unit batch cost
 * from the OBTN batch totals, then runs one lookup each in the property and word user tables to
 * put names, units and dates onto the matching property rows. The QueryManager instance is reused
 * across all three queries, with the table, result fields and where fields set again each time.
 * Two private overloads look up this record's Code in @CT_PF_OABT by item code plus either the
 * system number or the distribution number.
 */
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Core;
using PostSharp.Patterns.Contracts;
using PostSharp.Patterns.Diagnostics;
using System;
using System.Linq;

namespace CylaLia.ProcessForce.API.Documents.AdditionalBatchDetails
{
    internal partial class AdditionalBatchDetails : UDOBean, IAdditionalBatchDetails
    {
        public override void FillAllUserDataSource(SAPbouiCOM.Form frm)
        {
            try
            {
                // The base fill runs first, so the values set below are not overwritten by it.
                base.FillAllUserDataSource(frm);
                DS_MnfDocNum = IDS_MnfDocNum;
                DS_ItemName = IDS_ItemName;
                DS_BaseDocNum= IDS_BaseDocNum;
                var qm = new QueryManager();
                qm.SimpleTableName = "OBTN";
                qm.SetSimpleWhereFields("ItemCode", "SysNumber");
                qm.SetSimpleResultFields("CostTotal", "Quantity");
                // The two parameters line up by position with the where fields, item code then
                // system number.
                using (var rs = qm.ExecuteSimpleParameters(Token, U_ItemCode, U_SysNumber))
                {
                    if (rs.RecordCount == 0)
                    {
                        // With no matching batch row the cost is shown as zero.
                        Cost = 0;
                    }
                    else
                    {
                        var costTotal = (double)rs.Fields.Item(0).Value;
                        var quantity = (double)rs.Fields.Item(1).Value;
                        // For example, CostTotal 150 and Quantity 3 give a cost of 50; a zero
                        // quantity gives 0 instead of the infinity or NaN that double division
                        // would produce.
                        Cost = quantity != 0 ? costTotal / quantity : 0;
                    }
                }

                //Get Properites Data
                qm.SimpleTableName = "@CT_PF_OIPR";
                qm.SetSimpleResultFields("U_PrpCode", "U_UoM", "U_PrpName", "UpdateDate", "CreateDate");
                qm.SetSimpleWhereFields("U_PrpCode");
                // Only filled rows are sent. The query is lazy, so Any and the IN-list builder
                // each enumerate it, and a code used on several rows can appear more than once.
                var props = Properties.Where(p => ((p as AdditionalBatchDetailsProperties).IsRowFilled())).Select(k => k.U_PrpCode);
                if (props.Any())
                {
                    // A single query fetches every requested property code at once through an IN
                    // list.
                    using (var rs = qm.ExecuteSimpleParameters(Token, QueryManager.GenerateSqlInStatment(props)))
                    {


                        for (int i = 0; i < rs.RecordCount; i++)
                        {
                            // Several rows can share one property code, so each matching row gets
                            // the same name, unit and dates.
                            var PropertiesToFill = Properties.Where(p => p.U_PrpCode == rs.Fields.Item("U_PrpCode").Value);
                            var PrpName = (string)rs.Fields.Item("U_PrpName").Value;
                            var PrpUoM = (string)rs.Fields.Item("U_UoM").Value;
                            // Dates are formatted as yyyyMMdd, and a null date becomes an empty
                            // string.
                            string PrpUpdateDate = rs.Fields.Item("UpdateDate").Value != null ? rs.Fields.Item("UpdateDate").Value.ToString("yyyyMMdd") : string.Empty;
                            string PrpAddDate = rs.Fields.Item("CreateDate").Value != null ? rs.Fields.Item("CreateDate").Value.ToString("yyyyMMdd") : string.Empty;

                          
                            foreach (AdditionalBatchDetailsProperties p in PropertiesToFill)
                            {
                                p.DS_PrpName = PrpName;
                                p.DS_PrpUoM = PrpUoM;
                                p.DS_PrpUpdateDate = PrpUpdateDate;
                                p.DS_PrpAddDate = PrpAddDate;
                            }
                            // Without this step every pass would read the first record again.
                            rs.MoveNext();
                        }
                    }
                }

                //Get Words Data
                qm.SimpleTableName = "@CT_PF_OWRD";
                qm.SetSimpleResultFields("U_WordName", "U_WordCode");
                qm.SetSimpleWhereFields("U_WordCode");
                // Union drops duplicates, so a code used both as a word code and as an actual word
                // value is requested only once.
                props = Properties.Where(p => !string.IsNullOrEmpty(p.U_ActualWordValue)).Select(k => k.U_ActualWordValue).Union(Properties.Where(p => !string.IsNullOrEmpty(p.U_WordCode)).Select(k => k.U_WordCode));
                if (props.Any())
                {
                    using (var rs = qm.ExecuteSimpleParameters(Token, QueryManager.GenerateSqlInStatment(props)))
                    {
                        for (int i = 0; i < rs.RecordCount; i++)
                        {
                            string WordName = rs.Fields.Item("U_WordName").Value;
                            string WordCode = rs.Fields.Item("U_WordCode").Value;
                            // Each row is checked on both codes, so one word record can set the
                            // word name, the active word name, or both on the same row.
                            foreach (AdditionalBatchDetailsProperties p in Properties)
                            {
                                if (p.U_WordCode == WordCode)
                                {
                                    p.DS_WordName = WordName;
                                }
                                if (p.U_ActualWordValue == WordCode)
                                {
                                    p.DS_ActiveWordName = WordName;
                                }
                            }
                            rs.MoveNext();
                        }
                    }
                }

            }
            catch(Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// This overload matches on the integer system number, and the value comes from the first
        /// record of the result.
        /// </summary>
        private String GetAdtCode(string ic, int sys)
        {
            var qm = new QueryManager();
            qm.SimpleTableName = "@CT_PF_OABT";
            qm.SetSimpleResultFields("Code");
            qm.SetSimpleWhereFields("U_ItemCode", "U_SysNumber");
            using (var rs = qm.ExecuteSimpleParameters(Token, ic, sys)) { return rs.Fields.Item("Code").Value; }
        }


        /// <summary>
        /// This overload takes a string and matches it against U_DistNumber rather than the system
        /// number.
        /// </summary>
        private String GetAdtCode(string ic, string sys)
        {
            var qm = new QueryManager();
            qm.SimpleTableName = "@CT_PF_OABT";
            qm.SetSimpleResultFields("Code");
            qm.SetSimpleWhereFields("U_ItemCode", "U_DistNumber");
            using (var rs = qm.ExecuteSimpleParameters(Token, ic, sys)) { return rs.Fields.Item("Code").Value; }          
        }
    }
}
