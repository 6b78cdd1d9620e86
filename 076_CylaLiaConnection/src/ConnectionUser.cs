/*
 * Holds the WMS and SAP user names of the signed-in user; ServerConnection reads it from the
 * service registry to send the userWMS and userSAP headers.
 */
using CylaLia.Tools.Desktop;
using CylaLia.Tools.Desktop.ExceptionManager;
using OpenNETCF.IoC;
using System;

namespace CylaLia.Connection
{
    public class ConnectionUser
    {
        public ConnectionUser(string userNameWMS, string userNameSAP)
        {
            UserNameWMS = userNameWMS;
            UserNameSAP = userNameSAP;
        }

        public string UserNameWMS { get; private set; }
        public string UserNameSAP { get; private set; }

        public override string ToString()
        {
            // The text starts and ends with Environment.NewLine and puts each name on its own
            // line.
            return Environment.NewLine + "WMS User Name: " + UserNameWMS + Environment.NewLine + "SAP User Name: " + UserNameSAP + Environment.NewLine;
        }
    }
}
