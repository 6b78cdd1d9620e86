/*
 * Adds a "Label Printer" caption and a printer drop-down to an already open employee form. The new
 * row sits just below the e-mail field and is bound to a printer field of the employee table, so
 * the chosen printer loads and saves with the employee record. The printer list comes from the web
 * client through the Ninject kernel before any form work starts. The form stays frozen while items
 * are added, errors are logged, and the finally block always restores the pane, unfreezes the form
 * and releases the COM references.
 */
using CylaLia.LabelPrinting.LabelPrintingAddon.Tools;
using CylaLia.LabelPrinting.WebApiClient;
using Ninject;
using SAPbouiCOM;
using System;
using System.Collections.Generic;

namespace CylaLia.LabelPrinting.LabelPrintingAddon.Forms
{
    public class SAPEmployeeForm
    {
        private IKernel kernel;
        private const string EmployeeTable = "OHEM";
        private const string PrinterField = "U_Printer";
        private const int EmployeeAdministrationPane = 1;
        private const int LastAdministrationPane = 99;
        private const string UserCode = "13";

        private const string UserCodeC = "48";
        private const string EMail = "64";
        private const int HeightDistanceBetweenControls = 16;
        private const string EmployeeLabelPrintingLabelName = "Label Printer";

        public SAPEmployeeForm(IKernel kernel)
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
            SAPbouiCOM.EditText editText = null;
            SAPbouiCOM.ComboBox comboBox = null;
            SAPbouiCOM.StaticText sapStaticLabel = null;
            SAPbouiCOM.ComboBox comboBoxTmp = null;
            // Fetched outside the try, so a failure here goes to the caller instead of the log,
            // and the form has not been frozen yet.
            var printers = kernel.Get<PrintingWebClient>().GetAllPrinters();
            forms = kernel.Get<GlobalSettings>().SBO_Application.Forms;
            form = forms.Item(uid);
            items = form.Items;
            try
            {
                // Freezing stops redraws while several items are added; the finally block
                // unfreezes the form even when adding fails.
                form.Freeze(true);
                form.PaneLevel = EmployeeAdministrationPane;

                sapStatic = items.Item(UserCode).Specific as SAPbouiCOM.StaticText;
                editText = items.Item(EMail).Specific as SAPbouiCOM.EditText;
                comboBox = items.Item(UserCodeC).Specific as SAPbouiCOM.ComboBox;

                int height = editText.Item.Height;
                // The new row starts 16 pixels below the top of the e-mail field: a top of 100
                // gives 116. The e-mail field's height and width are reused for both new items.
                int top = editText.Item.Top + HeightDistanceBetweenControls;
                int width = editText.Item.Width;
                int staticLeft = sapStatic.Item.Left;
                int comboBoxLeft = comboBox.Item.Left;

                item = form.Items.Add("PLS", SAPbouiCOM.BoFormItemTypes.it_STATIC);
                item.Left = staticLeft;
                item.Width = width;
                item.Height = height;
                item.Top = top;
                // FromPane 1 and ToPane 99 make the label visible on every pane level from 1
                // through 99.
                item.FromPane = EmployeeAdministrationPane;
                item.ToPane = LastAdministrationPane;
                // Changing this item switches the form into update mode, so the choice can be
                // saved.
                item.AffectsFormMode = true;
                sapStaticLabel = (SAPbouiCOM.StaticText)item.Specific;
                sapStaticLabel.Caption = EmployeeLabelPrintingLabelName;

                item = form.Items.Add("PLC", SAPbouiCOM.BoFormItemTypes.it_COMBO_BOX);
                item.Left = comboBoxLeft;
                item.Width = width;
                item.Height = height;
                item.Top = top;
                item.FromPane = EmployeeAdministrationPane;
                item.ToPane = LastAdministrationPane;
                item.AffectsFormMode = true;
                comboBoxTmp = (SAPbouiCOM.ComboBox)item.Specific;
                // Each key becomes the value stored in the bound field, and each value becomes the
                // description the user sees.
                foreach (KeyValuePair<string, string> kvp in printers)
                {
                    comboBoxTmp.ValidValues.Add(kvp.Key, kvp.Value);
                }
                // Binding to the printer user field of the employee table makes the selection load
                // and save with the employee record.
                comboBoxTmp.DataBind.SetBound(true, EmployeeTable, PrinterField);
            }
            catch (Exception ex)
            {
                // Only the message is logged, and any item already added stays on the form.
                kernel.Get<GlobalSettings>().logger.Error(ex.Message);
            }
            finally
            {
                // Runs on both success and error, so the form always goes back to the first pane.
                form.PaneLevel = EmployeeAdministrationPane;
                form.Freeze(false);
                // The item variable was reused, so at this point it refers only to the combo box
                // item.
                Memory.ReleaseComObject(sapStaticLabel, comboBoxTmp, editText, sapStatic, comboBox, item, items, form, forms);
            }
            return;
        }
    }
}
