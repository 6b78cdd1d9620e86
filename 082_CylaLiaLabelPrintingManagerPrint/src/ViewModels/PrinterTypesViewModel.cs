/*
 * Backs the printer-type list view. On construction it loads all printer types asynchronously from
 * the database service and adds them to a bound collection on the captured context. Commands
 * navigate the main region to the list or edit view, and delete a type after a confirmation
 * dialog. Each time the view is navigated to, items left in the local service are merged into the
 * list by PrinterTypeCode, and the local service is then cleared.
 */
using CylaLia.LabelPrinting.API.Models;
using CylaLia.LabelPrinting.Core.Database.Enumerations;
using CylaLia.LabelPrinting.Core.Database.Models;
using CylaLia.LabelPrinting.Core.Profile;
using CylaLia.LabelPrinting.Manager.Infrastructure;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Interactivity.InteractionRequest;
using Microsoft.Practices.Prism.Mvvm;
using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Prism.Regions;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.Linq;
using System.Threading;
using System.Windows.Input;
using CylaLia.LabelPrinting.Manager.Services;
using CylaLia.LabelPrinting.Manager.PrinterTypes.Models;

namespace CylaLia.LabelPrinting.Manager.PrinterTypes.ViewModels
{
    [Export()]
    public class PrinterTypesViewModel : BindableBase, INavigationAware
    {
        /// <summary>
        /// View names used as relative navigation URIs in MainContentRegion, plus the query key
        /// that carries the type code to the edit view.
        /// </summary>
        private const string PrinterTypesView = "PrinterTypesView";
        private const string EditView = "EditPrinterTypeView";
        private const string PrinterTypeId = "PrinterTypeId";

        private readonly IRegionManager regionManager;
        private readonly SynchronizationContext synchronizationContext;
        private readonly ObservableCollection<PrinterTypeTR> printerTypes;
        private readonly IDatabaseService printertypesService;

        private readonly IPrinterTypesService localService;
        private readonly DelegateCommand<Object> viewcommand;
        private readonly DelegateCommand<PrinterTypeTR> addcommand;
        private readonly DelegateCommand<PrinterTypeTR> editcommand;
        private readonly DelegateCommand<PrinterTypeTR> deletecommand;
        private readonly DelegateCommand<PrinterTypeTR> updateDriverPropertiesCommand;
        private readonly IEventAggregator eventAggregator;
        public InteractionRequest<Confirmation> ConfirmationRequest { get; private set; }

        [ImportingConstructor]
        public PrinterTypesViewModel(IDatabaseService printertypesService, IRegionManager regionManager, IEventAggregator eventAggregator, IPrinterTypesService localService)
        {
            this.localService = localService;
            this.printertypesService = printertypesService;
            this.ConfirmationRequest = new InteractionRequest<Confirmation>();
            this.eventAggregator = eventAggregator;
            // Captured here so that later asynchronous callbacks can post their list changes back
            // to the constructing thread. With no current context, a plain SynchronizationContext
            // sends posts to the thread pool instead.
            synchronizationContext = SynchronizationContext.Current ?? new SynchronizationContext();
            viewcommand = new DelegateCommand<Object>(ViewCommandExecute);
            addcommand = new DelegateCommand<PrinterTypeTR>(AddCommandExecute);
            editcommand = new DelegateCommand<PrinterTypeTR>(EditCommandExecute);
            deletecommand = new DelegateCommand<PrinterTypeTR>(DeleteCommandExecute);
            updateDriverPropertiesCommand = new DelegateCommand<PrinterTypeTR>(UpdateDriverPropertiesCommandExecute);
            this.printerTypes = new ObservableCollection<PrinterTypeTR>();
            this.regionManager = regionManager;
            

            // The callback runs on whichever thread the service completes on, which is why the
            // items are not added directly inside it.
            printertypesService.BeginGetRawItems<CylaLia.LabelPrinting.API.Models.PrinterTypeBM, PrinterTypeTR>(r => 
            {
                var printers = printertypesService.EndGetItems<CylaLia.LabelPrinting.API.Models.PrinterTypeBM, PrinterTypeTR>(r);
                // The collection is bound to the view, so it is filled only through the captured
                // context.
                synchronizationContext.Post(obj=>
                {

                    foreach (var item in printers)
                    {
                        // Every loaded item is marked as read from the database, the state its
                        // delete expects, whatever state it had before.
                        item.TDT.ObjectState = TRStateEnumeration.ReaderFromSource;
                        printerTypes.Add(item.TDT);
                    }

                }, null);
               
            }, null);
        }
        public ObservableCollection<PrinterTypeTR> PrinterTypes
        {
            get { return this.printerTypes; }
        }

        public ICommand ViewCommand
        {
            get { return this.viewcommand; }
        }

        public ICommand AddCommand
        {
            get { return this.addcommand; }
        }

        public ICommand EditCommand
        {
            get { return this.editcommand; }
        }

        public ICommand DeleteCommand
        {
            get { return this.deletecommand; }
        }

        public ICommand UpdateDriverPropertiesCommand
        {
            get { return this.updateDriverPropertiesCommand; }

        }

        private void ViewCommandExecute(Object Ignored)
        {
            // The command parameter is ignored, and the list view is always shown in the main
            // region.
            this.regionManager.RequestNavigate("MainContentRegion", new Uri(PrinterTypesView, UriKind.Relative));

        }

        private void AddCommandExecute(PrinterTypeTR TDT)
        {
            // No parameters are passed, so the edit view receives no PrinterTypeId and opens
            // without a selected type.
            this.regionManager.RequestNavigate("MainContentRegion", new Uri(EditView, UriKind.Relative));
        }

        private void EditCommandExecute(PrinterTypeTR TDT)
        {
            if (TDT == null)
            {
                return;
            }
            NavigationParameters n = new NavigationParameters();
            // The code is passed as a query parameter so the edit view can find the type.
            n.Add(PrinterTypeId, TDT.PrinterTypeCode);
            // NavigationParameters renders as a query string, so a type code of "T1" gives
            // "EditPrinterTypeView?PrinterTypeId=T1".
            this.regionManager.RequestNavigate("MainContentRegion", new Uri(EditView + n, UriKind.Relative));
        }

        private void DeleteCommandExecute(PrinterTypeTR TDT)
        {
            // The dialog is shown by whatever the view binds to ConfirmationRequest. The callback
            // runs once it closes and passes the user's choice on together with the item.
            this.ConfirmationRequest.Raise(
              new Confirmation()
              {
                  Content = "DeleteData",
                  Title = "Confirmation"
              },
              n =>
              {
                  DeleteFromDatabase(n.Confirmed, TDT);
              });
        }
        private void UpdateDriverPropertiesCommandExecute(PrinterTypeTR TDT)
        {

        }

        /// <summary>
        /// If the user declined, nothing is sent to the database.
        /// </summary>
        private void DeleteFromDatabase(bool yes, PrinterTypeTR tr)
        {
            if (yes)
            {
                // Wraps the item in a PrinterTypeBM built over the service's database handle and
                // starts an asynchronous Delete transaction. The result is checked in the
                // completion callback.
                printertypesService.BeginOperation<PrinterTypeBM, PrinterTypeTR>(CylaLia.LabelPrinting.Core.BModel.TransactionType.Delete, new PrinterTypeBM(printertypesService.PassDbService(), tr), r =>
                {
                    // The list is removed from only when the delete succeeded and both the list
                    // and the item exist; otherwise the failure message is published instead.
                    if (printertypesService.EndOperation<PrinterTypeBM, PrinterTypeTR>(r) != null && this.PrinterTypes != null && tr != null)
                    {
                        synchronizationContext.Post(s =>
                        {
                            eventAggregator.GetEvent<InfoPanelEvent>().Publish(CurrentProfile.Instance.Lang.GetMessageById("ObjectsDeletedSuccess"), false);
                            this.PrinterTypes.Remove(tr);
                        }, null);
                    }
                    else
                    {
                        eventAggregator.GetEvent<InfoPanelEvent>().Publish(CurrentProfile.Instance.Lang.GetMessageById("CannotDeletePrinterTypeObject"), false);
                    }
                }, null);
            }
        }

        /// <summary>
        /// Always true, so the region reuses this same instance, and its already loaded list, on
        /// every navigation to the view.
        /// </summary>
        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return true;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }

        /// <summary>
        /// The merge matches items by PrinterTypeCode: a match is replaced in place, and anything
        /// unmatched is appended. For example, a list [A, B] with pending items B' and C becomes
        /// [A, B', C].
        /// </summary>
        public void OnNavigatedTo(NavigationContext navigationContext)
        {

            foreach (var item in localService.Retrieve())
            {

                if (PrinterTypes.Any(c => c.PrinterTypeCode == item.TDT.PrinterTypeCode))
                {
                    // Only the first entry with that code is replaced, even if the list holds
                    // duplicates.
                    var res = PrinterTypes.Where(c => c.PrinterTypeCode == item.TDT.PrinterTypeCode).First();
                    var a = PrinterTypes.IndexOf(res);
                    // Removing and then inserting at the same index keeps the edited type in its
                    // original position in the view.
                    PrinterTypes.RemoveAt(a);
                    PrinterTypes.Insert(a,item.TDT);
                }
                else
                {
                    PrinterTypes.Add(item.TDT);
                }



            }
            // Emptying the shared list keeps the same items from being merged again on the next
            // navigation.
            localService.Clean();


        }
    }
}
