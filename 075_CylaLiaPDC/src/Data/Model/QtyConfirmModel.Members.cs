using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using CylaLia.AppEngine.Plugins.PDCPlugin.Models.Custom;


namespace CylaLia.PDC.Data.Model
{
    // Members the class's callers read and set, which no file of the first commit declares.
    public partial class QtyConfirmModel
    {
        public double PlannedQty { get; set; }

        public bool Visible { get; set; }

        public double TotalDamagedQty { get; set; }

        public double RunDamagedQty { get; set; }

        public double SetupDamagedQty { get; set; }

        public string RunRemarks { get; set; }

        public string SetupRemarks { get; set; }

        public double RunQuantity { get; set; }

        public double SetupQuantity { get; set; }

        public ObservableCollection<ReasonRepresentation> RunReasons { get; set; }

        public ObservableCollection<ReasonRepresentation> SetupReasons { get; set; }

        public bool PassToOtherResource { get; set; }

        public string SelectedResource { get; set; }

        public int PassToPersonID { get; set; }
    }
}
