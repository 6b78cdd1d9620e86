/*
 * Exposes company administration settings held by the wrapped SAPbobsCOM `admininfo` object as
 * properties: accumulated withholding-tax amounts, IFRS application with its starting fiscal year,
 * and the production profit-and-loss flag. Reads and writes go straight through to that object, so
 * nothing is cached here.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Wrapper;
using System;

namespace CylaLia.SAP
{
    internal partial class AdminInfoSap : CylaLia.SAP.BaseCom.BaseCOMBridge, AdminInfo, IDisposable, IBaseSap
    {
        public BoYesNoEnum UseProductionProfitAndLossAccount
        {
            // Yes/no values are mapped between the wrapper's BoYesNoEnum and
            // SAPbobsCOM.BoYesNoEnum by ConvertEnum on every get and set, so callers never handle
            // SAPbobsCOM types.
            get { return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(admininfo.UseProductionProfitAndLossAccount); }
            set { admininfo.UseProductionProfitAndLossAccount = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); }
        }

        public double WTAccumAmountAP
        {
            get { return admininfo.WTAccumAmountAP; }
            set { admininfo.WTAccumAmountAP = value; }
        }

        public double WTAccumAmountAR
        {
            get { return admininfo.WTAccumAmountAR; }
            set { admininfo.WTAccumAmountAR = value; }
        }

        /// <summary>
        /// The IFRS flag uses the same two-way enum conversion.
        /// </summary>
        public BoYesNoEnum ApplicationOfIFRS
        {
            get { return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(admininfo.ApplicationOfIFRS); }
            set { admininfo.ApplicationOfIFRS = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); }
        }

        public int StartingInFiscalYear
        {
            get { return admininfo.StartingInFiscalYear; }
            set { admininfo.StartingInFiscalYear = value; }
        }
    }
}
