/*
 * Terminal users are read from TerminalUsers.txt in the license client's terminals folder into an
 * observable collection when the factory is built. Each record line is split on triple backticks;
 * a record becomes a TerminalUser and is then copied into a WpfTerminalUser that carries the
 * encrypted field values. A missing file leaves the list empty, and an exception is logged,
 * keeping the users read before it.
 */
using CylaLia.License.Client;
using CylaLia.License.Client.Models;
using CylaLia.ServiceManager.Core;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;

namespace CylaLia.ServiceManager.TerminalLicensing.Models
{
    public class TerminalUsersFactory
    {
        /// <summary>
        /// Filled by LoadTerminalUsers and AddUser; GetUsers hands out this same collection.
        /// </summary>
        private ObservableCollection<WpfTerminalUser> TerminalUsers = new ObservableCollection<WpfTerminalUser>();
        public TerminalUsersFactory()
        {
            LoadTerminalUsers();

        }
        object TerminalUserObject = new object();
        public void LoadTerminalUsers()
        {

            try
            {
                var path = Path.Combine(LicenseClientProxy.LicenseClient.GetLicenseTerminalsFolderPath(), "TerminalUsers.txt");
                if (!File.Exists(path))
                    return;
                using (StreamReader sr = new StreamReader(path))
                {
                    string line = sr.ReadLine();
                    // Reading stops at end of file or at the first empty line, so records after a
                    // blank line are never loaded.
                    while (!string.IsNullOrEmpty(line))
                    {
                        // StringSplitOptions.None keeps empty fields, so each value stays at its
                        // fixed position.
                        string[] Values = line.Split(new string[] { "```" }, StringSplitOptions.None);
                        // A line with four or fewer fields is skipped, and no separator line is
                        // consumed after it.
                        if (Values.Length > 4)
                        {
                            //use TerminalUser in order not to crypt more then once
                            TerminalUser tu = new TerminalUser();
                            // A field equal to this marker goes into the plain property; any other
                            // value is stored as the encrypted form.
                            if (Values[0] == "!#zcthO")
                                tu.UserCode = Values[0];//ok because we don't wan't to save crypt without checking there is a difference
                            else
                                tu.UserCodeCrypt = Values[0];
                            tu.EmployeeName = Values[1];
                            if (Values[2] == "!#zcthO")
                                tu.EmployeePassword = Values[2];
                            else
                                tu.EmployeePasswordCrypt = Values[2];
                            tu.SapName = Values[3];

                            if (Values[4] == "!#zcthO")
                                tu.SapPassword = Values[4];
                            else
                                tu.SapPasswordCrypt = Values[4];

                            // Convert.ToBoolean accepts "True" or "False" in any case; other text
                            // throws, which ends loading through the catch.
                            tu.IsActive = Convert.ToBoolean(Values[5]);

                            // The WPF user gets the encrypted forms, not the plain values.
                            WpfTerminalUser tempTU = new WpfTerminalUser();
                            tempTU.UserCode = tu.UserCodeCrypt;//ok becuase we set it in WPF form
                            tempTU.EmployeeName = tu.EmployeeName;
                            tempTU.EmployeePassword = tu.EmployeePasswordCrypt;
                            tempTU.SapName = tu.SapName;
                            tempTU.SapPassword = tu.SapPasswordCrypt;//ok because we don't wan't to save crypt without checking there is a difference
                            tempTU.IsActive = tu.IsActive;
                            tempTU.AssignFixedPass();

                            TerminalUsers.Add(tempTU);
                            sr.ReadLine();//we need to pass the ----- liner!
                        }
                        line = sr.ReadLine();
                    }

                }
            }
            catch (Exception ex)
            {
                ErrorLogger.LogEx(ex, "");
            }
        }
        /// <summary>
        /// Reapplies AssignFixedPass to every loaded user in list order.
        /// </summary>
        public void Update()
        {

            for (int i = 0; i < TerminalUsers.Count; i++)
            {
                TerminalUsers[i].AssignFixedPass();
            }
        }
        public void AddUser(WpfTerminalUser wpftu)
        {
            TerminalUsers.Add(wpftu);
        }

        public int GetCount()
        {
            return TerminalUsers.Count;
        }
        /// <summary>
        /// Returns the collection itself, so callers see later additions.
        /// </summary>
        public IEnumerable<WpfTerminalUser> GetUsers()
        {
            return TerminalUsers;
        }

        /// <summary>
        /// Returns the first user; on an empty list the indexer throws ArgumentOutOfRangeException.
        /// </summary>
        public WpfTerminalUser GetUser()
        {
            return TerminalUsers[0];
        }
    }
}
