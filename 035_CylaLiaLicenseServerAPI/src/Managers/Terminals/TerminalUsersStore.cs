using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using CylaLia.License.Client.Models;
using NLog;

namespace CylaLia.LicenseServer.API.Managers.Terminals
{
    /// <summary>
    /// The terminal operators (TerminalUsers.txt, written by the Terminal Licensing tool): one line
    /// per user, fields separated by ```: UserCodeCrypt, EmployeeName, EmployeePasswordCrypt, SapName,
    /// SapPasswordCrypt, IsActive. Only active users are mapped to their SAP login.
    /// </summary>
    internal class TerminalUsersStore
    {
        private static Logger log = LogManager.GetLogger("TerminalLogger");
        private readonly string path;

        public TerminalUsersStore(string folder)
        {
            path = Path.Combine(folder, "TerminalUsers.txt");
        }

        public List<TerminalUser> Read()
        {
            var users = new List<TerminalUser>();
            // A missing file means no users, not an error.
            if (!File.Exists(path))
                return users;
            foreach (var line in File.ReadAllLines(path).Where(l => !string.IsNullOrEmpty(l)))
            {
                try
                {
                    // The separator is three backticks. A line with fewer than six fields, or an
                    // IsActive that Convert.ToBoolean cannot read, is logged and skipped; the
                    // remaining lines are still read.
                    string[] values = line.Split(new string[] { "```" }, StringSplitOptions.None);
                    users.Add(new TerminalUser
                    {
                        UserCodeCrypt = values[0],
                        EmployeeName = values[1],
                        EmployeePasswordCrypt = values[2],
                        SapName = values[3],
                        SapPasswordCrypt = values[4],
                        IsActive = Convert.ToBoolean(values[5])
                    });
                }
                catch (Exception ex)
                {
                    log.Error(ex, "Terminal user line could not be read");
                }
            }
            return users;
        }

        public HttpSapUser Validate(Func<TerminalUser, bool> match)
        {
            // The file is read again on every call, so edits by the tool apply at once. The first
            // active match wins and later duplicates are ignored.
            var user = Read().FirstOrDefault(u => u.IsActive && match(u));
            if (user == null)
                return null;
            return new HttpSapUser { SapUsername = user.SapName, SapPasswordCrypt = user.SapPasswordCrypt };
        }

        public List<TerminalUserInfo> GetInfo()
        {
            return Read().Select(u => new TerminalUserInfo { UserCode = u.UserCode, EmployeeName = u.EmployeeName, SapName = u.SapName, IsActive = u.IsActive }).ToList();
        }
    }
}
