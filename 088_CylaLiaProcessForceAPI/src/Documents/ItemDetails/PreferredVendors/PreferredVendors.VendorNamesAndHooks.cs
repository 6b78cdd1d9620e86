/*
 * Hooks for the preferred-vendors document of an item. Before add or update, it sets the parent
 * item code and validates the rows; only an add also assigns a code. After an update, it rebuilds
 * the item master's preferred vendor list and main supplier from the rows, and throws with the
 * company's last error if saving fails. When the form's user data sources are filled, vendor names
 * and default price list names come from one query each over the vendor codes of filled rows,
 * followed by price list prices and last purchase prices.
 */
using CylaLia.Core.Connection;
using CylaLia.Core.DI.Database;
using CylaLia.Core.Translations;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.ProcessForce.API.Queries.MRP;
using System;
using System.Linq;

namespace CylaLia.ProcessForce.API.Documents.ItemDetails.PreferredVendors
{
    internal partial class PreferredVendors : UDOBean, IPreferredVendors
    {
        protected override bool BeforeAdd()
        {
            try
            {
                // Runs before Validate and SetCode, so both see the parent item code already set.
                this.SetParentItemCode();

                Validate(isAddMode: true);
                // Only an add assigns a code; BeforeUpdate keeps the existing one.
                SetCode();
                return base.BeforeAdd();
            }

            catch (Exception ex)
            {
                // The bare throw passes the exception on unchanged, keeping its original stack
                // trace.
                throw;
            }
        }

        protected override bool BeforeUpdate()
        {
            try
            {
                this.SetParentItemCode();

                Validate(isAddMode: false);
                return base.BeforeUpdate();
            }

            catch (Exception ex)
            {
                throw;
            }
        }

        public override void AfterUpdate(bool sucess)
        {
            try
            {
                // Loads the item master record named by U_ItemCode so its vendor list can be
                // replaced as a whole.
                SAPbobsCOM.IItems biObject = ConnectionHolder.GetCompany(Token)
                                                             .GetBusinessObject(SAPbobsCOM.BoObjectTypes.oItems);

                biObject.GetByKey(this.U_ItemCode);

                // Each pass deletes line 0, so the list empties front to back. Count is read once
                // before the first pass, so every line is removed.
                for (int i = biObject.PreferredVendors.Count - 1; i >= 0; i--)
                {
                    biObject.PreferredVendors.SetCurrentLine(0);
                    biObject.PreferredVendors.Delete();
                }

                // Rows with no vendor code are skipped. For example, rows V1, empty, V2 give the
                // item the vendor list V1, V2.
                foreach (var row in this.Rows.Where(_ => !string.IsNullOrEmpty(_.U_VendorCode)))
                {
                    biObject.PreferredVendors.BPCode = row.U_VendorCode;
                    biObject.PreferredVendors.Add();
                }

                // Only the first row marked Yes counts. If no row is marked, or that row has no
                // vendor code, Mainsupplier keeps the value loaded from the item.
                var defaultVendorRow = this.Rows.FirstOrDefault(_ => _.U_IsDefault == YesNoType.Yes);

                if (!string.IsNullOrEmpty(defaultVendorRow?.U_VendorCode))
                {
                    biObject.Mainsupplier = defaultVendorRow.U_VendorCode;
                }

                // A nonzero result means the item was not saved. The error is read from the same
                // company connection and carried in the thrown UDOException.
                if (biObject.Update() != 0)
                {
                    var company = ConnectionHolder.GetCompany(Token);
                    company.GetLastError(out int errCode, out String errMsg);

                    throw new UDOException($"{Translation.GetTranslatedMessage("CT_PF_PreferredVendors_SynchronizeError")}. {errCode} {errMsg}", UDOCode);
                }

                // Reached only after the item has been synchronized, whatever value sucess holds.
                base.AfterUpdate(sucess);
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        public override void FillAllUserDataSource(SAPbouiCOM.Form frm)
        {
            try
            {
                FillVendorNames();
                FillDefaultPriceListNames();
                FillPriceListPrices();
                FillLastPurchasePrices();
            }

            catch (Exception ex)
            {
                throw;
            }
        }

        private void FillVendorNames()
        {
            // The query is lazy: Any and the IN-list builder each enumerate the rows again.
            var vendorCodes = this.Rows.Where(p => (p as PreferredVendorsRows).IsRowFilled())
                                       .Select(k => k.U_VendorCode);

            if (vendorCodes.Any())
            {
                var queryManager = new QueryManager()
                {
                    SimpleTableName = "OCRD"
                };
                queryManager.SetSimpleResultFields("CardCode",
                                                   "CardName");

                // Combined with the generated IN list, this selects business partners whose
                // CardCode is one of the row vendor codes.
                queryManager.SetSimpleWhereFields("CardCode");

                using (var rs = queryManager.ExecuteSimpleParameters(Token,
                                                                     QueryManager.GenerateSqlInStatment(vendorCodes)))
                {
                    for (int i = 0; i < rs.RecordCount; i++)
                    {
                        // Every row sharing this vendor code gets the same name. Rows whose code
                        // has no matching record keep their current name.
                        var rows = this.Rows.Where(p => p.U_VendorCode == rs.Fields.Item("CardCode").Value);
                        string name = rs.Fields.Item("CardName").Value;

                        foreach (var row in rows)
                        {
                            (row as PreferredVendorsRows).DS_VendorName = name;
                        }
                        // Advances the recordset at the end of each pass, so the loop reads
                        // exactly RecordCount records.
                        rs.MoveNext();
                    }
                }
            }
        }
        private void FillDefaultPriceListNames()
        {
            var vendorCodes = this.Rows.Where(p => (p as PreferredVendorsRows).IsRowFilled())
                                      .Select(k => k.U_VendorCode);

            if (vendorCodes.Any())
            {
                using (var rs = new MRPBaseQueries().GetVendorDefaultPriceListNames(Token,
                                                                                    vendorCodes))
                {
                    for (var i = 0; i < rs.RecordCount; i++)
                    {
                        // Same matching as for vendor names: all rows with this CardCode receive
                        // the ListName of its default price list.
                        var rows = this.Rows.Where(p => p.U_VendorCode == rs.Fields.Item("CardCode").Value);
                        string name = rs.Fields.Item("ListName").Value;

                        foreach (var row in rows)
                        {
                            (row as PreferredVendorsRows).DS_PriceListName = name;
                        }

                        rs.MoveNext();
                    }
                }
            }

        }

    }
}
