/*
 * Shares one SAPbobsCOM.Company connection among several CompanySap wrappers for the same user,
 * server and database, and counts how many wrappers use it. Connect opens the COM connection on
 * first use, or when it has dropped, and later callers reuse a live connection only if they give
 * the same password. Disconnect lowers the count and closes the connection once it reaches zero.
 * Connect, Disconnect and getDiagnosticData all take _Lock, and Connect and Disconnect raise
 * Changed when they end, whether they return or throw.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CylaLia.BaseLayer.Connection;
using CylaLia.BaseLayer.Connection.Transactions;
using CylaLia.BaseLayer.Diagnostics;
using CylaLia.SAP.Common;
using CylaLia.SAP.Tools;

namespace CylaLia.SAP.BaseCom
{
    public class SapCompanyHolder
    {
        private static global::NLog.Logger _logger;
        public readonly string Server;
        public readonly string Database;
        public readonly string UserName;

        /// <summary>
        /// Password from the last successful COM connect; callers joining a live connection must
        /// match it.
        /// </summary>
        private string Pwd { get; set; }

        private List<CompanySap> Companies { get; set; }

        /// <summary>
        /// Raised by each successful Connect and lowered by each Disconnect; the connection is
        /// closed only when it comes back to zero.
        /// </summary>
        public int referenceCounter { get; private set; }

        /// <summary>
        /// Static, so one subscription sees every holder constructed across all instances.
        /// </summary>
        public static event EventHandler EntityCreateated;

        /// <summary>
        /// Guards company, Companies, referenceCounter and Pwd across Connect, Disconnect and
        /// getDiagnosticData.
        /// </summary>
        public object _Lock = new object();

        public event EventHandler Changed;


        public SapCompanyHolder(string userName, string server, string companyDB)
        {
            UserName = userName;
            Server = server;
            Database = companyDB;
            referenceCounter = 0;
            Companies = new List<CompanySap>();
            EntityCreateated?.Invoke(this, new EventArgs());

        }

        private string Print()
        {
            return string.Format("U:{0} S:{1} D:{2} Nr:{3}", this.UserName, this.Server, this.Database, this.referenceCounter);
        }
        /// <summary>
        /// Stays assigned after Disconnect, so the next Connect reuses the same COM object rather
        /// than creating one.
        /// </summary>
        SAPbobsCOM.Company company;
        internal int Connect(ICredentials credentials, CompanySap companySap)
        {
            try
            {
               
                    _logger.Debug("CylaLia.SAP.SapCompanyHolder:Connect " + companySap.Token + " Connect waiting " + Print());
              
                lock (_Lock)
                {
                        _logger.Debug("Connect Entered " + Print());

                        // Taken when no COM object exists yet or the existing one reports it is
                        // not connected.
                        if (company == null || !company.Connected)
                    {
                        _logger.Debug(string.Format("{0} company:{1}", Print(), company));
                        SAPbobsCOM.Company tempcompany = company == null ? new SAPbobsCOM.Company() : company;
                        try
                        {
                            // The wrapper holds tempcompany before Populate runs on it.
                            companySap._insert(tempcompany);
                            credentials.Populate((BaseLayer.DI.Company)companySap);
                            int result = TransactionManager.SingleExecutionWithoutTransaction(() =>
                            {
                                _logger.Debug("Connect executing " + Print());
                                return tempcompany.Connect();
                            }, companySap.Token);
                            // A return of 0 counts as success: only then are the password stored,
                            // the object kept and the wrapper counted and tracked. Any other code
                            // is returned to the caller with the count unchanged.
                            if (result == 0)
                            {
                                this.Pwd = credentials.Password;
                                this.company = tempcompany;
                                referenceCounter++;
                                this.Companies.Add(companySap);
                                _logger.Debug("Incremennting " + Print());

                            }
                            else
                            {
                                _logger.Debug(string.Format("release {0} {1}", result, Print()));
                                companySap._OnConnectionFailed();
                                tempcompany = null;

                            }
                            return result;
                        }
                        catch (Exception ex)
                        {
                            _logger.Error("Error " + Print(), ex);
                            // A newly created COM object is released before the exception is rethrown.
                            if (!ReferenceEquals(tempcompany, company))
                                Memory.ReleaseCOMObject(tempcompany);
                            tempcompany = null;
                            throw;
                        }

                    }

                            // Reached only when the shared object is already connected; no new COM
                            // login happens here.
                            _logger.Debug("Already connected checkin password " + Print());

                            // A different password throws, leaving the count and wrapper
                            // untouched.
                            if (credentials.Password != Pwd)
                                throw new Exception("Password is not corect");
                            companySap._insert(this.company);
                            this.referenceCounter++;
                            _logger.Debug("Updated results " + Print());

                            return 0;

                 
                }


            }
            finally
            {
                // Runs after the lock is released, whether Connect returned 0, another code, or
                // threw.
                Changed?.Invoke(this, new EventArgs());
            }
        }

        internal void Disconnect(CompanySap companySap)
        {
            try
            {
                _logger.Debug("CylaLia.SAP.SapCompanyHolder:Disconnect " + companySap.Token + " Disconnect Waiting " + Print());
                lock (_Lock)
                    {
                        _logger.Debug("Disconnect entered " + Print());
                        referenceCounter--;
                        this.Companies.Remove(companySap);
                        _logger.Debug("Disconnect Decremented " + Print());

                        // The wrapper is detached before any disconnect, so it no longer points at
                        // the shared object.
                        companySap._insert(null);
                        // With two wrappers connected the count is 2; the first Disconnect leaves
                        // 1 and the connection open, and the second reaches 0 and disconnects
                        // using the departing wrapper's token.
                        if (referenceCounter == 0 && company != null)
                        {
                            _logger.Debug("Disconnect before disconnect " + Print());
                            TransactionManager.SingleExecutionWithoutTransaction(() => { company.Disconnect(); }, companySap.Token);
                        }
                        _logger.Debug("Disconnect Exit " + Print());
                 
                }
            }
            finally
            {
                Changed?.Invoke(this, new EventArgs());
            }
        }
       
        /// <summary>
        /// One logger named "Connection" is shared by every holder.
        /// </summary>
        static SapCompanyHolder()
        {
            _logger = global::NLog.LogManager.GetLogger("Connection");
        }

        public IEnumerable<ConnectionModel> getDiagnosticData()
        {
            lock (_Lock)
            {
                // ToList builds the list while the lock is held, so callers iterate a snapshot
                // that later Connect or Disconnect calls cannot change.
                return Companies.Select(p => createConnectionModel(p)).ToList();
            }
        }

        private ConnectionModel createConnectionModel(CompanySap cmp)
        {
            return new ConnectionModel()
            {
                CompanyDB = cmp.CompanyDB,
                Server = cmp.Server,
                Token = cmp.Token,
                Connected = cmp.Connected,
                UserName = cmp.UserName
            };
        }
    }
}
