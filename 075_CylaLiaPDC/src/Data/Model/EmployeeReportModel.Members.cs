using System.Collections.ObjectModel;
using CylaLia.AppEngine.Plugins.PDCPlugin.Models.Queries;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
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
