using System.Collections.Generic;

namespace CylaLia.LabelPrinting.Manager.CompanyPreferences.Validators
{
    /// <summary>
    /// Look-ups the screens fill when they load their SAP lists and the converters and validators of their grids
    /// read (display text and code), shared by the company preferences (023) and reports (026) screens.
    /// </summary>
    public static class StaticData
    {
        /// <summary>Template DocEntry to template name.</summary>
        public static Dictionary<string, string> Dict { get; set; } = new Dictionary<string, string>();

        /// <summary>Transaction type code to its name.</summary>
        public static Dictionary<string, string> TransactionTypes { get; set; } = new Dictionary<string, string>();

        /// <summary>Department code to its name; "-777" holds a name typed in freely.</summary>
        public static Dictionary<string, string> Departments { get; set; } = new Dictionary<string, string>();

        /// <summary>E-mail account description to its id.</summary>
        public static Dictionary<string, string> EmailAccounts { get; set; } = new Dictionary<string, string>();

        /// <summary>Crystal report description to its file name.</summary>
        public static Dictionary<string, string> CrystalReports { get; set; } = new Dictionary<string, string>();

        /// <summary>The employees of the event triggers grid.</summary>
        public static List<string> EmployeesList { get; set; } = new List<string>();

        /// <summary>The parameters already mapped in the open mapper grid.</summary>
        public static List<string> Mappers { get; set; } = new List<string>();
    }
}
