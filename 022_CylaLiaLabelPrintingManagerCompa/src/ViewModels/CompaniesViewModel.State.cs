using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using Microsoft.Practices.Prism.Interactivity.InteractionRequest;
using Microsoft.Practices.Prism.Mvvm;
using Microsoft.Practices.Prism.Regions;
using CylaLia.LabelPrinting.API.Models.SAPBaseModels;
using CylaLia.LabelPrinting.Core.Database.Models;

namespace CylaLia.LabelPrinting.Manager.Companies.ViewModels
{
    /// <summary>
    /// The state the other pieces of the companies screen share: the company rows (the service database's
    /// companies and those SAP lists), the selected row, the refresh and save flags, the object types the last
    /// install returned, and the popup's answer.
    /// </summary>
    public partial class CompaniesViewModel : BindableBase, INavigationAware, IInteractionRequestAware
    {
        [Import]
        private IRegionManager regionManager;

        private CompanyTR selected;
        private bool isRefreshing;
        private bool updateEnabled;

        /// <summary>The row of the companies grid the install, copy and template actions act on.</summary>
        public CompanyTR Selected
        {
            get => selected;
            set => SetProperty(ref selected, value);
        }

        public bool IsRefreshing
        {
            get => isRefreshing;
            set => SetProperty(ref isRefreshing, value);
        }

        /// <summary>Set when a refresh changed the list, so it can be saved.</summary>
        public bool UpdateEnabled
        {
            get => updateEnabled;
            set => SetProperty(ref updateEnabled, value);
        }

        public bool IsSelectedCompanyEmpty => string.IsNullOrEmpty(SelectedCompany);

        public InteractionRequest<INotification> InteractionRequest { get; private set; }

        /// <summary>The companies already stored in the service database (saved rows are edited, the others added).</summary>
        private List<CompanyStr> CompanyDatabasesStringList { get; } = new List<CompanyStr>();

        /// <summary>The company's transaction types as the last install left them.</summary>
        private List<TransactionTypesBM> objectTypesBM;

        /// <summary>The popup's answer while the view model is shown as a popup's content; none otherwise.</summary>
        private PopupAnswer commandsHandler => FinishInteraction == null ? null : new PopupAnswer(this);

        /// <summary>
        /// Submit confirms the popup's confirmation and closes it; Cancel closes it unconfirmed.
        /// </summary>
        private sealed class PopupAnswer
        {
            private readonly CompaniesViewModel owner;

            public PopupAnswer(CompaniesViewModel owner)
            {
                this.owner = owner;
            }

            public void Submit()
            {
                Close(true);
            }

            public void Cancel()
            {
                Close(false);
            }

            private void Close(bool confirmed)
            {
                if (owner.Notification is IConfirmation confirmation)
                    confirmation.Confirmed = confirmed;
                owner.FinishInteraction();
            }
        }
    }
}
