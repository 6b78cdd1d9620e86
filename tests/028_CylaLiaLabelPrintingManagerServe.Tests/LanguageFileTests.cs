using System.IO;
using CylaLia.LabelPrinting.Core;
using CylaLia.LabelPrinting.Core.Profile;
using CylaLia.LabelPrinting.Core.Tools;
using CylaLia.LabelPrinting.Manager.Infrastructure;
using CylaLia.LabelPrinting.Manager.ServerInfo.Models;
using Xunit;

namespace CylaLia.LabelPrinting.Manager.ServerInfo.Tests
{
    /// <summary>
    /// The server screen's Change language to Polish (ServerInfoViewModel.Update2CommandExecute: the language's code
    /// stored in the profile da.xml, then CurrentProfile.UpdateLang) and the next start, which reads the profile and its
    /// language file (CurrentProfile.InitializeLanguage, as App.OnStartup): Languages/plPL.xml.
    /// </summary>
    public class LanguageFileTests
    {
        [Fact]
        public void StartAfterPolishIsChosen_ReadsThePolishMessages()
        {
            string profile = FoldersAndFiles.DataPath;
            string saved = File.Exists(profile) ? File.ReadAllText(profile) : null;
            try
            {
                if (saved == null) new Serializer().SerializeObject(profile, new DatabaseAdmin());
                // As SetLanguage stores it and Update2CommandExecute then loads it
                var da = SingletonBaseClass<CurrentProfile>.Instance.DA;
                da.Language = LanguagesEnum.Polish.ToDescription().Replace("-", "");
                new Serializer().SerializeObject(FoldersAndFiles.DataPath, da);
                Assert.True(SingletonBaseClass<CurrentProfile>.Instance.UpdateLang(da.Language));

                var next = new CurrentProfile();
                next.InitializeLanguage();
                Assert.Equal("Zmieniono język.", next.Lang.GetMessageById("LanguageChanged"));
            }
            finally
            {
                if (saved == null) File.Delete(profile); else File.WriteAllText(profile, saved);
            }
        }
    }
}
