/*
 * Defines, inside DataLayer, a key of server and company that compares by value, plus a separate
 * record holding a user name and password.
 */
using System;

namespace CylaLia.Core2.DI.Database
{
    public partial class DataLayer
    {
        private partial class CredencialKey
        {
            public string Company
            {
                get => companyName;
                set => companyName = value;
            }

            public override bool Equals(object obj)
            {
                CredencialKey key = obj as CredencialKey;
                // A null or non-key argument gives false; otherwise Server and Company must both
                // match by their own Equals.
                return key != null && this.Server.Equals(key.Server) && this.Company.Equals(key.Company);
            }

            public CredencialKey()
            {
            }
        }

        private class Credencials
        {
            public string UserName { get; set; }
            public string Password { get; set; }

            public Credencials()
            {
            }
        }
    }
}
