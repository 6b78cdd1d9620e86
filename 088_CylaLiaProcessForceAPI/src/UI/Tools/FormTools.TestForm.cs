/*
 * Prepares a quality-control test form from its test document. Helpers are called for both the
 * test-property and item-property matrices, then for the form controls, the NCMR inspector field
 * and the "you can also" button list. Only after all of that does the form mode get set from the
 * document status, and the item code field is locked or unlocked from that mode. Each helper that
 * reads form items releases the COM references it takes in a finally block, so they are freed even
 * when a call throws.
 */
using CylaLia.Core.DI.Tools;
using CylaLia.Core.Translations;
using CylaLia.ProcessForce.API.Documents.QualityControl.Test.QualityControlTest2;
using CylaLia.ProcessForce.API.Enumerators;
using SAPbouiCOM;
using System;

namespace CylaLia.ProcessForce.API.UI.Tools
{
    internal static partial class FormTools
    {        
        internal static void SetControlsOnQCTestForm(Form form, IQualityControlTest2 udo)
        {
            try
            {
                SetFontColorInMatrix(form, udo, QCMatrixKind.TestProperty, 0);
                SetFontColorInMatrix(form, udo, QCMatrixKind.ItemProperty, 0);
                Set_ValueTo_ColumnAsEditable(form, udo, QCMatrixKind.TestProperty, 0);
                Set_ValueTo_ColumnAsEditable(form, udo, QCMatrixKind.ItemProperty, 0);
                SetQCTestFormControls(form, udo);
                SetNcmrInspectorEditText(form, udo);
                AddValidateValuesToYouCanAlsoButton(form);

                // A closed test opens read-only in view mode; any other status opens in OK mode.
                // The mode is set after the controls are configured.
                if (udo.U_Status == QCDocumentStatus.Closed)
                {
                    form.Mode = SAPbouiCOM.BoFormMode.fm_VIEW_MODE;
                }
                else
                {
                    form.Mode = SAPbouiCOM.BoFormMode.fm_OK_MODE;
                }

                if (form.Mode == SAPbouiCOM.BoFormMode.fm_UPDATE_MODE)
                    form.Mode = SAPbouiCOM.BoFormMode.fm_OK_MODE;

                // The item code field is locked in OK, update and view modes and editable in any
                // other mode.
                if (form.Mode == SAPbouiCOM.BoFormMode.fm_OK_MODE || form.Mode == SAPbouiCOM.BoFormMode.fm_UPDATE_MODE || form.Mode == SAPbouiCOM.BoFormMode.fm_VIEW_MODE)
                    form.Items.Item("ItmCodTbx").Enabled = false;
                else
                    form.Items.Item("ItmCodTbx").Enabled = true;

            }
            catch (Exception)
            {
                throw;
            }
        }

        internal static void AddValidateValuesToYouCanAlsoButton(this Form form)
        {
            try
            {
                var items = form.Items;
                var YouCanAlsoButtonCombo = items.Item("YoCnAlBtn");
                var comboBox = YouCanAlsoButtonCombo.Specific as ButtonCombo;
                try
                {
                    // Existing entries are removed from the last index down, so each removal
                    // leaves the lower indices valid. Clearing first means repeated calls rebuild
                    // the list instead of adding the same entries again.
                    for (int i = comboBox.ValidValues.Count - 1; i >= 0; i--)
                        comboBox.ValidValues.Remove(i, BoSearchKey.psk_Index);

                    // These ids become the combo values; the visible captions come from the
                    // translation lookup for each id.
                    var validValues = new string[] { "NC", "STA->QcWhs", "TRA->QcWhs", "STA<-QcWhs", "TRA<-QcWhs", "ST->QcWhs", "TR->QcWhs", "ST<-QcWhs", "TR<-QcWhs" };
                    foreach (var id in validValues)
                        comboBox.ValidValues.Add(id, GetYouCanAlsoButtonItemsTranslation(id));
                }
                finally
                {
                    // The combo, its item and the items collection are released here whether or
                    // not filling the list succeeded.
                    Memory.ReleaseComObject(comboBox, YouCanAlsoButtonCombo, items);
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Builds a caption by joining an action text and a direction text with a space. "-&gt;"
        /// maps to the to-QC-warehouse text and "&lt;-" to the from-QC-warehouse text. STA/TRA use
        /// the plain transfer and request texts, while ST/TR use the for-sample-size variants. For
        /// example, "TR&lt;-QcWhs" gives the sample-size transfer request text followed by the
        /// from-QC-warehouse text. An unknown id gets an empty caption.
        /// </summary>
        internal static string GetYouCanAlsoButtonItemsTranslation(string id)
        {
            try
            {
                switch (id)
                {
                    case "NC": return Translation.GetTranslatedMessage("CT_PF_QCTest_CreateNCMRTest");
                    case "STA->QcWhs": return string.Format("{0} {1}", Translation.GetTranslatedMessage("CT_PF_QCTest_CreateStockTransfer"), Translation.GetTranslatedMessage("CT_PF_QCTest_StockTransferToQCWarehouse"));
                    case "TRA->QcWhs": return string.Format("{0} {1}", Translation.GetTranslatedMessage("CT_PF_QCTest_CreateStockTransferRequest"), Translation.GetTranslatedMessage("CT_PF_QCTest_StockTransferToQCWarehouse"));
                    case "STA<-QcWhs": return string.Format("{0} {1}", Translation.GetTranslatedMessage("CT_PF_QCTest_CreateStockTransfer"), Translation.GetTranslatedMessage("CT_PF_QCTest_StockTransferFromQCWarehouse"));
                    case "TRA<-QcWhs": return string.Format("{0} {1}", Translation.GetTranslatedMessage("CT_PF_QCTest_CreateStockTransferRequest"), Translation.GetTranslatedMessage("CT_PF_QCTest_StockTransferFromQCWarehouse"));
                    case "ST->QcWhs": return string.Format("{0} {1}", Translation.GetTranslatedMessage("CT_PF_QCTest_CreateStockTransferForSampleSize"), Translation.GetTranslatedMessage("CT_PF_QCTest_StockTransferToQCWarehouse"));
                    case "TR->QcWhs": return string.Format("{0} {1}", Translation.GetTranslatedMessage("CT_PF_QCTest_CreateStockTransferRequestForSampleSize"), Translation.GetTranslatedMessage("CT_PF_QCTest_StockTransferToQCWarehouse"));
                    case "ST<-QcWhs": return string.Format("{0} {1}", Translation.GetTranslatedMessage("CT_PF_QCTest_CreateStockTransferForSampleSize"), Translation.GetTranslatedMessage("CT_PF_QCTest_StockTransferFromQCWarehouse"));
                    case "TR<-QcWhs": return string.Format("{0} {1}", Translation.GetTranslatedMessage("CT_PF_QCTest_CreateStockTransferRequestForSampleSize"), Translation.GetTranslatedMessage("CT_PF_QCTest_StockTransferFromQCWarehouse"));
                    default: return "";
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
        internal static void SetNcmrInspectorEditText(this Form form, IQualityControlTest2 udo)
        {
            try
            {
                var items = form.Items;
                var editText = items.Item("NcInCdTbx");

                try
                {
                    // The field is editable only when U_Ncmr is exactly "Y"; any other value,
                    // including null, makes it read-only.
                    var enabled = (BoModeVisualBehavior)(udo.U_Ncmr == "Y" ? BoModeVisualBehavior.mvb_True : BoModeVisualBehavior.mvb_False);
                    // Passing -1 as the mode mask applies this editable setting in every form
                    // mode.
                    editText.SetAutoManagedAttribute(BoAutoManagedAttr.ama_Editable, -1, enabled);
                }
                finally
                {
                    Memory.ReleaseComObject(editText, items);
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}
