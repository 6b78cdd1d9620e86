/*
 * Models the revision rows of an item-details document as a child collection, where CurrentPos
 * selects the row being read or edited. InitChild must run first: it registers the row-number
 * dynamic field and subscribes the pre-change code check and the ValueChanged router. The router
 * forwards U_Code changes to an external handler and keeps the three default flags exclusive
 * across sibling rows in MasterBean. BeforeAdd and BeforeUpdate combine ValidateDates and
 * IsRowFilled before deferring to the base class.
 */
using CylaLia.Core.Translations;
using CylaLia.ProcessForce.API.Core.Structures;
using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.ProcessForce.API.Tools;
using System;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Documents.ItemDetails
{
    internal partial class ItemDetailsRevisions : ChildBeans, IItemDetailsRevisions
    {
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public string DS_RowNumber
        {
            get
            {
                // Converts the zero-based CurrentPos to a one-based string, so position 0 yields
                // "1".
                return (this.CurrentPos + 1) + string.Empty;
            }
        }
        #region Constructors

        public ItemDetailsRevisions(CylaLia.ProcessForce.API.Core.ChildBeans childBeans)
            : base(childBeans)
        {
        }

        public ItemDetailsRevisions(bool master)
            : base(master)
        {
        }
        public ItemDetailsRevisions(bool master, CylaLia.ProcessForce.API.Core.IUDOBean masterbean)
            : base(master, masterbean)
        {
        }

        #endregion
        private void ItemDetailsRevisions_U_DefaultChanged(object sender, EventArgs e)
        {
            // Acts only when this row is switched to Yes: every other row in MasterBean.Childs is
            // set to No, leaving this row as the single default.
            if (this.U_Default == YesNoType.Yes)
                for (int i = 0; i < this.MasterBean.Count; i++)
                    if (i != this.CurrentPos)
                        ((ItemDetailsRevisions)this.MasterBean.Childs[i]).U_Default = YesNoType.No;
        }
        private void ItemDetailsRevisions_U_IsCostingDefaultChanged(object sender, EventArgs e)
        {
            if (this.U_IsCostingDefault == YesNoType.Yes)
                for (int i = 0; i < this.MasterBean.Count; i++)
                    if (i != this.CurrentPos)
                        ((ItemDetailsRevisions)this.MasterBean.Childs[i]).U_IsCostingDefault = YesNoType.No;
        }
        private void ItemDetailsRevisions_U_IsMrpDefaultChanged(object sender, EventArgs e)
        {
            if (this.U_IsMrpDefault == YesNoType.Yes)
                for (int i = 0; i < this.MasterBean.Count; i++)
                    if (i != this.CurrentPos)
                        ((ItemDetailsRevisions)this.MasterBean.Childs[i]).U_IsMrpDefault = YesNoType.No;
        }
        #region Overrides

        public override void InitChild()
        {
            try
            {
                // Binds DS_RowNumber to the "RevRowNoDs" field, the same name assigned to
                // RowNumUDS below.
                this.List_DynamicFields.Add("DS_RowNumber", "RevRowNoDs");

                this.BeforeU_CodeChanged += ItemDetailsRevisions_BeforeU_CodeChanged;

                this.RowNumUDS = "RevRowNoDs";
                this.ValueChanged += ItemDetailsRevisions_ValueChanged;
            }
            catch (Exception e)
            {
                throw;
            }
        }

        private void ItemDetailsRevisions_ValueChanged(object sender, Core.Structures.PropertyChangedEventArgs eventArgs)
        {
            switch (eventArgs.PropertyName)
            {
                case "U_Code":
                    // Fires only when a handler is attached and RaiseEvents is on.
                    if (this.U_CodeChangedHandler != null && RaiseEvents)
                        this.U_CodeChangedHandler(this, EventArgs.Empty);
                    break;
                // With RaiseEvents off, the three flag cases store the new value without clearing
                // the flag on other rows.
                case nameof(U_IsMrpDefault):
                    if (RaiseEvents) ItemDetailsRevisions_U_IsMrpDefaultChanged(this, EventArgs.Empty);
                    break;
                case nameof(U_IsCostingDefault):
                    if (RaiseEvents) ItemDetailsRevisions_U_IsCostingDefaultChanged(this, EventArgs.Empty);
                    break;
                case nameof(U_Default):
                    if (RaiseEvents) ItemDetailsRevisions_U_DefaultChanged(this, EventArgs.Empty);
                    break;
            }
        }

        private void ItemDetailsRevisions_BeforeU_CodeChanged(object newValue, out bool cancel)
        {
            cancel = false;
            // Skips the check when the row has no code yet or has LineId 0.
            if (string.IsNullOrEmpty(this.U_Code))
                return;
            if (this.LineId == 0)
                return;
            // Reads U_Code before the new value is applied, so it tests the revision being
            // replaced, paired with the parent document's item code.
            if (ItemUtils.IsRevisionUsedInBOM(Token, (this.BaseUdo as IItemDetails).U_ItemCode, this.U_Code))
            {
                // Sets cancel, then throws, so the caller receives the exception instead of a
                // returned flag.
                cancel = true;
                throw new ItemDetailsUsedInBOMAsParentException(Translation.GetTranslatedMessage("ItemDetailsUsedInBOMAsParent"));
            }

        }

        public override bool BeforeAdd()
        {
            try
            {
                // ValidateDates is combined with IsRowFilled, and IsRowFilled itself requires
                // ValidateDates to be true.
                if (!this.ValidateDates() && this.IsRowFilled())
                {
                    throw new UDOException(CylaLia.Core.Translations.Translation.GetTranslatedMessage("ItemDetailsDateError", this.DS_RowNumber), "");
                }
                return base.BeforeAdd();
            }
            catch (Exception e)
            {
                throw;
            }
        }

        public override bool BeforeUpdate()
        {
            try
            {
                if (!this.ValidateDates() && this.IsRowFilled())
                {
                    throw new UDOException(CylaLia.Core.Translations.Translation.GetTranslatedMessage("ItemDetailsDateError", this.DS_RowNumber), "");
                }
                return base.BeforeUpdate();
            }
            catch (Exception e)
            {
                throw;
            }
        }

        public override bool IsRowFilled()
        {
            try
            {
                // A row counts as filled only when code and description are both non-empty and the
                // dates pass ValidateDates.
                if (!string.IsNullOrEmpty(this.U_Code) && !string.IsNullOrEmpty(this.U_Description) && this.ValidateDates())
                    return true;
                else
                    return false;
            }
            catch (Exception e)
            {
                throw;
            }
        }
        #endregion
        bool ValidateDates()
        {
            // Compares the dates only when both are set; an unset DateTime.MinValue on either side
            // passes. If ValidTo is one day before ValidFrom, the result is false; if the two are
            // equal, it is true.
            return this.U_ValidFrom != DateTime.MinValue && this.U_ValidTo != DateTime.MinValue ? (this.U_ValidTo >= this.U_ValidFrom) : true;
        }
    }
}
