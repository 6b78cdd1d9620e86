/*
 * Exposes an item text row's user fields as string properties that read and write entries in
 * FieldDictionary. InitChild must run before any of the change handling works. It registers the
 * one-based row number and a TextName display field, and it subscribes so that edits to the date
 * and document-flag fields stamp U_UpdateDate with today's date. ItemDetailsTexts_ValueChanged
 * turns the base class's generic ValueChanged notification into the matching per-field event, and
 * it does so only when RaiseEvents is true.
 */
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Core.Structures;
using static CylaLia.ProcessForce.API.Tools.ItemUtils;
using PostSharp.Patterns.Diagnostics;
using System.ComponentModel;

namespace CylaLia.ProcessForce.API.Documents.ItemDetails {
    internal partial class ItemDetailsTexts : ChildBeans, IItemDetailsTexts {
        /// <summary>
        /// DefaultValue only describes the default to designers and serializers; the value actually
        /// returned always comes from the FieldDictionary entry.
        /// </summary>
        [DefaultValue("")]
        public string U_Returns {
            get => FieldDictionary["U_Returns"].Value;
            set => FieldDictionary["U_Returns"].Value = value;
        }
        /// <summary>
        /// Handlers are stored in affr, which ItemDetailsTexts_ValueChanged invokes when U_Other
        /// changes.
        /// </summary>
        public event System.EventHandler U_OtherChanged {
            add { affr += value; }
            remove { affr -= value; }
        }
        [DefaultValue("")]
        public string U_Other {
            get => FieldDictionary["U_Other"].Value;
            set => FieldDictionary["U_Other"].Value = value;
        }
        public ItemDetailsTexts(ChildBeans childBeans) : base(childBeans) { }
        public ItemDetailsTexts(bool master) : base(master) { }
        public ItemDetailsTexts(bool master, IUDOBean masterbean) : base(master, masterbean) { }

        /// <summary>
        /// Converts the zero-based CurrentPos to one-based text and recomputes it on every read, so
        /// CurrentPos 0 yields "1".
        /// </summary>
        public string DS_RowNumber => (CurrentPos + 1).ToString();
        public string TextName {
            get => FieldDictionary["TextName"].Value;
            set => FieldDictionary["TextName"].Value = value;
        }
        public string GetTextName() {
            // A null or empty code returns an empty string without calling the lookup; otherwise
            // the name is resolved through Token and the code.
            if(string.IsNullOrEmpty(U_TxtCode)) return string.Empty;
            return CylaLia.ProcessForce.API.Tools.ItemUtils.ItemDetails.GetItemTextName(Token, U_TxtCode);
        }
        public override bool IsRowFilled() {
            // Only the text code decides whether the row counts as filled; dates and flags alone
            // do not.
            return !string.IsNullOrEmpty(U_TxtCode);
        }
        public override void InitChild() {
            // Uses the same data source name that RowNumUDS is set to below, so both refer to one
            // row-number column.
            List_DynamicFields.Add("DS_RowNumber", "TxtRowNoDs");
            U_TxtCodeChanged += ItemDetailsTexts_U_TxtCodeChanged;
            // Each field from here down routes to the handler that stamps U_UpdateDate, while
            // U_TxtCode gets its own handler instead.
            U_FromDateChanged += ItemDetailsPhrases_ValueChanged;
            U_MSDSChanged += ItemDetailsPhrases_ValueChanged;
            U_PickListsChanged += ItemDetailsPhrases_ValueChanged;
            U_ProdOrdersChanged += ItemDetailsPhrases_ValueChanged;
            U_PurOrdersChanged += ItemDetailsPhrases_ValueChanged;
            U_ReturnsChanged += ItemDetailsPhrases_ValueChanged;
            U_OtherChanged += ItemDetailsPhrases_ValueChanged;
            U_ShipDocChanged += ItemDetailsPhrases_ValueChanged;
            U_ToDateChanged += ItemDetailsPhrases_ValueChanged;
            // Declares TextName as a string user data source named TxtNamDs.
            UDSDeclaration declaration = new UDSDeclaration("TextName", "TxtNamDs", typeof(string));
            UDSDeclaration.Add(declaration);
            RowNumUDS = "TxtRowNoDs";

            // Without this subscription none of the per-field events above would ever fire,
            // because this handler is what raises them.
            this.ValueChanged += ItemDetailsTexts_ValueChanged;
        }
        private void ItemDetailsTexts_ValueChanged(object sender, CylaLia.ProcessForce.API.Core.Structures.PropertyChangedEventArgs eventArgs) {
            // Each case fires its delegate only when it has subscribers and RaiseEvents is true;
            // any property without a case is ignored.
            switch (eventArgs.PropertyName) {
                case nameof(U_TxtCode):
                    if (this.U_TxtCodeChanged != null && this.RaiseEvents) { this.U_TxtCodeChanged(this, System.EventArgs.Empty); }
                    break;
                case nameof(U_FromDate):
                    if (this.handlerSlot6 != null && this.RaiseEvents) { this.handlerSlot6(this, System.EventArgs.Empty); }
                    break;
                case nameof(U_ToDate):
                    if (this.affi != null && this.RaiseEvents) { this.affi(this, System.EventArgs.Empty); }
                    break;
                case nameof(U_ProdOrders):
                    if (this.affl != null && this.RaiseEvents) { this.affl(this, System.EventArgs.Empty); }
                    break;
                case nameof(U_ShipDoc):
                    if (this.affm != null && this.RaiseEvents) { this.affm(this, System.EventArgs.Empty); }
                    break;
                case nameof(U_PickLists):
                    if (this.handlerSlot12 != null && this.RaiseEvents) { this.handlerSlot12(this, System.EventArgs.Empty); }
                    break;
                case nameof(U_MSDS):
                    if (this.affo != null && this.RaiseEvents) { this.affo(this, System.EventArgs.Empty); }
                    break;
                case nameof(U_PurOrders):
                    if (this.handlerSlot14 != null && this.RaiseEvents) { this.handlerSlot14(this, System.EventArgs.Empty); }
                    break;
                case nameof(U_Returns):
                    if (this.handlerSlot15 != null && this.RaiseEvents) { this.handlerSlot15(this, System.EventArgs.Empty); }
                    break;
                case nameof(U_Other):
                    if (this.affr != null && this.RaiseEvents) { this.affr(this, System.EventArgs.Empty); }
                    break;
                default:
                    break;
            }
        }

        private void ItemDetailsPhrases_ValueChanged(object sender, System.EventArgs e) {
            // Today carries no time part, so several edits on the same day leave the same stored
            // value.
            U_UpdateDate = System.DateTime.Today;
        }
    }
}
