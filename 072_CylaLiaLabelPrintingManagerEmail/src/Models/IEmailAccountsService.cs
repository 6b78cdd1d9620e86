/*
 * Contract for an in-memory store of email account models: append one item, read them all, or
 * empty the store.
 */
using CylaLia.LabelPrinting.API.Models;
using CylaLia.LabelPrinting.Core.Database.Models;
using System.Collections.Generic;

namespace CylaLia.LabelPrinting.Manager.EmailAccounts.Models
{
    public interface IEmailAccountsService
    {
        void AddAnItem(BaseModel<EmailAccountTR> tr);
        List<BaseModel<EmailAccountTR>> Retrieve();
        void Clean();
    }
}
