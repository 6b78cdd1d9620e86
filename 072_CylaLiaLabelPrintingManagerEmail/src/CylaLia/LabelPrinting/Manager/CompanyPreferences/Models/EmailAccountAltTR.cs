/*
 * Wraps an email account record for editing with per-field validation. FillEmailAccountAltTR
 * copies the values of an EmailAccountTR onto this subclass, and data bindings read errors through
 * the IDataErrorInfo indexer. GetRealEmailAccountTRModel copies the same eleven values back into a
 * new plain EmailAccountTR. The copy-in and copy-out lists match field for field, so a field added
 * to one must also be added to the other, or it is lost on the round trip.
 */
using CylaLia.LabelPrinting.Core.BModel;
using CylaLia.LabelPrinting.Core.Database;
using CylaLia.LabelPrinting.Core.Database.Models;
using CylaLia.LabelPrinting.Core.Profile;
using CylaLia.LabelPrinting.Manager.Infrastructure;
using System;
using System.ComponentModel;

namespace CylaLia.LabelPrinting.Manager.CompanyPreferences.Models
{
    public class EmailAccountAltTR : EmailAccountTR, IDataErrorInfo
    {
        private string error;

        public string Error
        {
            get => this.error;
            set => this.error = value;
        }

        /// <summary>
        /// Only Email and Login are checked. A null or empty value returns a message starting with
        /// '!'. Any other field name, or a filled value, returns null, which IDataErrorInfo treats
        /// as no error.
        /// </summary>
        public string this[string fieldname]
        {
            get
            {
                string str = null;
                switch (fieldname)
                {
                    case "Email":
                        if (String.IsNullOrEmpty(this.Email)) { str = "!Email cannot be empty"; }                          
                        break;
                    case "Login":
                        if (string.IsNullOrEmpty(this.Login))
                            str = "!Login cannot be empty";
                        break;
                }
                return str;
            }
        }
               
        public EmailAccountAltTR()
        {
        }
        
        public void FillEmailAccountAltTR(EmailAccountTR tr)
        {
            this.Code = tr.Code;
            this.Id = tr.Id;
            this.Name = tr.Name;
            this.Email = tr.Email;
            this.Server = tr.Server;
            this.ServerPort = tr.ServerPort;
            this.EnableSsl = tr.EnableSsl;
            this.Enable = tr.Enable;
            this.Login = tr.Login;
            this.Password = tr.Password;
            // The database the account was read from, which saving it requires (EmailAccountBM.ValidateData).
            this.DatabaseName = tr.DatabaseName;
        }

        /// <summary>
        /// Returns a new base-type instance rather than this one, so callers get an EmailAccountTR
        /// without the validation members.
        /// </summary>
        public EmailAccountTR GetRealEmailAccountTRModel() => new EmailAccountTR()
        {
            Code = this.Code,
            Id = this.Id,
            Name = this.Name,
            Email = this.Email,
            Server = this.Server,
            ServerPort = this.ServerPort,
            EnableSsl = this.EnableSsl,
            Enable = this.Enable,
            Login = this.Login,
            Password = this.Password,
            DatabaseName = this.DatabaseName
        };
    }
}
