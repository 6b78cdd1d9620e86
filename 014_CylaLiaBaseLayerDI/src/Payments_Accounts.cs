/*
 * Declares the account lines of a payment as a single line-shaped object: Add, Count and
 * SetCurrentLine manage the lines, and the properties read or write the chosen line.
 */
using System;
namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface Payments_Accounts : IDisposable, IBaseSap
    {
        void Add();
        int Count { get; }
        UserFields UserFields { get; }
        int LineNum { get; }
        void SetCurrentLine(int LineNum);
        string AccountCode { get; set; }
        double SumPaid { get; set; }
        string Decription { get; set; }
        string VatGroup { get; set; }
        string AccountName { get; set; }
        double GrossAmount { get; set; }
        string ProfitCenter { get; set; }
        string ProjectCode { get; set; }
        double VatAmount { get; set; }
        /// <summary>
        /// LocationCode and EqualizationVatAmount, like LineNum, can only be read, unlike the other
        /// amount and code fields.
        /// </summary>
        int LocationCode { get; }
        string ProfitCenter2 { get; set; }
        string ProfitCenter3 { get; set; }
        string ProfitCenter4 { get; set; }
        string ProfitCenter5 { get; set; }
        double EqualizationVatAmount { get; }
    }
}
