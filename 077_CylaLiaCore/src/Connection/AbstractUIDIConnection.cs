/*
 * Exposes a DI API company object alongside the UI connection, keeping it in the shared Company
 * field. ConnectToDI connects the UI first, then lets the subclass supply the company; ReconnectDI
 * swaps it for the one the client session provides.
 */
using System;
using CylaLia.Core.DI.Database;
using CylaLia.Core.DI.Tools;
using SAPbouiCOM;

namespace CylaLia.Core.Connection
{
    public abstract class AbstractUIDIConnection : AbstractUIConnection, IUIDIConnection, IUIConnection, ICommonConnection, IDIConnection
    {
        protected SAPbobsCOM.Company Company;

        public abstract SAPbobsCOM.Company GetCompany();
        protected abstract SAPbobsCOM.Company FindCompany();
        protected void ConnectToDI()
        {
            // The UI connection comes first so the company can be looked up afterwards.
            ConnectToUI();
            Company = FindCompany();
        }
        public void ReconnectDI()
        {
            // Company must already be set, or this throws before anything is released.
            Company.Disconnect();
            Memory.ReleaseComObject(Company);
            // The as cast leaves Company null if the session returns another type.
            Company = this.GetApplication().Company.GetDICompany() as SAPbobsCOM.Company;
        }

        public void SetCompany(SAPbobsCOM.Company company)
        {
            Company = company;
        }

        /// <summary>
        /// The company always comes from the client session, so the credentials are not used.
        /// </summary>
        public void ConnectToDI(Credentials credentials)
        {
            ConnectToDI();
        }

        public void CreateBasedOnExistingConnection(Object Connection, Credentials credentials, String Token)
        {
            // Credentials and Token are ignored; a non-Company object leaves Company null.
            SetCompany(Connection as SAPbobsCOM.Company);
        }

        public String Token
        {
            get
            {
                return "";
            }
        }
    }
}
