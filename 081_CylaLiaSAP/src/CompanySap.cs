/*
 * Wraps a SAPbobsCOM.Company COM object behind the base layer's Company interface. Connecting goes
 * through SapCompanyManager, which receives this instance, while the wrapped object comes from the
 * constructor or from _insert.
 */
using CylaLia.BaseLayer.Connection;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using NLog;
using System;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.Company))]
    internal partial class CompanySap : BaseCOMBridge, CylaLia.BaseLayer.DI.Company, IDisposable, CylaLia.BaseLayer.IBaseSap
    {
        private static Logger _connectionLog;

        /// <summary>
        /// Logs with Token, then returns SapCompanyManager's integer result unchanged.
        /// </summary>
        public int Connect(ICredentials credentials)
        {
            _connectionLog.Debug($"{Token} CylaLia.SAP.CompanySap:Connect");
            int result = SapCompanyManager.Connect(credentials, this);
            return result;
        }

        /// <summary>
        /// Always throws, so callers must use the credentials overload.
        /// </summary>
        public int Connect()
        {
            throw new Exception("This method Cannot be executed Please use CoreCompany in CylaLia.Core2 For connecting to sap DI API");
        }

        private SAPbobsCOM.Company company;

        /// <summary>
        /// Stays null after the parameterless constructor until _insert supplies a company.
        /// </summary>
        public SAPbobsCOM.Company OriginalSapObject
        {
            get { return company; }
            private set { company = value; }
        }

        private string connectionKey;
        private UserTables usertables;

        internal CompanySap()
        {
        }

        internal CompanySap(SAPbobsCOM.Company __company)
        {
            company = __company;
        }

        /// <summary>
        /// Replaces the wrapped COM object after construction.
        /// </summary>
        internal void _insert(SAPbobsCOM.Company _company)
        {
            company = _company;
        }

        #region 'Connection StatusInformation'
        private int _LastErrorCode;
        private string _lastErrorDescription;
        #endregion
    }
}
