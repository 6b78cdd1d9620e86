/*
 * Adds a DI API company to the UI connection. ConnectToDI takes the company handed out by the UI
 * API, falls back to FindCompany when that is not a Company, and throws DIConnectionException with
 * the last error unless the result is connected.
 */
using PostSharp.Patterns.Diagnostics;
using PostSharp.Reflection;
using SAPbouiCOM;
using SAPbobsCOM;
using Application = SAPbouiCOM.Framework.Application;
using Marshal = System.Runtime.InteropServices.Marshal;
using UIConnectionImpl = SAPbouiCOM.SboGuiApi;
using DIConnectionImpl = CylaLia.Core.Callbacks.DiCompanyWrapper;
using CylaLia.Core.DI.Tools.Convertions;

namespace CylaLia.Core.Connection
{
    public class AbstractUIDIConnection : AbstractUIConnection, IUIDIConnection, IDIConnection
    {
        /// <summary>
        /// Declared virtual without override, so it hides the base method and is the one that
        /// subclasses override.
        /// </summary>
        public virtual SAPbobsCOM.Company GetCompany()
        {
            return this.Company;
        }

        protected virtual SAPbobsCOM.Company FindCompany()
        {
            int num = 0;
            // The pre-increment makes this run 499 attempts (num 1 to 499) back to back, returning
            // the first non-null company.
            while (++num < 500)
            {
                SAPbobsCOM.Company company = this.Application.Company.GetDICompany() as SAPbobsCOM.Company;
                if (company != null)
                {
                    return company;
                }
            }
            return null;
        }

        protected virtual void ConnectToDI()
        {
            DIConnectionImpl dIConnectionImpl = new DIConnectionImpl(new UIConnectionImpl().GetDIApiCompany().GetIUnknownObject());
            this.Company = (dIConnectionImpl.GetDICompanyObject() as SAPbobsCOM.Company ?? FindCompany());
            if (!this.Company.Connected)
            {
                this.Company.GetLastError(out int errCode, out string message);
                throw new DIConnectionException(string.Format("Unable to connect to company. \r\nError code: '{0}'\r\nError message: '{1}'.", errCode, message));
            }
        }
    }
}
