/*
 * Exposes the lookup mode, date range and expense, revenue and exempt-income account codes of the
 * wrapped glaccountadvancedrule COM object. Each property reads and writes straight through to
 * that object, so nothing is held in this class. Only the lookup mode is translated, between this
 * library's GetGLAccountByEnum and SAPbobsCOM's, in both directions.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using System;
using CylaLia.BaseLayer;

namespace CylaLia.SAP
{
    partial class GLAccountAdvancedRuleSap : BaseCOMBridge, GLAccountAdvancedRule
    {
        public GetGLAccountByEnum GetGLAccountBy
        {
            get
            {
                // Converts the COM value with Wrapper.ConvertEnum, then casts the result to this
                // library's enum.
                return (GetGLAccountByEnum)Wrapper.Wrapper.ConvertEnum<GetGLAccountByEnum>(glaccountadvancedrule.GetGLAccountBy);
            }
            set
            {
                // Converts the other way, into SAPbobsCOM.GetGLAccountByEnum, before assigning it.
                glaccountadvancedrule.GetGLAccountBy = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.GetGLAccountByEnum>(value);
            }
        }

        /// <summary>
        /// Passed through unchanged; this wrapper does not compare FromDate with ToDate.
        /// </summary>
        public DateTime FromDate
        {
            get
            {
                return glaccountadvancedrule.FromDate;
            }
            set
            {
                glaccountadvancedrule.FromDate = value;
            }
        }

        public DateTime ToDate
        {
            get
            {
                return glaccountadvancedrule.ToDate;
            }
            set
            {
                glaccountadvancedrule.ToDate = value;
            }
        }

        /// <summary>
        /// Account codes are strings forwarded exactly as given, with no validation here.
        /// </summary>
        public string ExpensesAccount
        {
            get
            {
                return glaccountadvancedrule.ExpensesAccount;
            }
            set
            {
                glaccountadvancedrule.ExpensesAccount = value;
            }
        }

        public string RevenuesAccount
        {
            get
            {
                return glaccountadvancedrule.RevenuesAccount;
            }
            set
            {
                glaccountadvancedrule.RevenuesAccount = value;
            }
        }

        public string ExemptIncomeAcc
        {
            get
            {
                return glaccountadvancedrule.ExemptIncomeAcc;
            }
            set
            {
                glaccountadvancedrule.ExemptIncomeAcc = value;
            }
        }
    }
}
