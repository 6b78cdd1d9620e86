/*
 * Exposes six credit-account settings of the PeriodCategory interface by forwarding each get and
 * set straight to the wrapped periodcategory object, without checks or conversion.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using System;

namespace CylaLia.SAP
{
    internal partial class PeriodCategorySap : BaseCOMBridge, PeriodCategory
    {
        /// <summary>
        /// Nothing is cached in this class, so every read returns whatever periodcategory currently
        /// holds.
        /// </summary>
        public String EUPurchaseCreditAcc { get => periodcategory.EUPurchaseCreditAcc; set => periodcategory.EUPurchaseCreditAcc = value; }
        public String ForeignPurchaseCreditAcc { get => periodcategory.ForeignPurchaseCreditAcc; set => periodcategory.ForeignPurchaseCreditAcc = value; }
        public String SalesCreditAcc { get => periodcategory.SalesCreditAcc; set => periodcategory.SalesCreditAcc = value; }
        public String SalesCreditEUAcc { get => periodcategory.SalesCreditEUAcc; set => periodcategory.SalesCreditEUAcc = value; }
        /// <summary>
        /// ExemptedCredits forwards exactly like its neighbours.
        /// </summary>
        public String ExemptedCredits { get => periodcategory.ExemptedCredits; set => periodcategory.ExemptedCredits = value; }
        /// <summary>
        /// A null or empty value is passed on as given.
        /// </summary>
        public String SalesCreditForeignAcc { get => periodcategory.SalesCreditForeignAcc; set => periodcategory.SalesCreditForeignAcc = value; }
    }
}
