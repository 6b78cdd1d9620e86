/*
 * Turns a scanned barcode into manufacturing order, operation and resource selections on this
 * entry model, and loads the lists those selections are drawn from. AddEntryFromBarcode fills
 * ManOrders through GetMorByBarcode and then looks up Operations and Resources in turn. A complete
 * match finishes the entry at once. A partial match opens the add-entry dialog, and
 * AfterDialogMethod finishes the entry if the dialog succeeds. The change handlers empty the
 * dependent lists when a parent selection is cleared, and LoadSalesOrders fills SalesOrders.
 */
using CylaLia.AppEngine.Plugins.PDCPlugin.Models.Queries;
using System.Collections.ObjectModel;
using System.Linq;
using CylaLia.PDC.Data.Base;

namespace CylaLia.PDC.Data.Model
{
    public partial class AddEntryModel : System.ComponentModel.INotifyPropertyChanged
    {
        public BaseCommand SalesOrderSelected { get; set; }

        #region Methods

        /// <summary>
        /// Acts only when exactly four parts arrive, in the order order number, operation code,
        /// resource code, sequence; any other count returns without doing anything.
        /// </summary>
        public void AddEntryFromBarcode(string[] parameters)
        {
            if (parameters.Count() == 4)
            {
                string MorNum = parameters[0];
                string OprCode = parameters[1];
                string RscCode = parameters[2];
                string OperationSequence = parameters[3];

                // A number that is not an integer adds nothing to ManOrders, so the lookup below
                // finds no order and the method throws.
                GetMorByBarcode(MorNum);

                // DocNum is compared as text, ignoring case, and the first match is used.
                DocRepresentation MOR = ManOrders.Where(p => p.DocNum.ToString().Equals(MorNum, System.StringComparison.CurrentCultureIgnoreCase))
                    .FirstOrDefault();
                if (MOR != null)
                {
                    ManOrderDE = MOR;
                    if (!string.IsNullOrEmpty(OprCode))
                    {
                        OperationRecord Opr = null;
                        // Without a sequence, the first operation with the code is taken. With
                        // one, both must match: code "CUT" with sequence "20" picks only the
                        // operation whose Sequence prints as "20".
                        if (string.IsNullOrEmpty(OperationSequence))
                        {
                            Opr = Operations.Where(p => p.OprCode.ToString().Equals(OprCode, System.StringComparison.CurrentCultureIgnoreCase))
                               .FirstOrDefault();
                        }
                        else
                        {
                            Opr = Operations.Where(p => p.OprCode.ToString().Equals(OprCode, System.StringComparison.CurrentCultureIgnoreCase) && OperationSequence.Equals(p.Sequence.ToString(), System.StringComparison.InvariantCultureIgnoreCase))
                            .FirstOrDefault();
                        }
                        if (Opr != null)
                        {
                            OperationRecord = Opr;
                            if (!string.IsNullOrEmpty(RscCode))
                            {
                                ResourceRecord Rsc = Resources.Where(p => p.RscCode.ToString().Equals(RscCode, System.StringComparison.CurrentCultureIgnoreCase))
                                .FirstOrDefault();
                                if (Rsc != null)
                                {
                                    Resource = Rsc;
                                    // Panel 1 is selected before ExecOK, the same order
                                    // AfterDialogMethod uses.
                                    SelectedPanel = 1;
                                    ExecOK("AddFromBarcode");
                                }
                                else
                                {
                                    // The dialog opens before the throw so the user can correct
                                    // the entry, but the exception still reaches the caller.
                                    MainWindow.GlobalWindow.ShowAddEntryDialog(this, AfterDialogMethod);
                                    throw new System.Exception("Wrong Resource Code or Resource is in DownTime");
                                }
                            }
                            else
                            {
                                // An empty resource code is not an error; the user picks the
                                // resource in the dialog.
                                MainWindow.GlobalWindow.ShowAddEntryDialog(this, AfterDialogMethod);
                            }
                        }
                        else
                        {
                            MainWindow.GlobalWindow.ShowAddEntryDialog(this, AfterDialogMethod);
                            throw new System.Exception("Wrong Operation Code");
                        }
                    }
                    else
                    {
                        MainWindow.GlobalWindow.ShowAddEntryDialog(this, AfterDialogMethod);
                    }
                }
                else
                {
                    throw new System.Exception("Wrong Manufacturing Order Number");
                }
            }
        }
        /// <summary>
        /// Callback from the add-entry dialog. It repeats the direct barcode completion, but only
        /// when the dialog reports success.
        /// </summary>
        private void AfterDialogMethod(bool success)
        {
            if (success)
            {
                SelectedPanel = 1;
                ExecOK("AddFromBarcode");
            }
        }

        private void GetMorByBarcode(string MorNum)
        {
            int morNumber;
            if (!int.TryParse(MorNum, out morNumber))
            {
                return;
            }
            // Only the digits of the parsed integer go into the SQL text. Only orders with status
            // RL or ST are returned.
            dynamic RecordSet = BaseModel.AppEngineClient.Commands.GetQueryResult<dynamic>("SELECT \"DocEntry\", \"U_ItemCode\", \"U_Description\", \"U_Quantity\" " +
                                                                                 $"FROM \"@CT_PF_OMOR\" WHERE \"DocNum\" = {morNumber} AND \"U_Status\" in ('RL','ST')").Result;
            foreach (var Record in RecordSet)
            {
                // DocNum comes from the scanned text, and DocEntry is parsed from the record's
                // text value.
                ManOrders.Add(new DocRepresentation
                {
                    DocEntry = int.Parse(Record.DocEntry.Value),
                    DocNum = int.Parse(MorNum),
                    ItemCode = Record.U_ItemCode.Value,
                    ItemName = Record.U_Description.Value,
                    Quantity = BaseModel.GetDouble(Record.U_Quantity.Value, 0)
                });
            }
        }
        private void OnmanDeChanged()
        {
            // A DocEntry of 0 counts as no order, for example a freshly created DocRepresentation.
            if (ManOrderDE == null || ManOrderDE.DocEntry == 0)
            {
                Operations = new ObservableCollection<OperationRecord>();
                return;
            }
            GetOperations();
        }

        private void OnmanOperationChanged()
        {
            if (OperationRecord == null)
            {
                // The selected resource is cleared with the list, so no resource stays selected
                // from the previous operation.
                Resources = new ObservableCollection<ResourceRecord>();
                Resource = null;
                return;
            }
            GetResources();
        }

        private void LoadSalesOrders()
        {
            SalesOrders = new ObservableCollection<DocRepresentation>();
            // An empty DocRepresentation sits at index 0, ahead of the queried orders.
            SalesOrders.Add(new DocRepresentation());
            dynamic RecordSet = BaseModel.AppEngineClient.Commands.GetQueryResult<dynamic>(QueryBase.GetQuery(Query.GetSalesOrdersList, BaseModel.Configuration.IsHana)).Result;
            // The general list is always queried first; in resource mode its result is replaced by
            // the per-resource query.
            if (IsResourceMode)
            {
                // Single quotes are doubled so the code forms one SQL string literal. A null
                // resource gives an empty literal ''.
                RecordSet = BaseModel.AppEngineClient.Commands.GetQueryResult<dynamic>(QueryBase.GetQuery(Query.GetSalesOrdersListByResource, BaseModel.Configuration.IsHana).Replace("@RscCode", $"'{SelectedSingleResource?.Replace("'", "''")}'")).Result;
            }

            foreach (var Record in RecordSet)
            {
                SalesOrders.Add(new DocRepresentation
                {
                    DocEntry = int.Parse(Record.DocEntry.Value),
                    DocNum = int.Parse(Record.DocNum.Value),
                });
            }
        }
        #endregion
    }
}
