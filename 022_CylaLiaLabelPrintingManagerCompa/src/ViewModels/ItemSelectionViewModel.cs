/*
 * Backs an item selection popup shown through an interaction request. Only an
 * ItemSelectionNotification is taken as the notification. Accepting copies its Items into
 * SelectedItems, sets Confirmed and passes on the DeleteData choice; cancelling clears
 * SelectedItems and sets Confirmed to false. Both then call FinishInteraction, which the hosting
 * popup action supplies to close the popup.
 */
using CylaLia.LabelPrinting.Manager.Companies.Notifications;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Interactivity.InteractionRequest;
using Microsoft.Practices.Prism.Mvvm;
using System;
using System.Collections.Generic;
using System.Windows.Input;

namespace CylaLia.LabelPrinting.Manager.Companies.ViewModels
{
    public class ItemSelectionViewModel : BindableBase, IInteractionRequestAware
    {
        private ItemSelectionNotification notification;
        private bool _DeleteData = false;

        public ItemSelectionViewModel()
        {
            SelectItemCommand = new DelegateCommand(AcceptSelectedItem);
            CancelCommand = new DelegateCommand(CancelInteraction);
        }

        public Action FinishInteraction { get; set; }

        public INotification Notification
        {
            get { return notification; }
            set
            {
                // Other notification types are ignored, keeping the previous notification and
                // raising no change.
                if (value is ItemSelectionNotification)
                {
                    notification = (ItemSelectionNotification)value;
                    this.OnPropertyChanged(() => Notification);
                }
            }
        }

        public IList<TransactionModelNotification> SelectedItems { get; set; }
        public ICommand SelectItemCommand { get; private set; }
        public ICommand CancelCommand { get; private set; }

        public bool DeleteData
        {
            get { return _DeleteData; }
            set { SetProperty(ref _DeleteData, value); }
        }

        public void AcceptSelectedItem()
        {
            if (notification != null)
            {
                // The whole Items list becomes the selection, not a subset chosen in the view.
                notification.SelectedItems = notification.Items;
                notification.Confirmed = true;
                notification.DeleteData = DeleteData;
            }
            FinishInteraction();
        }

        public void CancelInteraction()
        {
            if (notification != null)
            {
                notification.SelectedItems = null;
                notification.Confirmed = false;
            }
            FinishInteraction();
        }
    }
}
