using CylaLia.AppEngine.Plugins.PDCPlugin.Models.Custom;
using CylaLia.AppEngine.Plugins.PDCPlugin.Models.Queries;
using CylaLia.AppEngine.Plugins.PDCPlugin.Models;
using CylaLia.PDC.Data.Base;
using CylaLia.PDC.Data.Model.PickAndPack;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections;
using System.ComponentModel;
using System.Linq;
using System;

namespace CylaLia.PDC.Data.Model.Weighting
{
    // Members the class's callers read and set, which no file of the first commit declares.
    internal partial class WeightingMenageBoardModel
    {
        public bool CanContinueWeightProcess { get; set; }

        public bool CanFilterDocuments { get; set; }

        public bool CanRemoveLine { get; set; }
    }
}
