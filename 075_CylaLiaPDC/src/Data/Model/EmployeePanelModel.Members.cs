using System.Collections.ObjectModel;
using CylaLia.AppEngine.Plugins.PDCPlugin.Models.Custom;
using CylaLia.AppEngine.Plugins.PDCPlugin.Models.Queries;
using CylaLia.Barcode.Decoder;
using CylaLia.PDC.Data.Configurations;
using CylaLia.PDC.Data.Model.Weighting;
using CylaLia.PDC.UI.Resources.Translations;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models;
using CylaLia.Scanner.USBKeyboardEmulation;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Dynamic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Controls;
using System.Windows;
using System;

namespace CylaLia.PDC.Data.Model
{
    // Members the class's callers read and set, which no file of the first commit declares.
    public partial class EmployeePanelModel
    {
        public bool AddMorVisible { get; set; }

        public bool AddingDocument { get; set; }

        public bool CanOpenMngmntBoard { get; set; }

        public string EmplID { get; set; }

        public bool IsDisableBindingOperations { get; set; }

        public bool IsDownTimeSupervisor { get; set; }

        public bool IsEnableConfirmEveryWeight { get; set; }

        public bool IsEnabledMultipleWarehouse { get; set; }

        public bool IsTechnican { get; set; }

        public bool Visible { get; set; }

        public bool attachmentsFromBOM { get; set; }

        public bool attachmentsFromItemDetails { get; set; }

        public bool attachmentsFromMor { get; set; }

        public bool isForceEnabledForWeightDocument { get; set; }

        public bool isForceTareBetweenEachWeighing { get; set; }

        public bool isPrecissionWeightForItemDetails { get; set; }

        public bool isShowNotFinishedWeightDocumentAfterLogin { get; set; }

        public bool isSynchronizedDateTimeFromDBServer { get; set; }
    }
}
