using System.Collections.ObjectModel;
using System;

namespace CylaLia.PDC.Data.Model
{
    // Members the class's callers read and set.
    partial class EmployeeReportModel
    {
        public DateTime End { get; set; }

        public ObservableCollection<EmployeeReportLine> Lines { get; set; }

        public EmplInfo SelectedEmployee { get; set; }

        public DateTime Start { get; set; }
    }
}
