/*
 * Keeps an item-details record's fields, events and form in step. Each property change is routed
 * by name to its own change delegate, so subscribers are notified one field at a time. A few rules
 * tie fields together: ignoring yield forces the yield to 100, and the consume and expiry flags
 * cannot both be Yes. After the record is loaded into a form, its properties and its two child
 * collections are bound to controls. Before a matrix row is deleted, revision rows used in a BOM
 * are protected and business partner relations for property rows are removed.
 */
using CylaLia.ProcessForce.API.Tools;
using CylaLia.Core.DI.Attributes;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Core.Structures;
using CylaLia.ProcessForce.API.Documents._Other_.AdditionalBatchDetails;
using CylaLia.ProcessForce.API.Documents._Other_.BusinessPartnerRelations;
using CylaLia.ProcessForce.API.Documents.BusinessPartnerRelations;
using CylaLia.ProcessForce.API.Enumerators;
using SAPbouiCOM;
using System;

namespace CylaLia.ProcessForce.API.Documents.ItemDetails
{
    internal partial class ItemDetails : UDOBean, IItemDetails
    {
        /// <summary>
        /// Turns the single generic property-changed notification into a per-property event: the
        /// property name selects exactly one delegate field, which is invoked with this record as
        /// sender and empty event arguments.
        /// </summary>
        private void ItemDetails_ValueChanged(object sender, CylaLia.ProcessForce.API.Core.Structures.PropertyChangedEventArgs eventArgs)
        {
            // Names not listed here, or differing in case, match no branch, so the change is
            // dropped without raising anything.
            switch (eventArgs.PropertyName)
            {
                case "Code":
                    // Every branch uses the same guard: a delegate with no subscribers is skipped,
                    // and when RaiseEvents is false no delegate fires at all, even if subscribers
                    // exist.
                    if (codeChangedHandlers != null && RaiseEvents)
                        codeChangedHandlers(this, EventArgs.Empty);
                    break;
                case "Name":
                    if (nameChangedHandlers != null && RaiseEvents)
                        nameChangedHandlers(this, EventArgs.Empty);
                    break;
                case "DocEntry":
                    if (eventHandlerSlot03 != null && RaiseEvents)
                        eventHandlerSlot03(this, EventArgs.Empty);
                    break;
                case "Canceled":
                    if (eventHandlerSlot04 != null && RaiseEvents)
                        eventHandlerSlot04(this, EventArgs.Empty);
                    break;
                case "Object":
                    if (eventHandlerSlot05 != null && RaiseEvents)
                        eventHandlerSlot05(this, EventArgs.Empty);
                    break;
                case "LogInst":
                    if (eventHandlerSlot06 != null && RaiseEvents)
                        eventHandlerSlot06(this, EventArgs.Empty);
                    break;
                case "UserSign":
                    if (eventHandlerSlot07 != null && RaiseEvents)
                        eventHandlerSlot07(this, EventArgs.Empty);
                    break;
                // Some branches raise through fields with short names such as afgr; they follow
                // the same null and RaiseEvents guard as the slot fields.
                case "Transfered":
                    if (afgr != null && RaiseEvents)
                        afgr(this, EventArgs.Empty);
                    break;
                case "CreateDate":
                    if (afgs != null && RaiseEvents)
                        afgs(this, EventArgs.Empty);
                    break;
                case "CreateTime":
                    if (eventHandlerSlot10 != null && RaiseEvents)
                        eventHandlerSlot10(this, EventArgs.Empty);
                    break;
                case "UpdateDate":
                    if (eventHandlerSlot11 != null && RaiseEvents)
                        eventHandlerSlot11(this, EventArgs.Empty);
                    break;
                case "UpdateTime":
                    if (eventHandlerSlot12 != null && RaiseEvents)
                        eventHandlerSlot12(this, EventArgs.Empty);
                    break;
                case "DataSource":
                    if (eventHandlerSlot13 != null && RaiseEvents)
                        eventHandlerSlot13(this, EventArgs.Empty);
                    break;
                // The U_ properties carry the item's batch, serial, expiry and yield settings;
                // each one maps to the slot of the same position in this list.
                case "U_ItemCode":
                    if (eventHandlerSlot14 != null && RaiseEvents)
                        eventHandlerSlot14(this, EventArgs.Empty);
                    break;
                case "U_Remarks":
                    if (eventHandlerSlot15 != null && RaiseEvents)
                        eventHandlerSlot15(this, EventArgs.Empty);
                    break;
                case "U_BtchTmpl":
                    if (eventHandlerSlot16 != null && RaiseEvents)
                        eventHandlerSlot16(this, EventArgs.Empty);
                    break;
                case "U_SrlTmpl":
                    if (eventHandlerSlot17 != null && RaiseEvents)
                        eventHandlerSlot17(this, EventArgs.Empty);
                    break;
                case "U_AcptLowerQty":
                    if (eventHandlerSlot18 != null && RaiseEvents)
                        eventHandlerSlot18(this, EventArgs.Empty);
                    break;
                case "U_Expiry":
                    if (eventHandlerSlot19 != null && RaiseEvents)
                        eventHandlerSlot19(this, EventArgs.Empty);
                    break;
                case "U_Consume":
                    if (eventHandlerSlot20 != null && RaiseEvents)
                        eventHandlerSlot20(this, EventArgs.Empty);
                    break;
                case "U_InspDays":
                    if (afhe != null && RaiseEvents)
                        afhe(this, EventArgs.Empty);
                    break;
                case "U_ExpWarn":
                    if (eventHandlerSlot22 != null && RaiseEvents)
                        eventHandlerSlot22(this, EventArgs.Empty);
                    break;
                case "U_ConsWarn":
                    if (eventHandlerSlot23 != null && RaiseEvents)
                        eventHandlerSlot23(this, EventArgs.Empty);
                    break;
                case "U_ShelfTime":
                    if (eventHandlerSlot24 != null && RaiseEvents)
                        eventHandlerSlot24(this, EventArgs.Empty);
                    break;
                case "U_Inherit":
                    if (eventHandlerSlot25 != null && RaiseEvents)
                        eventHandlerSlot25(this, EventArgs.Empty);
                    break;
                case "U_InheritSerial":
                    if (eventHandlerSlot26 != null && RaiseEvents)
                        eventHandlerSlot26(this, EventArgs.Empty);
                    break;
                case "U_InheritBatch":
                    if (eventHandlerSlot27 != null && RaiseEvents)
                        eventHandlerSlot27(this, EventArgs.Empty);
                    break;
                case "U_BatchSize":
                    if (eventHandlerSlot28 != null && RaiseEvents)
                        eventHandlerSlot28(this, EventArgs.Empty);
                    break;
                case "U_BatchQueue":
                    if (eventHandlerSlot29 != null && RaiseEvents)
                        eventHandlerSlot29(this, EventArgs.Empty);
                    break;
                case "U_InheritBatchQueue":
                    if (eventHandlerSlot30 != null && RaiseEvents)
                        eventHandlerSlot30(this, EventArgs.Empty);
                    break;
                case "U_SapDfBS":
                    if (eventHandlerSlot32 != null && RaiseEvents)
                        eventHandlerSlot32(this, EventArgs.Empty);
                    break;
                case "U_PFDfBS":
                    if (eventHandlerSlot33 != null && RaiseEvents)
                        eventHandlerSlot33(this, EventArgs.Empty);
                    break;
                case "U_SapDfQCS":
                    if (eventHandlerSlot34 != null && RaiseEvents)
                        eventHandlerSlot34(this, EventArgs.Empty);
                    break;
                case "U_PFDfQCS":
                    if (eventHandlerSlot35 != null && RaiseEvents)
                        eventHandlerSlot35(this, EventArgs.Empty);
                    break;
                case "U_ExpTyp":
                    if (eventHandlerSlot36 != null && RaiseEvents)
                        eventHandlerSlot36(this, EventArgs.Empty);
                    break;
                case "U_ExpTmpl":
                    if (eventHandlerSlot37 != null && RaiseEvents)
                        eventHandlerSlot37(this, EventArgs.Empty);
                    break;
                // A change of U_IgnoreYield raises this slot; ItemDetails_U_IgnoreYieldChanged
                // below has the matching signature for reacting to it.
                case "U_IgnoreYield":
                    if (eventHandlerSlot38 != null && RaiseEvents)
                        eventHandlerSlot38(this, EventArgs.Empty);
                    break;
                case "U_Yield":
                    if (eventHandlerSlot39 != null && RaiseEvents)
                        eventHandlerSlot39(this, EventArgs.Empty);
                    break;
                case "U_DftOrigin":
                    if (eventHandlerSlot40 != null && RaiseEvents)
                        eventHandlerSlot40(this, EventArgs.Empty);
                    break;
                // Only names sent by the property setters reach these branches; the names need not
                // match a form control.
                case "U_InheritFromItmGrpChanged":
                    if (eventHandlerSlot41 != null && RaiseEvents)
                        eventHandlerSlot41(this, EventArgs.Empty);
                    break;
                case "U_BatchCreateChanged":
                    if (eventHandlerSlot42 != null && RaiseEvents)
                        eventHandlerSlot42(this, EventArgs.Empty);
                    break;
                // U_GenBatchPointChanged is the final mapped name; anything after it in the switch
                // is unreachable by name.
                case "U_GenBatchPointChanged":
                    if (afia != null && RaiseEvents)
                        afia(this, EventArgs.Empty);
                    break;
            }
        }

        /// <summary>
        /// Only switching to Yes forces the yield. Switching back to No leaves U_Yield at 100
        /// rather than restoring an earlier value.
        /// </summary>
        private void ItemDetails_U_IgnoreYieldChanged(object sender, EventArgs e)
        {
            // While yield is ignored there should be "100" in yield field
            if (U_IgnoreYield == YesNoType.Yes)
                U_Yield = 100.0;
        }

        /// <summary>
        /// Binds each form control to the property of the same name. The cls array holds the form's
        /// data-source identifiers, and indexes 1 through 5 are read here, so it needs at least six
        /// entries or an IndexOutOfRangeException is thrown.
        /// </summary>
        public override void AfterLoadToForm(Form frm, string[] cls)
        {
            // The base binding runs first, so the bindings below are added on top of whatever the
            // base class set up for the form.
            base.AfterLoadToForm(frm, cls);
            // cls[1] holds the header fields: the item code and the remarks.
            UIdata.BindControlWithProperty(cls[1], frm, "U_ItemCode", this, "U_ItemCode");
            UIdata.BindControlWithProperty(cls[1], frm, "U_Remarks", this, "U_Remarks");
            // cls[2] holds the batch, serial, expiry, inspection, queue, default and yield
            // settings. U_IgnoreYield and U_Yield are both bound here, so the yield rule shows on
            // screen.
            UIdata.BindControlWithProperty(cls[2], frm, "U_SrlTmpl", this, "U_SrlTmpl");
            UIdata.BindControlWithProperty(cls[2], frm, "U_Expiry", this, "U_Expiry");
            UIdata.BindControlWithProperty(cls[2], frm, "U_InspDays", this, "U_InspDays");
            UIdata.BindControlWithProperty(cls[2], frm, "U_ExpWarn", this, "U_ExpWarn");
            UIdata.BindControlWithProperty(cls[2], frm, "U_BtchTmpl", this, "U_BtchTmpl");
            UIdata.BindControlWithProperty(cls[2], frm, "U_ShelfTime", this, "U_ShelfTime");
            UIdata.BindControlWithProperty(cls[2], frm, "U_Consume", this, "U_Consume");
            UIdata.BindControlWithProperty(cls[2], frm, "U_ConsWarn", this, "U_ConsWarn");
            UIdata.BindControlWithProperty(cls[2], frm, "U_AcptLowerQty", this, "U_AcptLowerQty");
            UIdata.BindControlWithProperty(cls[2], frm, "U_Inherit", this, "U_Inherit");
            UIdata.BindControlWithProperty(cls[2], frm, "U_InheritSerial", this, "U_InheritSerial");
            UIdata.BindControlWithProperty(cls[2], frm, "U_InheritBatch", this, "U_InheritBatch");
            UIdata.BindControlWithProperty(cls[2], frm, "U_BatchSize", this, "U_BatchSize");
            UIdata.BindControlWithProperty(cls[2], frm, "U_BatchQueue", this, "U_BatchQueue");
            UIdata.BindControlWithProperty(cls[2], frm, "U_SapDfBS", this, "U_SapDfBS");
            UIdata.BindControlWithProperty(cls[2], frm, "U_PFDfBS", this, "U_PFDfBS");
            UIdata.BindControlWithProperty(cls[2], frm, "U_SapDfQCS", this, "U_SapDfQCS");
            UIdata.BindControlWithProperty(cls[2], frm, "U_PFDfQCS", this, "U_PFDfQCS");
            UIdata.BindControlWithProperty(cls[2], frm, "U_ExpTyp", this, "U_ExpTyp");
            UIdata.BindControlWithProperty(cls[2], frm, "U_ExpTmpl", this, "U_ExpTmpl");
            UIdata.BindControlWithProperty(cls[2], frm, "U_IgnoreYield", this, "U_IgnoreYield");
            UIdata.BindControlWithProperty(cls[2], frm, "U_Yield", this, "U_Yield");
            // cls[3] is used only for the default origin.
            UIdata.BindControlWithProperty(cls[3], frm, "U_DftOrigin", this, "U_DftOrigin");

            // The revisions and properties child collections bind their own matrices, using the
            // data sources at cls[4] and cls[5].
            Revisions.AfterLoadToForm(frm, cls[4]);
            Properties.AfterLoadToForm(frm, cls[5]);
        }


        /// <summary>
        /// Keeps consume and expiry mutually exclusive: when both end up Yes, the flag that was
        /// just set wins. For example, setting U_Consume to Yes while U_Expiry is Yes turns
        /// U_Expiry to No.
        /// </summary>
        private void ItemDetails_U_ConsumeChanged(object sender, EventArgs e)
        {
            if (U_Consume == YesNoType.Yes && U_Expiry == YesNoType.Yes)
                U_Expiry = YesNoType.No;
        }

        /// <summary>
        /// Mirror of the consume rule: setting U_Expiry to Yes while U_Consume is Yes turns
        /// U_Consume to No. Once either flag is No, both checks fail, so neither rule changes
        /// anything further.
        /// </summary>
        private void ItemDetails_U_ExpiryChanged(object sender, EventArgs e)
        {
            if (U_Consume == YesNoType.Yes && U_Expiry == YesNoType.Yes)
                U_Consume = YesNoType.No;
        }

        /// <summary>
        /// Prepares the record to be saved as a new one. The supported method is switched to Add,
        /// and the current SAPdata COM object is released and cleared before the base clone runs,
        /// so the base clone sees SAPdata as null.
        /// </summary>
        public override void Clone()
        {
            SupportedMethod = SupporteMethod.Add;
            CylaLia.Core.DI.Tools.Memory.ReleaseComObject(SAPdata);
            SAPdata = null;
            base.Clone();
        }

        /// <summary>
        /// Called before a matrix row is deleted. The object name picks the matrix; names other
        /// than the two handled here leave canel false and do nothing.
        /// </summary>
        private void ItemDetails_BeforeDeleteRow(UdoEventArguments e, out bool canel)
        {
            // The out parameter must be assigned on every path, so it starts as "allow deletion".
            canel = false;
            switch (e.ObjectName)
            {
                case "idtRevMtx":
                    // The current line must be moved to the row being deleted before LineId and
                    // U_Code are read, since both come from the current line.
                    Revisions.SetCurrentLine(e.RowNumber);
                    var lineId = Revisions.LineId;

                    // Rows with LineId 0 or an empty revision code skip the BOM check. Because of
                    // short-circuit evaluation, IsRevisionUsedInBOM is only called when both of
                    // those values are present.
                    if ((lineId != 0) && !string.IsNullOrEmpty(Revisions.U_Code) && ItemUtils.IsRevisionUsedInBOM(Token, U_ItemCode, Revisions.U_Code))
                    {
                        // Deletion is refused twice over: canel is set, and an exception carrying
                        // the translated message is thrown, so the caller sees the refusal as an
                        // error.
                        canel = true;
                        throw new ItemDetailsUsedInBOMAsParentException(CylaLia.Core.Translations.Translation.GetTranslatedMessage("ItemDetailsUsedInBOMAsParent"));
                    }

                    break;

                case "idtPrpMtx":
                    // The current line is set first so that U_LineNum belongs to the property row
                    // being deleted; the relations stored under that line number are then removed
                    // from this record's BusinessPartnerRelations.
                    Properties.SetCurrentLine(e.RowNumber);
                    BusinessPartnerRelationsHelper.DeleteRelations(this.BusinessPartnerRelations, Properties.U_LineNum);
                    break;


            }

        }




    }
}
