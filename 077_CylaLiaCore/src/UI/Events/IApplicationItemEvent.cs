/*
 * Declares the item-event contract: a hook for each form and item event type in a before phase and
 * an after phase. A catch-all OnEveryEvent, a form status hook, two data-selection callbacks and a
 * pair of drag hooks sit alongside them. A bubble-event flag and the bool-returning Handle and
 * HandleEvent entry points let the caller stop the event. Any member added here must be
 * implemented by every class that implements the interface.
 */
using CylaLia.Core.UI.Tools.DataSelector;
using System.Collections.Generic;
using System.Windows.Forms;
using BoEventTypes = SAPbouiCOM.BoEventTypes;

namespace CylaLia.Core.UI.Events
{
    public interface IApplicationItemEvent
    {
        #region DataSelector

        /// <summary>
        /// Selected rows arrive as a sorted list keyed by an int, and each row is a dictionary of
        /// names to values.
        /// </summary>
        void OnDataSelectionAfter(string FormUid, SortedList<int, Dictionary<string, object>> data);

        /// <summary>
        /// Overload that delivers the selection wrapped in DataSelectotEventArgs instead of the raw
        /// row list.
        /// </summary>
        void OnDataSelectionAfter(string FormUID, DataSelectotEventArgs evargs);

        #endregion

        /// <summary>
        /// Has no Before or After suffix, unlike the phase-specific hooks that follow.
        /// </summary>
        void OnEveryEvent(string FormUID, ref PItemEvent itemEvent);

        /// <summary>
        /// Takes a PMenuEvent rather than a PItemEvent, and carries no form UID.
        /// </summary>
        void OnFormStatusChanged(ref PMenuEvent menuEvent);

        #region before

        /// <summary>
        /// Each Before hook in this region has an After hook of the same name in the next region,
        /// 32 in each. Adding an event type therefore means adding both members.
        /// </summary>
        void OnItemPressedBefore(string FormUID, ref PItemEvent itemEvent);

        void OnKeyDownBefore(string FormUID, ref PItemEvent itemEvent);

        void OnGotFocusBefore(string FormUID, ref PItemEvent itemEvent);

        void OnLostFocusBefore(string FormUID, ref PItemEvent itemEvent);

        void OnComboSelectBefore(string FormUID, ref PItemEvent itemEvent);

        void OnClickBefore(string FormUID, ref PItemEvent itemEvent);

        void OnDoubleClickBefore(string FormUID, ref PItemEvent itemEvent);

        void OnMatrixLinkPressedBefore(string FormUID, ref PItemEvent itemEvent);

        void OnMatrixCollapsePressedBefore(string FormUID, ref PItemEvent itemEvent);

        void OnValidateBefore(string FormUID, ref PItemEvent itemEvent);

        void OnMatrixLoadBefore(string FormUID, ref PItemEvent itemEvent);

        void OnDataSourceLoadBefore(string FormUID, ref PItemEvent itemEvent);

        void OnFormLoadBefore(string FormUID, ref PItemEvent itemEvent);

        void OnFormUnLoadBefore(string FormUID, ref PItemEvent itemEvent);

        void OnFormActivateBefore(string FormUID, ref PItemEvent itemEvent);

        void OnFormDeactivateBefore(string FormUID, ref PItemEvent itemEvent);

        void OnFormCloseBefore(string FormUID, ref PItemEvent itemEvent);

        void OnFormResizeBefore(string FormUID, ref PItemEvent itemEvent);

        void OnFormKeyDownBefore(string FormUID, ref PItemEvent itemEvent);

        void OnFormMenuHighLightBefore(string FormUID, ref PItemEvent itemEvent);

        void OnPrintBefore(string FormUID, ref PItemEvent itemEvent);

        void OnPrintDataBefore(string FormUID, ref PItemEvent itemEvent);

        void OnEditReportBefore(string FormUID, ref PItemEvent itemEvent);

        void OnChooseFromListBefore(string FormUID, ref PItemEvent itemEvent);

        /// <summary>
        /// This hook receives a PItemEvent, while IApplicationRightClickEvent handles right clicks
        /// through PContextMenuInfo plus a form type string.
        /// </summary>
        void OnRightClickBefore(string FormUID, ref PItemEvent itemEvent);

        void OnMenuClickBefore(string FormUID, ref PItemEvent itemEvent);

        /// <summary>
        /// These form data hooks take a PItemEvent, while IApplicationDataEvent declares hooks with
        /// the same names over PBusinessObjectInfo.
        /// </summary>
        void OnFormDataAddBefore(string FormUID, ref PItemEvent itemEvent);

        void OnFormDataUpdateBefore(string FormUID, ref PItemEvent itemEvent);

        void OnFormDataDeleteBefore(string FormUID, ref PItemEvent itemEvent);

        void OnFormDataLoadBefore(string FormUID, ref PItemEvent itemEvent);

        void OnPickerClickedBefore(string FormUID, ref PItemEvent itemEvent);

        void OnGridSortBefore(string FormUID, ref PItemEvent itemEvent);

        #endregion before

        #region after

        void OnItemPressedAfter(string FormUID, ref PItemEvent itemEvent);

        void OnKeyDownAfter(string FormUID, ref PItemEvent itemEvent);

        void OnGotFocusAfter(string FormUID, ref PItemEvent itemEvent);

        void OnLostFocusAfter(string FormUID, ref PItemEvent itemEvent);

        void OnComboSelectAfter(string FormUID, ref PItemEvent itemEvent);

        void OnClickAfter(string FormUID, ref PItemEvent itemEvent);

        void OnDoubleClickAfter(string FormUID, ref PItemEvent itemEvent);

        void OnMatrixLinkPressedAfter(string FormUID, ref PItemEvent itemEvent);

        void OnMatrixCollapsePressedAfter(string FormUID, ref PItemEvent itemEvent);

        void OnValidateAfter(string FormUID, ref PItemEvent itemEvent);

        void OnMatrixLoadAfter(string FormUID, ref PItemEvent itemEvent);

        void OnDataSourceLoadAfter(string FormUID, ref PItemEvent itemEvent);

        void OnFormLoadAfter(string FormUID, ref PItemEvent itemEvent);

        void OnFormUnLoadAfter(string FormUID, ref PItemEvent itemEvent);

        void OnFormActivateAfter(string FormUID, ref PItemEvent itemEvent);

        void OnFormDeactivateAfter(string FormUID, ref PItemEvent itemEvent);

        void OnFormCloseAfter(string FormUID, ref PItemEvent itemEvent);

        void OnFormResizeAfter(string FormUID, ref PItemEvent itemEvent);

        void OnFormKeyDownAfter(string FormUID, ref PItemEvent itemEvent);

        void OnFormMenuHighLightAfter(string FormUID, ref PItemEvent itemEvent);

        void OnPrintAfter(string FormUID, ref PItemEvent itemEvent);

        void OnPrintDataAfter(string FormUID, ref PItemEvent itemEvent);

        void OnEditReportAfter(string FormUID, ref PItemEvent itemEvent);

        void OnChooseFromListAfter(string FormUID, ref PItemEvent itemEvent);

        void OnRightClickAfter(string FormUID, ref PItemEvent itemEvent);

        void OnMenuClickAfter(string FormUID, ref PItemEvent itemEvent);

        void OnFormDataAddAfter(string FormUID, ref PItemEvent itemEvent);

        void OnFormDataUpdateAfter(string FormUID, ref PItemEvent itemEvent);

        void OnFormDataDeleteAfter(string FormUID, ref PItemEvent itemEvent);

        void OnFormDataLoadAfter(string FormUID, ref PItemEvent itemEvent);

        void OnPickerClickedAfter(string FormUID, ref PItemEvent itemEvent);

        void OnGridSortAfter(string FormUID, ref PItemEvent itemEvent);

        #endregion after

        #region Drag&Drop

        /// <summary>
        /// Drag has its own before and after pair outside the two phase regions.
        /// </summary>
        void OnDragBefore(string FormUID, ref PItemEvent itemEvent);

        void OnDragAfter(string FormUID, ref PItemEvent itemEvent);

        #endregion Drag&Drop

        #region External Handling

        /// <summary>
        /// Same bubble flag and Handle/HandleEvent shape as IApplicationDataEvent, but over
        /// PItemEvent.
        /// </summary>
        bool GetBubbleEvent();

        void SetBubbleEvent(bool value);

        /// <summary>
        /// This overload also takes the text to show on the status bar.
        /// </summary>
        void SetBubbleEvent(bool value, string statusBarMessage);

        bool Handle(ref PItemEvent itemEvent);

        bool HandleEvent(ref PItemEvent itemEvent);

        #endregion External Handling
    }
}
