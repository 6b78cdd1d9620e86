/*
 * Adds a "Label Printer" caption and a printer drop-down to an already open user-settings form.
 * The new row sits directly below the e-mail field and is bound to a printer field of the
 * user-defaults table, so the choice is stored with those settings. Printers are fetched through
 * the kernel before the try block. The form is frozen and switched to the print pane to measure
 * the e-mail controls, and the items are added while pane level 0 is active. The finally block
 * restores the pane, unfreezes the form and releases the COM objects.
 */
using CylaLia.LabelPrinting.LabelPrintingAddon.Tools;
using CylaLia.LabelPrinting.WebApiClient;
using Ninject;
using SAPbouiCOM;
using System;
using System.Collections.Generic;

namespace CylaLia.LabelPrinting.LabelPrintingAddon.Forms
{
    public class SAPUserSettingsForm
    {
        private IKernel kernel;
        private const string UserSettingsTable = "OUDG";
        private const string PrinterField = "U_UserPrinter";
        private const int PrintPane = 1;

        private const string ChecksReceivedLabel = "29";

        private const string ChecksReceivedEdit = "30";

        private const string EmailLabel = "71";

        private const string EmailEdit = "72";
        private const string UserPrinterLabelName = "Label Printer";

        public SAPUserSettingsForm(IKernel kernel)
        {
            this.kernel = kernel;
        }

        public void AddItemsToForm(string uid)
        {
            SAPbouiCOM.Forms forms = null;
            Form form = null;
            Items items = null;
            Item item = null;

            SAPbouiCOM.StaticText sapStatic = null;
            SAPbouiCOM.StaticText labelStatic = null;
            SAPbouiCOM.ComboBox cboPrinter = null;

            // Fetched outside the try, so a web client failure reaches the caller and is not
            // logged.
            var printers = kernel.Get<PrintingWebClient>().GetAllPrinters();
            forms = kernel.Get<GlobalSettings>().SBO_Application.Forms;
            form = forms.Item(uid);
            items = form.Items;
            try
            {
                form.Freeze(true);
                form.PaneLevel = PrintPane;

                labelStatic = items.Item(EmailLabel).Specific as SAPbouiCOM.StaticText;
                SAPbouiCOM.EditText emailEditText = items.Item(EmailEdit).Specific as SAPbouiCOM.EditText;
               
                int height = emailEditText.Item.Height;
                int width = emailEditText.Item.Width;
                // No gap is added, so the new row touches the e-mail field: a top of 200 and a
                // height of 14 give 214.
                int top = emailEditText.Item.Top+height;

                int staticLeft = labelStatic.Item.Left;

                int editLeft = emailEditText.Item.Left;
                // Pane level 0 is active while the items are added; FromPane and ToPane then limit
                // them to pane 4.
                form.PaneLevel = 0;
                item = form.Items.Add("PLS", SAPbouiCOM.BoFormItemTypes.it_STATIC);
                item.Left = staticLeft;
                item.Width = width;
                item.Height = height;
                item.Top = top;
                // The label shows only when pane level 4 is active.
                item.FromPane = 4;
                item.ToPane = 4;
                item.AffectsFormMode = true;
                sapStatic = (SAPbouiCOM.StaticText)item.Specific;
                sapStatic.Caption = UserPrinterLabelName;

                item = form.Items.Add("PLC", SAPbouiCOM.BoFormItemTypes.it_COMBO_BOX);
                // The combo box lines up with the e-mail edit field, and the label lines up with
                // the e-mail caption.
                item.Left = editLeft;
                item.Width = width;
                item.Height = height;
                item.Top = top;
                item.FromPane = 4;
                item.ToPane = 4;
                item.AffectsFormMode = true;
                cboPrinter = (SAPbouiCOM.ComboBox)item.Specific;
                foreach (KeyValuePair<string, string> kvp in printers)
                {
                    cboPrinter.ValidValues.Add(kvp.Key, kvp.Value);
                }

                // Binding to the printer field of the OUDG table makes the choice load and save
                // with the user-default record.
                cboPrinter.DataBind.SetBound(true, UserSettingsTable, PrinterField);
                form.PaneLevel = PrintPane;
            }
            catch (Exception ex)
            {
                kernel.Get<GlobalSettings>().logger.Error(ex.Message);
            }
            finally
            {
                // Repeated here so the pane is restored even when adding items threw before the
                // restore at the end of the try.
                form.PaneLevel = PrintPane;
                form.Freeze(false);
                // The item variable holds only the last added item, the combo box.
                Memory.ReleaseComObject(sapStatic, cboPrinter, item, items, form, forms);
            }
        }
    }
}
