/*
 * Forwards XML export, file saving, approval-template lookup, draft-to-document conversion and
 * approval-request handling to the wrapped stocktransfer object. The two save methods also call
 * Execute on OriginalSapObject, passing the method's own name, once the wrapped call has returned.
 * The other methods return the wrapped call's string or integer result unchanged. Exceptions other
 * than COMException pass to the caller unwrapped.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using System;

namespace CylaLia.SAP
{
    internal partial class StockTransferSap : BaseCOMBridge, StockTransfer
    {
        /// <summary>
        /// Wraps the stock transfer COM object; every call turns a COMException into an
        /// exception that carries the COM error's text and keeps the COM error as the inner
        /// exception.
        /// </summary>
        public void SaveXML(ref string FileName)
        {
            try
            {
                // FileName is passed by ref, so any value the wrapped call writes back reaches
                // this method's caller.
                stocktransfer.SaveXML(ref FileName);
                // This runs only if the wrapped SaveXML returned without throwing; a failed save
                // never reaches Execute.
                Execute(OriginalSapObject, "SaveXML");
            }
            catch (System.Runtime.InteropServices.COMException comException)
            {
                throw new Exception($"SAP's  error: {comException.Message}", comException);
            }
            catch (Exception ex)
            {
                // A bare throw rethrows the original exception with its stack trace intact, so
                // non-COM failures are not wrapped.
                throw;
            }
        }

        public string GetAsXML()
        {
            try
            {
                // The XML string is returned as the wrapped object produced it, without parsing or
                // copying.
                return stocktransfer.GetAsXML();
            }
            catch (System.Runtime.InteropServices.COMException comException)
            {
                throw new Exception($"SAP's  error: {comException.Message}", comException);
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        public void SaveToFile(string FileName)
        {
            try
            {
                stocktransfer.SaveToFile(FileName);
                // As in SaveXML, Execute runs only after a successful wrapped save and receives
                // the literal method name.
                Execute(OriginalSapObject, "SaveToFile");
            }
            catch (System.Runtime.InteropServices.COMException comException)
            {
                throw new Exception($"SAP's  error: {comException.Message}", comException);
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        public int GetApprovalTemplates()
        {
            try
            {
                // The integer result is passed through unchanged, and so is that of each method
                // below.
                return stocktransfer.GetApprovalTemplates();
            }
            catch (System.Runtime.InteropServices.COMException comException)
            {
                throw new Exception($"SAP's  error: {comException.Message}", comException);
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        public int SaveDraftToDocument()
        {
            try
            {
                return stocktransfer.SaveDraftToDocument();
            }
            catch (System.Runtime.InteropServices.COMException comException)
            {
                throw new Exception($"SAP's  error: {comException.Message}", comException);
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        public int HandleApprovalRequest()
        {
            try
            {
                return stocktransfer.HandleApprovalRequest();
            }
            catch (System.Runtime.InteropServices.COMException comException)
            {
                throw new Exception($"SAP's  error: {comException.Message}", comException);
            }
            catch (Exception ex)
            {
                throw;
            }
        }
    }
}
