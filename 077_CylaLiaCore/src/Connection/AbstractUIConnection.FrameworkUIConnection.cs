/*
 * Attaches to the running SAP Business One client through SboGuiApi and keeps the UI application,
 * the framework wrapper around it and the startup connection argument. ConnectToUI must run before
 * GetApplication or Application return anything. It fills UIApplication first and the wrapper
 * last, and throws UIConnectionException when the application or its company is missing. Company
 * is a plain property that this class never fills; subclasses set it.
 */
using PostSharp.Patterns.Diagnostics;
using PostSharp.Reflection;
using System;
using System.Linq;
using SAPbouiCOM;
using SAPbobsCOM;
using Application = SAPbouiCOM.Framework.Application;
using Marshal = System.Runtime.InteropServices.Marshal;
using UIConnectionImpl= SAPbouiCOM.SboGuiApi;
using System.Reflection;

namespace CylaLia.Core.Connection
{
    public class AbstractUIConnection : IUIConnection, ICommonConnection
    {
        private Application application;
        private SAPbouiCOM.Application uiApplication;
        private string connectionArgs;

        protected Application Application
        {
            get => application;
            set => application = value;
        }
        public SAPbouiCOM.Application UIApplication
        {
            get => uiApplication;
            set => uiApplication = value;
        }
        public string ConnectionArgs
        {
            get => connectionArgs;
            set => connectionArgs = value;
        }
        protected SAPbouiCOM.Application GetApplication()
        {
            return UIApplication;
        }
        protected void ConnectToUI()
        {
            UIConnectionImpl uIConnectionImpl = new UIConnectionImpl();
            // Index 0 is the executable path, so a second element means a connection string was
            // passed. Without it Connect is skipped, but GetApplication(-1) is still attempted.
            if (System.Environment.GetCommandLineArgs().Count<string>() > 1)
            {
                ConnectionArgs = System.Environment.GetCommandLineArgs()[1];
                uIConnectionImpl.Connect(ConnectionArgs);
            }
            IApplication application = uIConnectionImpl.GetApplication(-1);            
            // Reads the non-public Swigcptr instance field by reflection. The as-cast yields null
            // when the value is not an Application, and the check below reports that case with the
            // runtime type.
            UIApplication = (application.GetType().InvokeMember("Swigcptr", BindingFlags.GetField | BindingFlags.Instance | BindingFlags.NonPublic, null, application, null) as SAPbouiCOM.Application);
            Application._LoadLocale(System.Threading.Thread.CurrentThread.CurrentCulture);
            if (UIApplication == null)
            {
                throw new UIConnectionException(string.Format("Unable to connect to UIApplication. \r\ngetType:'{0}'", application.GetType())); 
            }
            if (UIApplication.Company == null)
            {
                throw new UIConnectionException("Unable to connect to application. No company object received.");
            }
            this.Application = Application.GetWrapperInstance(UIApplication);
        }
        public SAPbobsCOM.Company Company { get; set; }

        public virtual SAPbobsCOM.Company GetCompany()
        {
            return this.Company;
        }
    }
}
