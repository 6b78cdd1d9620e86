using System;
using System.Linq;
using CylaLia.LabelPrinting.API.Models;
using CylaLia.LabelPrinting.Core.BModel;
using CylaLia.LabelPrinting.Core.Database.DataStructure;
using CylaLia.LabelPrinting.Core.Database.Enumerations;
using CylaLia.LabelPrinting.Core.Database.Models;
using CylaLia.LabelPrinting.Core.Profile;
using CylaLia.LabelPrinting.Manager.CompanyPreferences.Models;
using Microsoft.Practices.Prism.PubSubEvents;
using Xunit;

namespace CylaLia.LabelPrinting.Manager.Services.Tests
{
    /// <summary>
    /// J21, the e-mail accounts (072: EditEmailAccountViewModel adds an account through the service database's
    /// DatabaseService, EmailAccountViewModel saves changed rows and deletes by id) on the service database's HANA
    /// path, as the manager's DatabaseService (095) opens it from the profile.
    /// </summary>
    public class EmailAccountStoreTests
    {
        [Fact]
        public void EmailAccount_IsAddedChangedAndDeletedThroughTheManagersDatabaseService()
        {
            string email = "labels-" + Guid.NewGuid().ToString("N").Substring(0, 8) + "@example.com";
            ServiceDatabase.Create();
            Action restore = ServiceDatabase.Profile();
            try
            {
                var service = new DatabaseService(new EventAggregator());

                // The edit screen's Add (a new account in the profile's service database): its checks, then the
                // asynchronous operation
                var bm = new EmailAccountBM(service.PassDbService(), new EmailAccountTR { Enable = "Y", EnableSsl = "N", DatabaseName = CurrentProfile.Instance.DA.DBName });
                bm.TDT.Name = "Labels";
                bm.TDT.Email = bm.TDT.Login = email;
                bm.TDT.Server = "127.0.0.1";
                bm.TDT.ServerPort = "25";
                Assert.True(bm.ValidateData(TransactionType.Add));
                var added = service.EndOperation<EmailAccountBM, EmailAccountTR>(service.BeginOperation<EmailAccountBM, EmailAccountTR>(TransactionType.Add, bm, null, null));
                Assert.NotNull(added);
                Assert.Contains(service.GetItems<EmailAccountBM, EmailAccountTR>(new DbParameters()), a => a.TDT.Email == email);
                // The list (EmailAccountViewModel) reads the stored accounts back into its editable rows, saves a
                // changed row and deletes a removed one by its id
                var row = new EmailAccountAltTR();
                row.FillEmailAccountAltTR(service.PassDbService().GetObjectModels<EmailAccountBM, EmailAccountTR>(new DbParameters()).Single(a => a.TDT.Email == email).TDT);
                long id = row.Id;
                Assert.True(id > 0);
                row.ServerPort = "587";
                var update = new EmailAccountBM(service.PassDbService(), row.GetRealEmailAccountTRModel());
                update.TDT.ObjectState = TRStateEnumeration.ReaderFromSource;
                update.Update();
                Assert.Equal("587", service.PassDbService().GetObjects<EmailAccountTR>(new DbParameters()).Single(a => a.Id == id).ServerPort);

                new EmailAccountBM(service.PassDbService(), new EmailAccountTR { Id = id, ObjectState = TRStateEnumeration.ReaderFromSource }).Delete();
                Assert.DoesNotContain(service.PassDbService().GetObjects<EmailAccountTR>(new DbParameters()), a => a.Id == id);
            }
            finally
            {
                restore();
                ServiceDatabase.Sql(ServiceDatabase.Schema, "DELETE FROM \"CT_LP_EMAILS\" WHERE \"EMAIL\" = @p0", email);
            }
        }
    }
}
