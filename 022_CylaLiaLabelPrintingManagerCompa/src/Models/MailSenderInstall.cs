using System;

namespace CylaLia.LabelPrinting.Manager.Companies.Models
{
    /// <summary>
    /// Stand-in for the settings of the mail sender program, whose e-mail template the install copies beside it
    /// (CompaniesViewModel.CreateInstallTask). The mail sender and its settings are not in the repository, so its
    /// template's name cannot be had: reading it throws.
    /// </summary>
    public static class Settings
    {
        public static MailSenderAssemblySettings MailSenderAssemblySettings =>
            throw new NotSupportedException("The mail sender program and its settings are not in the repository.");
    }

    public class MailSenderAssemblySettings
    {
        public string TemplateName { get; set; }
    }

    /// <summary>
    /// The program's folders as the install's mail template copy uses them: the program's own folder, and the
    /// records folder of a database type (its layout is not in the repository: asking for it throws).
    /// </summary>
    public static class CommonFunctionality
    {
        public static readonly ProgramFolders ProgramPath = new ProgramFolders();

        public class ProgramFolders
        {
            public string Path => AppDomain.CurrentDomain.BaseDirectory;

            public string GetDirectoryRecordsFolder(string dbType)
            {
                throw new NotSupportedException($"The records folder of {dbType} is not in the repository.");
            }
        }
    }
}
