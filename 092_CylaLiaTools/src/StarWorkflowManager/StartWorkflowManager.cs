/*
 * Holds a fixed catalogue of start transactions, each a button Uid with a title, and filters a
 * start form's items by the connection's feature flags. Each construction fills Transactions and
 * OptionsUid through two private setup methods. Manager returns _manager when it is set, and
 * otherwise a freshly built instance. SetPositionInWorkflow lays items out in two columns. The
 * Template, Container and Button models describe named containers holding buttons placed by row
 * and column, and Transaction pairs a Uid with its title.
 */
using CylaLia.Connection;
using CylaLia.WebAPI.Model.UI.AppDescription;
using CylaLia.WebAPI.Model.UI.Workflows;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace CylaLia.Tools.StarWorkflowManager
{
    public class StartWorkflowManager
    {
        /// <summary>
        /// Private, so instances come only from the Manager property. Both lists are rebuilt on
        /// every construction.
        /// </summary>
        private StartWorkflowManager()
        {
            ToSetTransaction();
            TosetOptionsUid();
        }

        public List<Transaction> Transactions { get; private set; }

        private List<string> OptionsUid { get; set; }

        private static StartWorkflowManager _manager { get; set; }

        public static StartWorkflowManager Manager
        {
            get
            {
                if (_manager != null)
                    return _manager;
                return new StartWorkflowManager();
            }
        }

        /// <summary>
        /// Only forms[0] is examined and changed, so the other forms pass through as they are, and
        /// an empty array throws. Without PF installed, items whose Uid contains "pf" in any case
        /// are dropped. With PF installed, items containing "sap" are dropped only when the
        /// standard production menu setting is off. For example, with no PF and Uids btnPFPickOrder
        /// and btnDelivery, only btnDelivery remains.
        /// </summary>
        public FormDescription[] CustomizationFormDescriptions(WMSConnection conn, FormDescription[] forms, string userCode)
        {
            var itemsWithAuthrizations = forms[0].Items.ToList();
            List<Item> itemsWithoutAurhtorization = new List<Item>();
            if (!conn.IsPFInstalled)
                itemsWithoutAurhtorization.AddRange(forms[0].Items.Where(it => it.Uid.ToLower(CultureInfo.InvariantCulture).Contains("pf")).ToList());
            else if (!conn.EnableStandardFunctionalitySapProductionMenu())
                itemsWithoutAurhtorization.AddRange(forms[0].Items.Where(it => it.Uid.ToLower(CultureInfo.InvariantCulture).Contains("sap")).ToList());
            // Removes from the copy taken above rather than from forms[0].Items, which would
            // otherwise be modified while it is being filtered.
            foreach (var item in itemsWithoutAurhtorization)
            {
                itemsWithAuthrizations.Remove(item);
            }
            // Replaces the form's Items array in place, so the caller's forms array is changed as
            // well as returned.
            forms[0].Items = itemsWithAuthrizations.ToArray();
            return forms;
        }

        /// <summary>
        /// Registration order sets the order of Transactions. Uids containing "PF" or "SAP" are the
        /// kind that the Uid filter in CustomizationFormDescriptions matches.
        /// </summary>
        private void ToSetTransaction()
        {
            Transactions = new List<Transaction>();
            Transactions.Add(new Transaction() { Uid = "btnNewGoodsReceipt", Title = "Goods Receipt PO" });
            Transactions.Add(new Transaction() { Uid = "btnReturn", Title = "Return" });
            Transactions.Add(new Transaction() { Uid = "btnStockTransfer", Title = "Stock Transfer" });
            Transactions.Add(new Transaction() { Uid = "btnGoodsIssue", Title = "Goods Issue" });
            Transactions.Add(new Transaction() { Uid = "btnDelivery", Title = "Delivery" });
            Transactions.Add(new Transaction() { Uid = "btnPickList", Title = "Pick and Pack" });
            Transactions.Add(new Transaction() { Uid = "btnSAPProdIssue", Title = "SAP Production Issue" });

            Transactions.Add(new Transaction() { Uid = "btnSAPProdReceipt", Title = "SAP Production Receipt" });
            Transactions.Add(new Transaction() { Uid = "btnPFPickOrder", Title = "Pick Order" });
            Transactions.Add(new Transaction() { Uid = "btnPFPickReceipt", Title = "Pick Receipt" });

            Transactions.Add(new Transaction() { Uid = "btnWhsInfo", Title = "Warehouse Info" });
            Transactions.Add(new Transaction() { Uid = "btnStockcount", Title = "Stock counting" });
            Transactions.Add(new Transaction() { Uid = "btnDispatchControl", Title = "Dispatch control" });

            Transactions.Add(new Transaction() { Uid = "btnSUOperations", Title = "SU Operations" });

            Transactions.Add(new Transaction() { Uid = "btnInventoryTransferRequest", Title = "Transfer Request" });
            Transactions.Add(new Transaction() { Uid = "btnInventoryTransferRequestFromMor", Title = "Request From MOR" });
        }

        /// <summary>
        /// OptionsUid lists the Uids of the title label and the options and exit buttons.
        /// </summary>
        private void TosetOptionsUid()
        {
            OptionsUid = new List<string>();
            OptionsUid.Add("lblTitle");
            OptionsUid.Add("btnOptions");
            OptionsUid.Add("btnExit");
        }

        /// <summary>
        /// Index 0 and the last three items keep their positions. The rest go at Left 5 for odd
        /// indexes and Left 125 for even ones, with Top starting at 35 and growing by 35 after each
        /// even index. For example, with 7 items, indexes 1, 2 and 3 get (Left, Top) of (5,35),
        /// (125,35) and (5,70), while indexes 4 to 6 are skipped.
        /// </summary>
        private void SetPositionInWorkflow(List<Item> itemsToLoad) { 
            var startPosition = 0;
            var positionob = 35;
            var elementsCount = itemsToLoad.Count();
            foreach (Item item in itemsToLoad)
            {
                if (startPosition == 0 || startPosition >= elementsCount - 3)
                {
                    startPosition += 1;
                    continue;
                }

                if (startPosition == 1)
                {
                    item.Top = positionob;
                    item.Left = 5;
                }
                else if (startPosition % 2 == 0)
                {
                    item.Top = positionob;
                    item.Left = 125;
                    positionob += 35;
                }
                else if (startPosition % 2 != 0)
                {
                    item.Top = positionob;
                    item.Left = 5;
                }
                startPosition += 1;
            }
        }
    }

    #region Container
    /// <summary>
    /// UsedButton and ListContainer start as empty lists rather than null. MainContainer is held
    /// separately from ListContainer.
    /// </summary>
    public class TemplateModel
    {
        #region property
        public string Name { get; set; }
        public List<string> UsedButton = new List<string>();
        public List<ContainerModel> ListContainer = new List<ContainerModel>();
        public ContainerModel MainContainer { get; set; }
        #endregion
    }

    public class ContainerModel
    {
        #region property
        public string Name { get; set; }
        public int RowNumber { get; set; }
        public int ColumnNumber { get; set; }
        /// <summary>
        /// Buttons are placed by their start row and column and their row and column spans. The
        /// list starts empty.
        /// </summary>
        public List<ButtonModel> ListButton = new List<ButtonModel>();
        #endregion
    }

    public class ButtonModel
    {
        #region property
        public int RowStart { get; set; }
        public int ColumnStart { get; set; }
        public int RowSpan { get; set; }
        public int ColumntSpan { get; set; }
        public bool IsContainer { get; set; }
        public string Name { get; set; }
        #endregion
    }
    #endregion

    #region Other model
    /// <summary>
    /// Represent existing title name
    /// </summary>
    public class Transaction
    {
        public string Uid { get; set; }
        public string Title { get; set; }
    }
    #endregion
}
