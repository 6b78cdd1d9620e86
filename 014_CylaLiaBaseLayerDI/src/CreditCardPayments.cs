/*
 * Credit card payment due-date record keyed by a string code through GetByKey, with Add, Update
 * and Remove returning int, and XML output.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface CreditCardPayments : IDisposable, IBaseSap
    {
        DataBrowser Browser { get; }
        UserFields UserFields { get; }
        String DueDateCode { get; set; }
        String DueDateName { get; set; }
        DueDateTypesEnum DueDatesType { get; set; }
        /// <summary>
        /// PaymentAfterDays and PaymentAfterMonths are separate ints set beside DueDatesType.
        /// </summary>
        int PaymentAfterDays { get; set; }
        int PaymentAfterMonths { get; set; }
        /// <summary>
        /// Four numbered rule sets follow, each made of FromDay, ToDay, PaymentDay and NoOfMonths;
        /// the suffix 1 to 4 ties the four members of a set together.
        /// </summary>
        int FromDay1 { get; set; }
        int ToDay1 { get; set; }
        int PaymentDay1 { get; set; }
        int NoOfMonths1 { get; set; }
        int FromDay2 { get; set; }
        int ToDay2 { get; set; }
        int PaymentDay2 { get; set; }
        int NoOfMonths2 { get; set; }
        int FromDay3 { get; set; }
        int ToDay3 { get; set; }
        int PaymentDay3 { get; set; }
        int NoOfMonths3 { get; set; }
        int FromDay4 { get; set; }
        int ToDay4 { get; set; }
        int PaymentDay4 { get; set; }
        int NoOfMonths4 { get; set; }
        void SaveToFile(String bstrFileName);
        void SaveXML(ref string pbstrFileName);
        string GetAsXML();
        bool GetByKey(String bstrCode);
        int Add();
        int Update();
        int Remove();
    }
}
