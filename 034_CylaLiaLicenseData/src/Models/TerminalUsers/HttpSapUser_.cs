/*
 * Holds a SAP username and an encrypted password string, both starting empty rather than null.
 */
using System;

namespace CylaLia.License.Data.Models.TerminalUsers
{
    public class HttpSapUser_
    {
        public String SapUsername;
        public String SapPasswordCrypt;

        public HttpSapUser_() 
        {
            SapUsername = "";
            SapPasswordCrypt = "";
        }
    }
}
