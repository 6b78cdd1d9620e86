using System.Collections.Generic;
using CylaLia.AppEngine.Plugins.PDCPlugin.Models.EmployeeTask;

namespace CylaLia.PDC.Data.Model
{
    /// <summary>
    /// The quantities reported on a task (a manufacturing order's resource line): run and setup quantity, their
    /// sum and the quantity lines with their time type and reason, as TimeRegistryEntry refreshes them from the
    /// task's additional information.
    /// </summary>
    public class TimeRegisterData
    {
        public TimeRegisterData(int morDocEntry, int resourceLineNum)
        {
            MorDocEntry = morDocEntry;
            ResourceLineNum = resourceLineNum;
            Lines = new List<TimeRegisterLine>();
        }

        public int MorDocEntry { get; }

        public int ResourceLineNum { get; }

        public double RunQuantity { get; set; }

        public double SetupQuantity { get; set; }

        public double RunAndSetupQty { get; set; }

        public List<TimeRegisterLine> Lines { get; set; }
    }
}
