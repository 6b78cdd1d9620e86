/*
 * Connects a derived class to the UI application through SboGuiApi. ConnectToUI chooses a
 * connection string, sets the addon identifier, connects, and stores the resulting Application.
 * The getters return that stored state, so GetApplication returns null until ConnectToUI has
 * succeeded.
 */
using System;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.Core.Connection
{
    public abstract class AbstractUIConnection : AbstractCommonConnection, IUIConnection
    {
        protected bool UseConnectionString = false;

        private static int _ApplicationId = -1;
        private SAPbouiCOM.SboGuiApi SBOApplication;
        private SAPbouiCOM.Application Application;
        public static string FakeConnectionString;

        protected void ConnectToUI()
        {

            try
            {
                if (UseConnectionString)
                {
                    ConnectionString = ConnectionConstans.ConnectionString;
                }
                else
                {
                    // Element 0 of the command-line arguments is the program itself, so any other
                    // length means a connection string was passed as the first argument.
                    bool isConnectionStringPassed = System.Environment.GetCommandLineArgs().Length != 1;
                    ConnectionString = isConnectionStringPassed ? Convert.ToString(System.Environment.GetCommandLineArgs().GetValue(1)) : ConnectionConstans.ConnectionString;
                    // A non-empty FakeConnectionString overrides both the argument and the
                    // default, but only when UseConnectionString is false.
                    if(!string.IsNullOrEmpty(FakeConnectionString))
                        ConnectionString = FakeConnectionString;
                }


                SBOApplication = new SAPbouiCOM.SboGuiApi();
                // The chained assignment also records the identifier in AddonIdentifierString.
                // When the flag is off, both it and the API's identifier are null.
                SBOApplication.AddonIdentifier = AddonIdentifierString =  ConnectionConstans.IsAddonIdentifierEnabled ? ConnectionConstans.DefaultAddonIdentifier : null;
                SBOApplication.Connect(ConnectionString);
                Application = SBOApplication.GetApplication(_ApplicationId);
            }
            catch (Exception)
            {
                throw;
            }
        }

        public string GetConnectionString()
        {
            return ConnectionString;
        }

        public SAPbouiCOM.Application GetApplication()
        {
            return Application;
        }

    }
}
