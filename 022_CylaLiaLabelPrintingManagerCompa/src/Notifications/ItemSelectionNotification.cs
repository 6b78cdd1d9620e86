/*
 * Carries a list of transaction key/value items, a separate list of selected ones and a DeleteData
 * flag for a Prism confirmation interaction request.
 */
using System.Collections.Generic;
using Microsoft.Practices.Prism.Interactivity.InteractionRequest;

namespace CylaLia.LabelPrinting.Manager.Companies.Notifications
{
    public class TransactionModelNotification
    {
        public string TraKey { get; set; }
        public string TraValue { get; set; }
        public bool IsChecked { get; set; }

        public TransactionModelNotification()
        {
            // Each item starts with IsChecked true until it is cleared.
            IsChecked = true;
        }
    }
    public class ItemSelectionNotification : Confirmation
    {
        private bool deleteData;

        public ItemSelectionNotification()
        {
            Items = new List<TransactionModelNotification>();
            SelectedItems = new List<TransactionModelNotification>();
        }

        /// <summary>
        /// Copies items into a new list after this() has set both lists to empty. A null items
        /// throws ArgumentNullException, and SelectedItems stays empty.
        /// </summary>
        public ItemSelectionNotification(IEnumerable<TransactionModelNotification> items) : this()
        {
            Items = new List<TransactionModelNotification>(items);
        }

        public bool DeleteData { get => deleteData; set => deleteData = value; }
        public IList<TransactionModelNotification> Items { get; private set; }
        public IList<TransactionModelNotification> SelectedItems { get; set; }
    }
}
