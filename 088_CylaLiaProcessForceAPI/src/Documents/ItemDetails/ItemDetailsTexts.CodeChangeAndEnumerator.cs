/*
 * When the text code of this item-details text line changes, the handler looks up the matching
 * item text record and, on a successful lookup, stamps today's dates on the line and copies that
 * record's document-usage flags onto it. The class also enumerates as a collection of its child
 * lines.
 */
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Core.Factory;
using CylaLia.ProcessForce.API.Documents.ItemText;
using static CylaLia.ProcessForce.API.Tools.ItemUtils;
using PostSharp.Patterns.Diagnostics;
using System;
using System.Collections;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Documents.ItemDetails
{
    internal partial class ItemDetailsTexts : ChildBeans, IItemDetailsTexts
    {
        private void ItemDetailsTexts_U_TxtCodeChanged(object sender, EventArgs e)
        {
            // A null or empty code exits early, so the line's earlier dates and flags stay as they
            // were.
            if (string.IsNullOrEmpty(U_TxtCode))
                return;

            var tableCode = CylaLia.ProcessForce.API.Tools.ItemUtils.ItemDetails.GetItemTextTableCode(Token, this.U_TxtCode);
            IItemText itemText = UdoFactoryClass.CreateDocument(Token, ObjectTypes.ItemText);

            DateTime today = DateTime.Today;

            // The copy happens only when GetByKey returns 0; any other result leaves the line
            // unchanged.
            if (itemText.GetByKey(tableCode) == 0)
            {
                this.U_AddDate = today;
                this.U_UpdateDate = today;
                // The from/to validity range is reset to DateTime.MinValue rather than copied from
                // the record.
                this.U_FromDate = DateTime.MinValue;
                this.U_ToDate = DateTime.MinValue;

                this.U_MSDS = itemText.U_MSDS;
                this.U_PickLists = itemText.U_PickLists;
                this.U_PickLists = itemText.U_PickLists;
                this.U_ProdOrders = itemText.U_ProdOrders;
                this.U_PurOrders = itemText.U_PurOrders;
                this.U_Returns = itemText.U_Returns;
                this.U_Other = itemText.U_Other;
                this.U_ShipDoc = itemText.U_ShipDoc;
            }
        }

        public IEnumerator<IItemDetailsTexts> GetEnumerator()
        {
            return new ChildBeansEnum<IItemDetailsTexts>(this);
        }

        /// <summary>
        /// The non-generic enumerator delegates to the generic one, so both walk the same child
        /// lines.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
