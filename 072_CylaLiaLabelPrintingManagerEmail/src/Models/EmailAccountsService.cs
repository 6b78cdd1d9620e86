/*
 * Keeps email account models in memory and exports them through MEF as IEmailAccountsService.
 * AddAnItem appends to the list, Retrieve hands it out, and Clean empties it.
 */
using CylaLia.LabelPrinting.API.Models;
using CylaLia.LabelPrinting.Core.Database.Models;
using System.Collections.Generic;
using System.ComponentModel.Composition;

namespace CylaLia.LabelPrinting.Manager.EmailAccounts.Models
{
    [Export(typeof(IEmailAccountsService))]
    public class EmailAccountsService : IEmailAccountsService
    {
        public List<BaseModel<EmailAccountTR>> baseList { get; set; }

        public EmailAccountsService()
        {
            baseList = new List<BaseModel<EmailAccountTR>>();
        }

        public void AddAnItem(BaseModel<EmailAccountTR> tr)
        {
            this.baseList.Add(tr);
        }

        /// <summary>
        /// This returns the stored list instance itself, so changes a caller makes to it change the
        /// store.
        /// </summary>
        public List<BaseModel<EmailAccountTR>> Retrieve()
        {
            return this.baseList;
        }

        public void Clean()
        {
            this.baseList.Clear();
        }
    }
}
