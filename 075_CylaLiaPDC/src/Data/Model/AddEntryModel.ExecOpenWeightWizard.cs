using CylaLia.PDC.UI.Resources.Translations;
using CylaLia.AppEngine.Plugins.PDCPlugin.Models.Queries;
using CylaLia.ProcessForce.AppEngine.Plugin.Models;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;
using NLog;

namespace CylaLia.PDC.Data.Model
{
    public partial class AddEntryModel : INotifyPropertyChanged
    {
        public async void ExecOpenWeightWizard(object param)
        {
            // The label request starts before the dialog is built, so it runs while the loading
            // component is shown.
            Task<string> labelTask = BaseModel.AppEngineClient.Commands.CallPluginCommandParametrizedAsync(PluginCommandNames.PreWizardCommand_GetDefaultLabelNumber, null);

            string view = param as string;
            AddEntryViewModel addEntryViewModel = new AddEntryViewModel();
            addEntryViewModel.GetCorrectMachines();

            WizardDialogBase2 wizardDialogBase2 = new WizardDialogBase2(200, 150, 8);
            wizardDialogBase2.OnSaveEvent += (x, e) =>
            {
                // Saving closes the wizard by popping it from the dialog host.
                Messenger.DialogHost().PopComponent();
            };
            wizardDialogBase2.ChangeComponentToLoading();
            // The loading component is pushed before the await, so the dialog appears at once and
            // is replaced after the label arrives.
            Messenger.DialogHost().PushComponent(wizardDialogBase2);

            addEntryViewModel.LabelNumberSuggestion = await labelTask;

            this.WizardSavingEventActionHandler()(this, new AddEntryEventArgs(addEntryViewModel.MORresource, 0, null));
            // Save is enabled only when the parameter equals "NotDefX".
            wizardDialogBase2.SaveEventEnable = view.Equals("NotDefX");
            wizardDialogBase2.ChangeComponent(addEntryViewModel.WizardView);
        }
    }
}
