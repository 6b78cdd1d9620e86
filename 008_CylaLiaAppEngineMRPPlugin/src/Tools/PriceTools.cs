/*
 * Asks SAP Business One's company service for the price and discount it determines for a business
 * partner, item, quantity and date. The inputs go into an ItemPriceParams object, optionally
 * narrowed to a blanket agreement line and a unit of measure. The double values SAP returns are
 * converted into a DeterminedPrice.
 */
using CylaLia.AppEngine.MRPPlugin.Tools.Price;
using CylaLia.Core.Connection;
using SAPbobsCOM;
using System;

namespace CylaLia.AppEngine.MRPPlugin.Tools
{
    public class PriceTools : IPriceTools
    {
        static SAPbobsCOM.CompanyService SapService = null;
        public DeterminedPrice GetSapDeterminedPrice(string Token, string bpCode, string itemCode, decimal quantity, DateTime date, int? BlanketAgreementNumber, int? BlanketAgreementLineNo, int uom = -1)
        {

            // Without both codes no lookup is made and a zero price comes back.
            if (string.IsNullOrEmpty(bpCode) || string.IsNullOrEmpty(itemCode))
            {
                return new DeterminedPrice();
            }

            SAPbobsCOM.CompanyService SapService = null;
            if (SapService == null)
            {
                // The company connection is the one held for this token.
                SapService = ConnectionHolder.GetCompany(Token).GetCompanyService();
            }
            try
            {

                ItemPriceParams parameters = SapService.GetDataInterface(CompanyServiceDataInterfaces.csdiItemPriceParams);

                parameters.CardCode =bpCode;

                parameters.ItemCode = itemCode;
                // The quantity is passed as a unit-of-measure quantity, converted to double for
                // the SAP API.
                parameters.UoMQuantity = (double)quantity;

                // The agreement is applied only when both the number and the line are given;
                // either one alone is ignored.
                if (BlanketAgreementNumber.HasValue && BlanketAgreementLineNo.HasValue)
                {
                    parameters.BlanketAgreementNumber = BlanketAgreementNumber.Value;
                    parameters.BlanketAgreementLine = BlanketAgreementLineNo.Value;
                }

                parameters.Date = date;

                // -1 marks "no unit given", so UoMEntry is left unset.
                if (uom != -1)
                {
                    parameters.UoMEntry = uom;
                }

                var result = SapService.GetItemPrice(parameters);
                return new DeterminedPrice
                {
                    Price = (decimal)result.Price,
                    CurrencyCode = result.Currency,
                    Discount = (decimal)result.Discount
                };
            }
            catch (Exception)
            {
                // Any failure gives the same zero-price result as missing codes, so callers cannot
                // tell the two apart.
                return new DeterminedPrice();
            }
        }
    }
}
