// Stand-in for SAP Business One's DI API (SAPbobsCOM): the item price that CompanyService.GetItemPrice
// determines for a business partner, as SAP does without periods and quantity breaks: the partner's
// special price for the item (OSPP), else the item's price in the price list given or the partner's
// (OCRD.ListNum → ITM1); the currency of the price, else the company's local currency (OADM).
using System;
using System.Data;

namespace SAPbobsCOM
{
    public partial class CompanyService
    {
        public dynamic GetDataInterface(CompanyServiceDataInterfaces enumMSDI)
        {
            switch (enumMSDI)
            {
                case CompanyServiceDataInterfaces.csdiItemPriceParams: return new ItemPriceParamsObject();
                case CompanyServiceDataInterfaces.csdiBlobParams: return new BlobParamsObject();
                case CompanyServiceDataInterfaces.csdiBlob: return new BlobObject();
                // Only these three interfaces are offered in this stub; SAP gives an object for
                // many more values.
                default: throw NotOffered("GetDataInterface(" + enumMSDI + ")");
            }
        }

        /// <summary>
        /// Date, the quantities, UoMEntry and the blanket agreement fields are ignored in this
        /// stub, while SAP's GetItemPrice also applies period and volume discounts by date and
        /// quantity.
        /// </summary>
        public ItemPriceReturnParams GetItemPrice(ItemPriceParams pIItemPriceParams)
        {
            var db = company.Database;
            var p = pIItemPriceParams;
            var result = new ItemPriceReturnParamsObject { Currency = Convert.ToString(db.Scalar("SELECT \"MainCurncy\" FROM \"OADM\"")) };
            if (db.TableExists("OSPP"))
            {
                var special = db.Query("SELECT \"Price\", \"Currency\", \"Discount\" FROM \"OSPP\" WHERE \"ItemCode\" = @p0 AND \"CardCode\" = @p1 AND \"Valid\" = 'Y'",
                                       p.ItemCode ?? "", p.CardCode ?? "");
                if (special.Rows.Count > 0) return result.From(special.Rows[0]);
            }
            var priceList = p.PriceList;
            if (priceList <= 0 && db.TableExists("OCRD"))
                priceList = Convert.ToInt32(db.Scalar("SELECT \"ListNum\" FROM \"OCRD\" WHERE \"CardCode\" = @p0", p.CardCode ?? "") ?? 0);
            if (priceList > 0 && db.TableExists("ITM1"))
            {
                var listed = db.Query("SELECT \"Price\", \"Currency\", 0 AS \"Discount\" FROM \"ITM1\" WHERE \"ItemCode\" = @p0 AND \"PriceList\" = @p1", p.ItemCode ?? "", priceList);
                if (listed.Rows.Count > 0) return result.From(listed.Rows[0]);
            }
            return result;
        }
    }

    /// <summary>The parameters of CompanyService.GetItemPrice.</summary>
    public class ItemPriceParamsObject : StandInObject, ItemPriceParams
    {
        public string CardCode { get => Get<string>("CardCode"); set => Set("CardCode", value); }
        public string ItemCode { get => Get<string>("ItemCode"); set => Set("ItemCode", value); }
        public int UoMEntry { get => Get<int>("UoMEntry"); set => Set("UoMEntry", value); }
        public int BlanketAgreementNumber { get => Get<int>("BlanketAgreementNumber"); set => Set("BlanketAgreementNumber", value); }
        public int BlanketAgreementLine { get => Get<int>("BlanketAgreementLine"); set => Set("BlanketAgreementLine", value); }
        public double UoMQuantity { get => Get<double>("UoMQuantity"); set => Set("UoMQuantity", value); }
        public double InventoryQuantity { get => Get<double>("InventoryQuantity"); set => Set("InventoryQuantity", value); }
        public DateTime Date { get => Get<DateTime>("Date"); set => Set("Date", value); }
        public string Currency { get => Get<string>("Currency"); set => Set("Currency", value); }
        public int PriceList { get => Get<int>("PriceList"); set => Set("PriceList", value); }
        public void ToXMLFile(string bstrFileName) => throw NotOffered("ToXMLFile");
        public string ToXMLString() => throw NotOffered("ToXMLString");
        public string GetXMLSchema() => throw NotOffered("GetXMLSchema");
        public void FromXMLFile(string bstrFileName) => throw NotOffered("FromXMLFile");
        public void FromXMLString(string bstrXML) => throw NotOffered("FromXMLString");
    }

    /// <summary>The price CompanyService.GetItemPrice determined.</summary>
    public class ItemPriceReturnParamsObject : StandInObject, ItemPriceReturnParams
    {
        public double Price { get; internal set; }
        public double Discount { get; internal set; }
        public string Currency { get; internal set; }

        internal ItemPriceReturnParamsObject From(DataRow row)
        {
            Price = Convert.ToDouble(row["Price"] is DBNull ? 0 : row["Price"]);
            Discount = Convert.ToDouble(row["Discount"] is DBNull ? 0 : row["Discount"]);
            if (!(row["Currency"] is DBNull) && Convert.ToString(row["Currency"]) != "") Currency = Convert.ToString(row["Currency"]);
            return this;
        }

        public void ToXMLFile(string bstrFileName) => throw NotOffered("ToXMLFile");
        public string ToXMLString() => throw NotOffered("ToXMLString");
        public string GetXMLSchema() => throw NotOffered("GetXMLSchema");
        public void FromXMLFile(string bstrFileName) => throw NotOffered("FromXMLFile");
        public void FromXMLString(string bstrXML) => throw NotOffered("FromXMLString");
    }
}
