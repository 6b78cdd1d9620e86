using System;

namespace CylaLia.AppEngine.MRPPlugin.Models.RecommendationsPriceConditions
{
    /// <summary>
    /// The business partner, item, quantity, date and unit (optionally a blanket agreement line) a price is asked for.
    /// </summary>
    public class RecommendationsPriceConditions
    {
        public string CardCode { get; set; }
        public string ItemCode { get; set; }
        public decimal Quantity { get; set; }
        public DateTime PostingDate { get; set; }
        public int? BlanketAgreementNumber { get; set; }
        public int? BlanketAgreementLineNo { get; set; }
        public int UoMEntry { get; set; } = -1;
    }
}
