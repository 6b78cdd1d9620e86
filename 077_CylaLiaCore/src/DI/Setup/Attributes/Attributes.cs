/*
 * Defines the attribute types used to mark setup code, each holding only the values its
 * constructor is given; no code here reads them. ExecuteInstallAction holds a version threshold
 * and a flag, UpdateDictionary holds a refresh interval and a query, TableInstall holds a
 * priority, and Install, AuthorizationInstall and ReportInstall hold nothing.
 */
using System;

namespace CylaLia.Core.DI.Setup.Attributes
{
    public class ExecuteInstallAction : System.Attribute
    {
        public double RunIfPFVersionIsLessThan;
        public bool RunIfNoExistEntryInOFCT;

        public ExecuteInstallAction(double _RunIfPFVersionIsLessThan, bool _RunIfNoExistEntryInOFCT = false)
        {
            this.RunIfPFVersionIsLessThan = _RunIfPFVersionIsLessThan;
            this.RunIfNoExistEntryInOFCT = _RunIfNoExistEntryInOFCT;
        }

        /// <summary>
        /// Sets the threshold to 0 so that only the flag carries meaning.
        /// </summary>
        public ExecuteInstallAction(bool _RunIfNoExistEntryInOFCT)
        {
            this.RunIfPFVersionIsLessThan = 0;
            this.RunIfNoExistEntryInOFCT = _RunIfNoExistEntryInOFCT;
        }
    }

    public class Install : Attribute
    {
        public Install()
        {
        }
    }

    public sealed class UpdateDictionary : Attribute
    {
        public UpdateDictionary(long refreshInterval, string query)
        {
            Query = query;
            RefreshInterval = refreshInterval;
        }

        /// <summary>
        /// Field initializers run before the constructor body, so these defaults are always
        /// replaced by the arguments of the only constructor.
        /// </summary>
        public long RefreshInterval = 10000;
        public string Query = string.Empty;
    }

    public class AuthorizationInstall : Attribute
    {
        public AuthorizationInstall()
        {
        }
    }

    public class ReportInstall : Attribute
    {
        public ReportInstall()
        {
        }
    }

    public class TableInstall : Attribute
    {
        public int Priority { get; set; }

        public TableInstall()
        {
            // Without an argument the priority is -10.
            this.Priority = -10;
        }

        public TableInstall(int priority)
        {
            this.Priority = priority;
        }
    }
}
