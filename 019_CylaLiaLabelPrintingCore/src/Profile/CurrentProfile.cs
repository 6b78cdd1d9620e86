/*
 * Shared session profile: the constructor loads DatabaseAdmin settings from the data file and
 * derives a database type label, and a language dictionary is then loaded from the languages
 * folder, which needs DA to be set first.
 */
using CylaLia.LabelPrinting.Core.Tools;

using System.Collections.Generic;
using System.IO;

namespace CylaLia.LabelPrinting.Core.Profile
{
    public class CurrentProfile : SingletonBaseClass<CurrentProfile>
    {
        public DatabaseAdmin DA { get; set; }
        public Dictionary Lang { get; set; }

        public string DbType { get; set; }

        public string CurrentSAPDatabaseName { get; set; }

        public void InitializeLanguage()
        {
            // With no language set, this falls back to enUS.xml; unlike UpdateLang, neither branch
            // checks that the file exists.
            if (DA.Language != null)
            {
                var path = Path.Combine(Dictionary.LanguagesPath, DA.Language + ".xml");
                Lang = new Serializer().DeSerializeObject<Dictionary>(path);
            }
            else
            {
                var path = Path.Combine(Dictionary.LanguagesPath, "enUS.xml");
                Lang = new Serializer().DeSerializeObject<Dictionary>(path);
            }
        }
        public bool UpdateLang(string lang)
        {
            var path = Path.Combine(Dictionary.LanguagesPath, lang + ".xml");
            // If the file is missing, this returns false and leaves the current Lang as it was;
            // for example, "deDE" looks for deDE.xml in LanguagesPath.
            if (File.Exists(path))
            {
                Lang = new Serializer().DeSerializeObject<Dictionary>(path);

                return true;
            }
            else return false;
        }
        public CurrentProfile()
        {
            DA = new Serializer().DeSerializeObject<DatabaseAdmin>(FoldersAndFiles.DataPath);
            // DbType 9 maps to "HANA", any other non-zero value to "SQL", and 0 to "Not
            // Installed".
            if (DA.DbType == 9) DbType = "HANA";
            else if (DA.DbType != 0) DbType = "SQL";
            else DbType = "Not Installed";
        }
    }
}
