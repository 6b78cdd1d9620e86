using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.AppEngine.Plugins.PDCPlugin.Models.Custom;
using CylaLia.AppEngine.Plugins.PDCPlugin.Models.Queries;
using CylaLia.PDC.Data.Model.PickAndPack.Selectors;
using CylaLia.PDC.Data.Model.PickAndPack.StateModel;
using CylaLia.PDC.Data.Model.Printing;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.PickReceipt;
using MahApps.Metro.Controls.Dialogs;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Threading;
using System;

namespace CylaLia.PDC.Data.Model.PickAndPack
{
    // Members the class's callers read and set.
    public partial class ReceiptPickManager
    {




        public bool ShowWarningPopup { get; set; }

        public string WarningMessage { get; set; }

        public string SelectedWarningItemCode { get; set; }

        public string SelectedWarningBatch { get; set; }
    }
}
