/*
 * Holds one phrase row of an item's details as a child bean whose values are kept as strings in
 * FieldDictionary. InitChild wires the event chain: the base ValueChanged event feeds a dispatcher
 * that turns a property name into the matching per-field event, and most of those events then
 * stamp U_UpdateDate with today. Choosing a phrase code looks up the phrase document and copies
 * its flags into the row, with all dates set to today. The row-number and phrase-name display
 * fields are registered in InitChild and served from CurrentPos and FieldDictionary.
 */
using System;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.ItemPhrase;
using static CylaLia.ProcessForce.API.Tools.ItemUtils;

namespace CylaLia.ProcessForce.API.Documents.ItemDetails
{
    internal partial class ItemDetailsPhrases : Core.ChildBeans, IItemDetailsPhrases
    {
        /// <summary>
        /// Exposes the otherChanged handler field, which the dispatcher invokes when U_Other
        /// changes.
        /// </summary>
        public event EventHandler U_OtherChanged
        {
            add { otherChanged += value; }
            remove { otherChanged -= value; }
        }
        [System.ComponentModel.DefaultValue("")]
        public string U_Returns
        {
            // Reads and writes go straight to the FieldDictionary entry; the DefaultValue
            // attribute only tells designers and serializers that the default is empty and sets
            // nothing.
            get { return FieldDictionary["U_Returns"].Value; }
            set { FieldDictionary["U_Returns"].Value = value; }
        }
        [System.ComponentModel.DefaultValue("")]
        public string U_Other
        {
            get { return FieldDictionary["U_Other"].Value; }
            set { FieldDictionary["U_Other"].Value = value; }
        }

        public ItemDetailsPhrases(ChildBeans childBeans) : base(childBeans)
        {
        }

        public ItemDetailsPhrases(bool master) : base(master)
        {
        }

        public ItemDetailsPhrases(bool master, IUDOBean masterbean) : base(master, masterbean)
        {
        }

        /// <summary>
        /// A row counts as filled only when a phrase code is set; dates and flags are ignored for
        /// this test, so a row with flags but no code is treated as empty.
        /// </summary>
        public override bool IsRowFilled()
        {
            return !string.IsNullOrEmpty(U_PhCode);
        }

        public override void InitChild()
        {

            base.InitChild();
            // A phrase-code change pulls defaults from the phrase document, while each of the
            // other listed field changes only refreshes U_UpdateDate through the EventArgs
            // overload.
            this.U_PhCodeChanged += new System.EventHandler(this.ItemDetailsPhrases_U_PhCodeChanged);
            this.U_FromDateChanged += new System.EventHandler(this.ItemDetailsPhrases_ValueChanged);
            this.U_MSDSChanged += new System.EventHandler(this.ItemDetailsPhrases_ValueChanged);
            this.U_PickListsChanged += new System.EventHandler(this.ItemDetailsPhrases_ValueChanged);
            this.U_ProdOrdersChanged += new System.EventHandler(this.ItemDetailsPhrases_ValueChanged);
            this.U_PurOrdersChanged += new System.EventHandler(this.ItemDetailsPhrases_ValueChanged);
            this.U_ReturnsChanged += new System.EventHandler(this.ItemDetailsPhrases_ValueChanged);
            this.U_OtherChanged += new System.EventHandler(this.ItemDetailsPhrases_ValueChanged);
            this.U_ShipDocChanged += new System.EventHandler(this.ItemDetailsPhrases_ValueChanged);
            this.U_ToDateChanged += new System.EventHandler(this.ItemDetailsPhrases_ValueChanged);
            // Ties the row-number display field to the PhrRowNoDs source, and RowNumUDS below
            // names the same source.
            this.List_DynamicFields.Add("DS_RowNumber", "PhrRowNoDs");
            // Declares a string display field PhraseName bound to PhNamDs; the PhraseName property
            // reads and writes it through FieldDictionary.
            CylaLia.ProcessForce.API.Core.Structures.UDSDeclaration udsDeclaration4 = new CylaLia.ProcessForce.API.Core.Structures.UDSDeclaration("PhraseName", "PhNamDs", typeof(string));
            this.UDSDeclaration.Add(udsDeclaration4);
            this.RowNumUDS = "PhrRowNoDs";
            // Every generic value change is routed by property name to the per-field events wired
            // above.
            this.ValueChanged += new CylaLia.ProcessForce.API.Core.Structures.PropertyChangedEventHandler(this.ItemDetailsPhrases_ValueChanged);
        }
        private void ItemDetailsPhrases_ValueChanged(object sender, CylaLia.ProcessForce.API.Core.Structures.PropertyChangedEventArgs eventArgs)
        {
            // Each case fires its event only when a handler exists and RaiseEvents is true, so
            // turning RaiseEvents off also stops the U_UpdateDate stamp. Names without a case,
            // such as U_UpdateDate itself, raise nothing, which keeps the stamp from
            // re-triggering.
            switch (eventArgs.PropertyName)
            {
                case "U_PhCode":
                    if (this.uPhCodeChangedHandler != null && RaiseEvents)
                        this.uPhCodeChangedHandler(this, EventArgs.Empty);
                    break;
                case "U_MSDS":
                    if (this.msdsChangedHandler != null && RaiseEvents)
                        this.msdsChangedHandler(this, EventArgs.Empty);
                    break;
                case "U_PickLists":
                    if (this.pickListsChangedHandler != null && RaiseEvents)
                        this.pickListsChangedHandler(this, EventArgs.Empty);
                    break;
                case "U_ProdOrders":
                    if (this.prodOrdersChangedHandler != null && RaiseEvents)
                        this.prodOrdersChangedHandler(this, EventArgs.Empty);
                    break;
                case "U_PurOrders":
                    if (this.purOrdersChangedHandler != null && RaiseEvents)
                        this.purOrdersChangedHandler(this, EventArgs.Empty);
                    break;
                case "U_ShipDoc":
                    if (this.shipDocChangedHandler != null && RaiseEvents)
                        this.shipDocChangedHandler(this, EventArgs.Empty);
                    break;
                case "U_Returns":
                    if (this.returnsChangedHandler != null && RaiseEvents)
                        this.returnsChangedHandler(this, EventArgs.Empty);
                    break;
                case "U_Other":
                    if (this.otherChanged != null && RaiseEvents)
                        this.otherChanged(this, EventArgs.Empty);
                    break;
                case "U_FromDate":
                    if (this.afbr != null && RaiseEvents)
                        this.afbr(this, EventArgs.Empty);
                    break;
                case "U_ToDate":
                    if (this.afbs != null && RaiseEvents)
                        this.afbs(this, EventArgs.Empty);
                    break;
            }
        }
        private void ItemDetailsPhrases_ValueChanged(object sender, EventArgs e)
        {
            // Only the date part is stored, so several edits on one day leave the same value.
            U_UpdateDate = DateTime.Today;
        }
        private void ItemDetailsPhrases_U_PhCodeChanged(object sender, EventArgs e)
        {
            // An empty code, for example after the row is cleared, leaves the previously copied
            // values in place.
            if (string.IsNullOrEmpty(U_PhCode)) return;
            string itemPhrCode=  CylaLia.ProcessForce.API.Tools.ItemUtils.ItemDetails.GetItemPhraseTableCode(Token, this.U_PhCode);
            IItemPhrase itemPhrase = CylaLia.ProcessForce.API.Core.Factory.UdoFactoryClass.CreateDocument(Token,ObjectTypes.ItemPhrases);
            DateTime today = DateTime.Today;
            // The copy happens only when GetByKey returns 0; any other result leaves the row
            // unchanged.
            if (itemPhrase.GetByKey(itemPhrCode) == 0)
            {             
                // All four dates start as today, so a newly chosen phrase covers just the current
                // day until U_FromDate or U_ToDate is edited. These assignments can raise further
                // change events that stamp U_UpdateDate again with the same date.
                U_AddDate = today;
                U_UpdateDate = today;
                U_FromDate = today;
                U_ToDate = today;
                U_MSDS =itemPhrase.U_MSDS;
                U_PickLists = itemPhrase.U_PickLists;
                U_PickLists = itemPhrase.U_PickLists;
                U_ProdOrders = itemPhrase.U_ProdOrders;
                U_PurOrders = itemPhrase.U_PurOrders;
                U_Returns = itemPhrase.U_Returns;
                U_Other = itemPhrase.U_Other;
                U_ShipDoc = itemPhrase.U_ShipDoc;
            }
        }

        #region since 9.0
        public string DS_RowNumber
        {
            get
            {
                // CurrentPos is zero-based, so the first row shows "1" and the fifth shows "5".
                return (this.CurrentPos + 1).ToString();
            }
        }
        #endregion

        #region UDS - PhraseName
        public string PhraseName
        {
            get { return FieldDictionary["PhraseName"].Value; }
            set { FieldDictionary["PhraseName"].Value = value; }
        }
        #endregion UDS - PhraseName
    }
}
