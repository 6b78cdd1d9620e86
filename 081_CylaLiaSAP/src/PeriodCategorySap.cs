/*
 * Adapts a SAP Business One PeriodCategory COM object to the CylaLia PeriodCategory interface: the
 * date, account and name properties read and write straight through to the wrapped object, while
 * Token stays in the wrapper.
 */
using System;
using CylaLia.BaseLayer;
using SAPbobsCOM;
using CylaLia.SAP.Wrapper;
using CylaLia.SAP.BaseCom;
using CylaLia.BaseLayer.DI;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.PeriodCategory))]
    internal partial class PeriodCategorySap : BaseCOMBridge, CylaLia.BaseLayer.DI.PeriodCategory
    {
        /// <summary>
        /// Backing field shared by the forwarding properties, so a null object makes their access
        /// throw.
        /// </summary>
        SAPbobsCOM.PeriodCategory periodcategory;
        public SAPbobsCOM.PeriodCategory OriginalSapObject { get { return periodcategory; } private set { periodcategory = value; } }

        public PeriodCategorySap(SAPbobsCOM.PeriodCategory __periodcategory) { this.OriginalSapObject = __periodcategory; }
        string tokenValue;
        /// <summary>
        /// Held only in this wrapper and never passed to the SAP object.
        /// </summary>
        public string Token { get { return tokenValue; } set { tokenValue = value; } }
        public DateTime BeginningofFinancialYear { get => periodcategory.BeginningofFinancialYear; set => periodcategory.BeginningofFinancialYear = value; }
        public string DebitorsFollowUpAccount { get => periodcategory.DebitorsFollowUpAccount; set => periodcategory.DebitorsFollowUpAccount = value; }
        public string PeriodName { get => periodcategory.PeriodName; set => periodcategory.PeriodName = value; }
        CylaLia.BaseLayer.DI.WIPMappingCollection wipmappingcollection;
    }
}
