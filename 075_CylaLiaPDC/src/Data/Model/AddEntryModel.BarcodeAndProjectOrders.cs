/*
 * Turns a scanned four-field barcode (order number, operation code, resource code, sequence) into
 * a new entry. It fills ManOrders from a query, then picks the order, operation and resource in
 * that order from the ManOrders, Operations and Resources collections. A full match submits the
 * entry at once through ExecOK. A partial match opens the add-entry dialog, whose callback submits
 * it on success. Change handlers clear or reload the operation and resource lists when the
 * selection above them changes, and the sales-order list is loaded from one of two queries.
 */
using CylaLia.PDC.Data.Base;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;

namespace CylaLia.PDC.Data.Model
{
    public partial class AddEntryModel : INotifyPropertyChanged
    {
        #region Barcode

        /*------- Barcode Properties -------*/
        /*[ManOrderNumber;OperationCode;ResourceCode;OperationSequence]*/
        public void AddEntryFromBarcode(string[] parameters)
        {
            // Only a four-field array is handled; any other count returns without any change or
            // error.
            if (parameters.Count() == 4)
            {
                string MorNum = parameters[0];
                string OprCode = parameters[1];
                string RscCode = parameters[2];
                string OperationSequence = parameters[3];

                // 1. סינון הזמנות ייצור לפי מספר הזמנה
                GetMorByBarcode(MorNum);

                // DocNum is compared as text to the scanned value, so "01234" is queried as 1234
                // but then fails to match "1234" here and ends in the wrong-order exception. When
                // several orders match, the first wins.
                var manOrder = ManOrders.Where(p => p.DocNum.ToString().Equals(MorNum, StringComparison.CurrentCultureIgnoreCase)).FirstOrDefault();
                if (manOrder != null)
                {
                    ManOrderDE = manOrder;

                    if (!String.IsNullOrEmpty(OprCode))
                    {
                        OperationRecord opr = null;

                        // With no sequence, the first operation with the code is taken; otherwise
                        // code and sequence must both match, the sequence compared as text.
                        if (String.IsNullOrEmpty(OperationSequence))
                        {
                            opr = Operations.Where(p => p.OprCode.ToString().Equals(OprCode, StringComparison.CurrentCultureIgnoreCase)).FirstOrDefault();
                        }
                        else
                        {
                            opr = Operations.Where(p => p.OprCode.ToString().Equals(OprCode, StringComparison.CurrentCultureIgnoreCase) && OperationSequence.Equals(p.Sequence.ToString(), StringComparison.InvariantCultureIgnoreCase)).FirstOrDefault();
                        }

                        if (opr != null)
                        {
                            OperationRecord = opr;

                            // An empty resource code is not an error: the dialog opens so the user
                            // can finish the entry.
                            if (!String.IsNullOrEmpty(RscCode))
                            {
                                var rsc = Resources.Where(p => p.RscCode.ToString().Equals(RscCode, StringComparison.CurrentCultureIgnoreCase)).FirstOrDefault();

                                if (rsc != null)
                                {
                                    Resource = rsc;
                                    SelectedPanel = 1;
                                    ExecOK("AddFromBarcode");
                                }
                                else
                                {
                                    // The dialog is requested before throwing, so the caller still
                                    // receives the error after the dialog call returns.
                                    MainWindow.GlobalWindow.ShowAddEntryDialog(this, delegate (bool success)
                                    {
                                        AfterDialogMethod(success);
                                    });

                                    throw new Exception("Wrong Resource Code or Resource is in DownTime");
                                }
                            }
                            else
                            {
                                MainWindow.GlobalWindow.ShowAddEntryDialog(this, delegate (bool success)
                                {
                                    AfterDialogMethod(success);
                                });
                            }
                        }
                        else
                        {
                            MainWindow.GlobalWindow.ShowAddEntryDialog(this, delegate (bool success)
                            {
                                AfterDialogMethod(success);
                            });
                            throw new Exception("Wrong Operation Code");
                        }
                    }
                    else
                    {
                        MainWindow.GlobalWindow.ShowAddEntryDialog(this, delegate (bool success)
                        {
                            AfterDialogMethod(success);
                        });
                    }
                }
                else
                {
                    // Unlike the other failures, an unknown order opens no dialog.
                    throw new Exception("Wrong Manufacturing Order Number");
                }
            }
        }

        /// <summary>
        /// On success, repeats the steps of a full barcode match: switch to panel 1 and submit
        /// through ExecOK.
        /// </summary>
        private void AfterDialogMethod(bool success)
        {
            if (success)
            {
                SelectedPanel = 1;
                ExecOK("AddFromBarcode");
            }
        }

        /// <summary>
        /// A non-numeric order number skips the query and leaves ManOrders as it was.
        /// </summary>
        private void GetMorByBarcode(string MorNum)
        {
            int docNum;
            if (!int.TryParse(MorNum, out docNum))
                return;

            // Only orders with status RL or ST are returned, and the call blocks on Result until
            // the query finishes.
            var results = BaseModel.AppEngineClient.Commands.GetQueryResult<dynamic>($"SELECT \"DocEntry\", \"U_ItemCode\", \"U_Description\", \"U_Quantity\" FROM \"@CT_PF_OMOR\" WHERE \"DocNum\" = {docNum} AND \"U_Status\" in ('RL','ST')").Result;

            foreach (dynamic result in results)
            {
                // ManOrders is never cleared here, so each scan appends its rows. DocNum comes
                // from the scanned text rather than from the row.
                ManOrders.Add(new DocRepresentation
                {
                    DocEntry = int.Parse(result.DocEntry.Value),
                    DocNum = int.Parse(MorNum),
                    ItemCode = result.U_ItemCode.Value,
                    ItemName = result.U_Description.Value,
                    Quantity = BaseModel.GetDouble(result.U_Quantity.Value, 0d)
                });
            }
        }


        #endregion

        /*----- Manufacturing Order -----*/
        private void OnmanDeChanged()
        {
            // A DocEntry of 0 counts as no order and leaves an empty operation list.
            if (ManOrderDE == null || ManOrderDE.DocEntry == 0)
            {
                Operations = new ObservableCollection<OperationRecord>();
            }
            else
            {
                GetOperations();
            }
        }

        /*----- Operation -----*/
        private void OnmanOperationChanged()
        {
            // Clearing the operation also clears both the resource list and the chosen resource.
            if (OperationRecord == null)
            {
                Resources = new ObservableCollection<ResourceRecord>();
                Resource = null;
            }
            else
            {
                GetResources();
            }
        }

        private void LoadSalesOrders()
        {
            SalesOrders = new ObservableCollection<DocRepresentation>();

            // The blank first entry gives the list an empty choice at the top.
            SalesOrders.Add(new DocRepresentation());

            // The project query always runs; in resource mode its result is thrown away and
            // replaced.
            var results = BaseModel.AppEngineClient.Commands.GetQueryResult<dynamic>(CylaLia.AppEngine.Plugins.PDCPlugin.Models.Queries.QueryBase.GetQuery(CylaLia.AppEngine.Plugins.PDCPlugin.Models.Queries.Query.SalesOrdersForProject, BaseModel.Configuration.IsHana)).Result;

            if (IsResourceMode)
            {
                // Single quotes in the resource code are doubled before it replaces @RscCode. A
                // null resource code becomes an empty quoted string.
                results = BaseModel.AppEngineClient.Commands.GetQueryResult<dynamic>(CylaLia.AppEngine.Plugins.PDCPlugin.Models.Queries.QueryBase.GetQuery(CylaLia.AppEngine.Plugins.PDCPlugin.Models.Queries.Query.ActiveSalesOrdersForResource, BaseModel.Configuration.IsHana).Replace("@RscCode", $"'{SelectedSingleResource?.Replace("'", "''")}'")).Result;
            }

            // DocEntry and DocNum are parsed with int.Parse, so a non-numeric value throws and
            // stops the loop.
            foreach (dynamic result in results)
            {
                SalesOrders.Add(new DocRepresentation
                {
                    DocEntry = int.Parse(result.DocEntry.Value),
                    DocNum = int.Parse(result.DocNum.Value)
                });
            }
        }

        public BaseCommand SalesOrderSelected { get; set; }
    }
}
