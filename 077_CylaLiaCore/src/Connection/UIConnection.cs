/*
 * Lazily creates one UI-only connection whose constructor attaches to the client through
 * ConnectToUI. GetInstance caches it and wraps any failure in UIConnectionException, leaving the
 * field null so that a later call retries.
 */
using PostSharp.Patterns.Diagnostics;
using PostSharp.Reflection;
using SAPbouiCOM;
using SAPbobsCOM;
using Marshal = System.Runtime.InteropServices.Marshal;
using Environment = System.Environment;

namespace CylaLia.Core.Connection
{
    public class UIConnection : AbstractUIConnection
    {
        private static IUIConnection uiConn;
        private UIConnection()
        {
            this.ConnectToUI();
        }
        public static IUIConnection GetInstance()
        {
            try
            {
                return (UIConnection.uiConn != null) ? UIConnection.uiConn : (UIConnection.uiConn = new UIConnection());
            }
            catch (System.Exception exc)
            {
                throw new UIConnectionException("Connection Exception", exc);
            }
        }
    }
}
