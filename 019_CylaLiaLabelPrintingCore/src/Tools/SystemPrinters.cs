/*
 * Collects installed printers as key/value pairs through SystemPrinterSettings.
 * InitializeSystemPrinters runs the query on the thread pool and blocks until it finishes, then
 * stores the list in Printers, which is empty until that call. CheckSpooler only reports whether
 * the same query throws.
 */
using CylaLia.LabelPrinting.Drivers;
using System;
using System.Collections.Generic;

namespace CylaLia.LabelPrinting.Core.Tools
{
    public class SystemPrinters
    {
        public IList<KeyValuePair<string, string>> Printers = new List<KeyValuePair<string, string>>();

        public List<KeyValuePair<string, string>> GetInfo()
        {
            List<KeyValuePair<string, string>> allPrinters = new List<KeyValuePair<string, string>>();

            foreach (var s in SystemPrinterSettings.GetInstalledPritnersInfo())
            {
                // The key is element 0 and the value is element 2 of each entry returned by
                // GetInstalledPritnersInfo.
                allPrinters.Add(new KeyValuePair<string, string>(s[0],s[2]));
            }



            // "None" is always appended last, so the list is never empty, even with no printers
            // installed.
            allPrinters.Add(new KeyValuePair<string, string>("None", "None"));

            return allPrinters;
        }

        public bool CheckSpooler()
        {
            try
            {
                SystemPrinterSettings.GetInstalledPritnersInfo();
                return true;
            }
            catch (Exception e)
            {
                return false;
            }
        }

        public void InitializeSystemPrinters()
        {
            // ConfigureAwait(false) keeps the continuation off the caller's synchronization
            // context, which lets task.Result block a UI thread without deadlocking. Exceptions
            // surface wrapped in AggregateException.
            var task = WrapSomeMethod();
            var result = task.Result;
            Printers = result;
        }

        private async System.Threading.Tasks.Task<List<KeyValuePair<string, string>>> WrapSomeMethod()
        {
            return await System.Threading.Tasks.Task.Run(() => GetInfo()).ConfigureAwait(false);
        }
       
    }

}
