using System;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.BaseLayer.DI
{
    /// <summary>
    /// Price-list object. PriceListNo is get-only and is assigned on Add. GetByKey takes a string
    /// key although PriceListNo is an int, so callers must convert the number. Add, Update and
    /// Remove return an int result code that the caller must check.
    /// </summary>
    [SAP]
    public interface PriceLists : System.IDisposable, IBaseSap
    {
        #region Properties
        /// <summary>
        /// UserFields
        /// </summary>
        UserFields UserFields { get; }

        /// <summary>
        /// Browser
        /// </summary>
        DataBrowser Browser { get; }

        /// <summary>
        /// RoundingMethod
        /// </summary>
        BoRoundingMethod RoundingMethod { get; set; }

        /// <summary>
        /// GroupNum
        /// </summary>
        BoPriceListGroupNum GroupNum { get; set; }

        /// <summary>
        /// BasePriceList
        /// </summary>
        int BasePriceList { get; set; }

        /// <summary>
        /// Factor
        /// </summary>
        double Factor { get; set; }

        /// <summary>
        /// PriceListNo
        /// </summary>
        int PriceListNo { get; }

        /// <summary>
        /// PriceListName
        /// </summary>
        string PriceListName { get; set; }

        /// <summary>
        /// IsGrossPrice
        /// </summary>
        BoYesNoEnum IsGrossPrice { get; set; }

        /// <summary>
        /// Active
        /// </summary>
        BoYesNoEnum Active { get; set; }

        /// <summary>
        /// ValidFrom
        /// </summary>
        System.DateTime ValidFrom { get; set; }

        /// <summary>
        /// ValidTo
        /// </summary>
        System.DateTime ValidTo { get; set; }

        /// <summary>
        /// DefaultPrimeCurrency
        /// </summary>
        string DefaultPrimeCurrency { get; set; }

        /// <summary>
        /// DefaultAdditionalCurrency1
        /// </summary>
        string DefaultAdditionalCurrency1 { get; set; }

        /// <summary>
        /// DefaultAdditionalCurrency2
        /// </summary>
        string DefaultAdditionalCurrency2 { get; set; }

        /// <summary>
        /// RoundingRule
        /// </summary>
        BoRoundingRule RoundingRule { get; set; }

        /// <summary>
        /// FixedAmount
        /// </summary>
        double FixedAmount { get; set; }

        /// <summary>
        /// RoundingFormatIntegerPart
        /// </summary>
        string RoundingFormatIntegerPart { get; set; }

        /// <summary>
        /// RoundingFormatDecimalPart
        /// </summary>
        string RoundingFormatDecimalPart { get; set; }

        #endregion

        #region Methods
        /// <summary>
        /// Method GetByKey
        /// </summary>
        bool GetByKey(string QueueID);
        /// <summary>
        /// Method SaveXML
        /// </summary>
        void SaveXML(ref string FileName);

        /// <summary>
        /// Method Update
        /// </summary>
        int Update();

        /// <summary>
        /// Method Add
        /// </summary>
        int Add();

        /// <summary>
        /// Method GetAsXML
        /// </summary>
        string GetAsXML();

        /// <summary>
        /// Method SaveToFile
        /// </summary>
        void SaveToFile(string FileName);

        /// <summary>
        /// Method Remove
        /// </summary>
        int Remove();

        #endregion
    }
}
