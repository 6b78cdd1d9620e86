/*
 * Hosts the workflow designer: a main button grid, a list of available buttons, and the Save, Save
 * and Exit and Cancel buttons, with a ContainerCustomizator linking the grid to the list. Saving
 * goes through the main grid's buttons, turns each cell position into pixel coordinates for an
 * Item, and writes a start form plus the standard buttons through WorkflowTemplateManager. Each
 * container button's sub-grid is saved as its own workflow during that pass. A TemplateModel
 * collects grid sizes, button placements and used button Uids along the way, and it is saved after
 * the items, before writerTemplate.Update.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using CylaLia.Base.Managers;
using CylaLia.Base.WorkflowTemplate;
using CylaLia.Connection;
using CylaLia.Tools.StarWorkflowManager;
using WorkflowTemplateManager = CylaLia.Base.Managers.WorkflowTemplateManager;
using CylaLia.WebAPI.Model.UI.AppDescription;
using CylaLia.WebAPI.Model.UI.Workflows;
using CustomCofiguration.WorkflowManager.Controls;

namespace CustomCofiguration.WorkflowManager
{
    public class WorkflowManagerForm : Form
    {
        public ContainerCustomizator ContainerCustomizator;

        public MainWorkflowControl MainContainerWorkflow = new MainWorkflowControl();
        public ListButtonControl ListButtonControl = new ListButtonControl();

        private Button btnSave = new Button();
        private Button btnSaveAndCancel = new Button();
        private Button btnCancel = new Button();

        private WorkflowTemplateWriter writerTemplate;

        private System.ComponentModel.IContainer components;

        private string templateName = "";

        public WorkflowManagerForm(WMSConnection conn, string templateName)
        {
            this.templateName = templateName;
            writerTemplate = new WorkflowTemplateWriter(conn);
            InitializeComponent();
            // The main customizator gets the main grid, the button list panel and the template
            // name. Its two flags are the reverse of those that ContainerWorkflowDetails passes.
            this.ContainerCustomizator = new ContainerCustomizator(conn, MainContainerWorkflow,
                MainContainerWorkflow.ContainerWorkflow.ContainerWorkflowTableLayoutPanel,
                ListButtonControl.tableLayoutPanelButtonList, false, true, this.templateName);
        }

        private void btnSaveAndCancel_Click(object sender, EventArgs e)
        {
            // The full save runs, including its message box, before DialogResult is set, so a form
            // opened with ShowDialog closes only after the template is written.
            this.btnSave_Click(sender, e);
            this.DialogResult = DialogResult.OK;
        }
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }
        private void btnSave_Click(object sender, EventArgs e)
        {
            TemplateModel templateModel = new TemplateModel();
            CT_Application application = new CT_Application();
            FormDescription formDescription = this.GetFormDescription();
            // This must run before SaveTemplateModel, because it fills templateModel and also
            // writes each container workflow along the way.
            List<Item> itemsStart = PrepareMainListItem(templateModel);
            // Standard buttons are added after the grid items, so they stay outside the Top/Left
            // ordering.
            itemsStart.AddRange(WorkflowTemplateManager.Manager.GetStandardButtonFromXML());
            formDescription.Items = itemsStart.ToArray();
            application.Forms = new FormDescription[] { formDescription };

            WorkflowTemplateManager.Manager.SaveStartTemplateToXML(writerTemplate, application, templateName);
            WorkflowTemplateManager.Manager.SaveTemplateModel(writerTemplate, templateModel, templateName);
            // Update comes after every save call, including the per-container saves made inside
            // PrepareMainListItem.
            writerTemplate.Update();
            MessageBox.Show("Save successfully");
        }

        /// <summary>
        /// Builds a one-step workflow for one container panel and records its ContainerModel in
        /// templateModel.ListContainer. The Uid is the panel name with all whitespace removed plus
        /// "-Container", so "Pick List" gives "PickList-Container". This is the same form
        /// GetNewContainerItem uses, so the main button's action matches this workflow only while
        /// the button text equals the panel name.
        /// </summary>
        private void SaveContainerWorkflow(ContainerWorkflowDetails containerWorkflowDetails,
            TemplateModel templateModel)
        {
            ContainerModel containerModel = new ContainerModel();
            Workflow containerWorkflow = new Workflow();
            containerWorkflow.Uid = System.Text.RegularExpressions.Regex.Replace(containerWorkflowDetails.GetName(), @"\s+", "") + "-Container";
            containerWorkflow.Name = containerWorkflow.Uid;
            containerWorkflow.DataBinding = new WorkflowBinding();
            containerWorkflow.DataBinding.Type = "Document";
            containerWorkflow.DataBinding.Subtype = "ContainerSubMenu";

            List<Item> itemsStart = PrepareContainerListItem(containerWorkflowDetails, templateModel, containerModel);
            Step stepStart = new Step();
            stepStart.Name = "ContainerSubMenu";
            stepStart.Items = itemsStart.ToArray();
            containerWorkflow.Steps = new Step[] { stepStart };

            templateModel.ListContainer.Add(containerModel);
            WorkflowTemplateManager.Manager.SaveContainerForTemplateToXML(writerTemplate, containerWorkflow, templateName);
        }


        /// <summary>
        /// Turns each control of the main grid into a positioned Item and a ButtonModel. Every
        /// control must be a TransactionButtonControl, because the cast result is used directly.
        /// </summary>
        private List<Item> PrepareMainListItem(TemplateModel templateModel)
        {
            List<Item> itemsStart = new List<Item>();

            int rowCount = MainContainerWorkflow.ContainerWorkflow.ContainerWorkflowTableLayoutPanel.RowCount;
            int columnCount = MainContainerWorkflow.ContainerWorkflow.ContainerWorkflowTableLayoutPanel.ColumnCount;

            templateModel.MainContainer = new ContainerModel();
            templateModel.MainContainer.RowNumber = rowCount;
            templateModel.MainContainer.ColumnNumber = columnCount;

            // Cell size comes from integer division before the value becomes a Decimal, so
            // Math.Floor has nothing left to drop, and a zero row or column count throws. For
            // example, 3 rows and 4 columns give 276/3 = 92 and 234/4 = 58.
            Decimal rowSize = 276 / rowCount;
            Decimal columnSize = 234 / columnCount;

            Decimal rowsSize = Math.Floor(rowSize);
            Decimal columnsSize = Math.Floor(columnSize);

            var ctrls = MainContainerWorkflow.ContainerWorkflow.ContainerWorkflowTableLayoutPanel.Controls;
            int clen = MainContainerWorkflow.ContainerWorkflow.ContainerWorkflowTableLayoutPanel.Controls.Count;

            for (int i = 0; i < clen; i++)
            {
                TransactionButtonControl button = ctrls[i] as TransactionButtonControl;

                int row = MainContainerWorkflow.ContainerWorkflow.ContainerWorkflowTableLayoutPanel.GetRow(button);
                int rowSpan = MainContainerWorkflow.ContainerWorkflow.ContainerWorkflowTableLayoutPanel.GetRowSpan(button);
                int column = MainContainerWorkflow.ContainerWorkflow.ContainerWorkflowTableLayoutPanel.GetColumn(button);
                int columnSpan = MainContainerWorkflow.ContainerWorkflow.ContainerWorkflowTableLayoutPanel.GetColumnSpan(button);

                // Cell to pixels: in that 3x4 grid, a button at row 1, column 2 spanning 1 row and
                // 2 columns gets Left 2*58+6 = 122, Top 1*92+4 = 96, Width 2*58-6 = 110 and Height
                // 1*92-4 = 88, which leaves a gap between neighbours.
                int col = int.Parse((column * columnsSize).ToString()) + 6;
                int r = int.Parse((row * rowsSize).ToString()) + 4;

                Item itemNew = new Item();
                // A container button gets a generated item and its sub-grid saved here, and its
                // ButtonModel is named by the button text. A plain button reuses ItemToWorkflow
                // and is named by its Uid, which also goes into UsedButton.
                if (button.IsContainer)
                {
                    itemNew = this.GetNewContainerItem(button);
                    SaveContainerWorkflow(ContainerCustomizator.ListContainerButtons.FirstOrDefault(prp => prp.Key == button).Value,
                        templateModel);
                    templateModel.MainContainer.ListButton.Add(new ButtonModel()
                    {
                        ColumnStart = column,
                        RowStart = row,
                        RowSpan = rowSpan,
                        ColumntSpan = columnSpan,
                        IsContainer = true,
                        Name = button.GetText()
                    });
                }
                else
                {
                    templateModel.UsedButton.Add(button.ItemToWorkflow.Uid);
                    itemNew = button.ItemToWorkflow;
                    templateModel.MainContainer.ListButton.Add(new ButtonModel()
                    {
                        ColumnStart = column,
                        RowStart = row,
                        RowSpan = rowSpan,
                        ColumntSpan = columnSpan,
                        IsContainer = false,
                        Name = button.ItemToWorkflow.Uid
                    });
                }

                itemNew.Top = r;
                itemNew.Left = col;
                itemNew.Width = int.Parse((columnSpan * columnsSize).ToString()) - 6;
                itemNew.Height = int.Parse((rowSpan * rowsSize).ToString()) - 4;
                itemsStart.Add(itemNew);
            }

            // Sorting by Top and then Left gives row-major order, top row first.
            return itemsStart.OrderBy(prp => prp.Top).ThenBy(prp => prp.Left).ToList();
        }

        /// <summary>
        /// Builds a container's step items: a Title item set to the panel name, an Icon item, one
        /// item per grid button and a GoBack item, sorted the same way as the main list. Every
        /// button here is recorded as a non-container, and its Uid is added to UsedButton.
        /// </summary>
        private List<Item> PrepareContainerListItem(ContainerWorkflowDetails containerWorkflowDetails,
            TemplateModel templateModel, ContainerModel containerModel)
        {
            List<Item> itemsStart = new List<Item>();


            var ctrls = containerWorkflowDetails.ContainerWorkflow.ContainerWorkflowTableLayoutPanel.Controls;
            int clen = containerWorkflowDetails.ContainerWorkflow.ContainerWorkflowTableLayoutPanel.Controls.Count;
            int rowcount = containerWorkflowDetails.ContainerWorkflow.ContainerWorkflowTableLayoutPanel.RowCount;
            int colcount = containerWorkflowDetails.ContainerWorkflow.ContainerWorkflowTableLayoutPanel.ColumnCount;

            containerModel.ColumnNumber = colcount;
            containerModel.RowNumber = rowcount;
            containerModel.Name = containerWorkflowDetails.GetName();

            // Rows share a 228-pixel height, and below the top offset is 52 instead of 4. For
            // example, 2 rows give 114-pixel rows, so row 1 starts at Top 1*114+52 = 166.
            Decimal rowSize = 228 / rowcount;
            Decimal columnSize = 234 / colcount;

            Decimal rowsSize = Math.Floor(rowSize);
            Decimal columnsSize = Math.Floor(columnSize);

            Item itemTitle = WorkflowTemplateManager.Manager.OtherItems.FirstOrDefault(prp => prp.Uid.Equals("Title"));
            itemTitle.Specyfic.Title = containerWorkflowDetails.GetName();
            itemsStart.Add(itemTitle);

            Item itemIcon = WorkflowTemplateManager.Manager.OtherItems.FirstOrDefault(prp => prp.Uid.Equals("Icon"));
            itemsStart.Add(itemIcon);

            for (int i = 0; i < clen; i++)
            {
                TransactionButtonControl button = ctrls[i] as TransactionButtonControl;

                int row = containerWorkflowDetails.ContainerWorkflow.ContainerWorkflowTableLayoutPanel.GetRow(button);
                int rowSpan =
                    containerWorkflowDetails.ContainerWorkflow.ContainerWorkflowTableLayoutPanel.GetRowSpan(button);
                int column =
                    containerWorkflowDetails.ContainerWorkflow.ContainerWorkflowTableLayoutPanel.GetColumn(button);
                int columnSpan =
                    containerWorkflowDetails.ContainerWorkflow.ContainerWorkflowTableLayoutPanel.GetColumnSpan(button);

                int col = int.Parse((column * columnsSize).ToString()) + 6;
                int r = int.Parse((row * rowsSize).ToString()) + 52;

                containerModel.ListButton.Add(new ButtonModel()
                {
                    ColumnStart = column,
                    RowStart = row,
                    RowSpan = rowSpan,
                    ColumntSpan = columnSpan,
                    IsContainer = false,
                    Name = button.ItemToWorkflow.Uid
                });
                templateModel.UsedButton.Add(button.ItemToWorkflow.Uid);
                Item itemNew = button.ItemToWorkflow;

                itemNew.Top = r;
                itemNew.Left = col;
                itemNew.Width = int.Parse((columnSpan * columnsSize).ToString()) - 6;
                itemNew.Height = int.Parse((rowSpan * rowsSize).ToString()) - 4;
                itemsStart.Add(itemNew);
            }

            // GoBack is added before sorting, so where it lands depends on the Top and Left it
            // already carries.
            Item itemGoBack = WorkflowTemplateManager.Manager.OtherItems.FirstOrDefault(prp => prp.Uid.Equals("GoBack"));
            itemsStart.Add(itemGoBack);

            return itemsStart.OrderBy(prp => prp.Top).ThenBy(prp => prp.Left).ToList();
        }

        private FormDescription GetFormDescription()
        {
            // Each save describes a single start form with these fixed values.
            return new FormDescription() { Uid = "frmMainForm", Title = "Start", Width = 240, Height = 320, Startup = true, Container = "OpenNETCF.IoC.UI.DeckWorkspace" };
        }

        /// <summary>
        /// Takes the "TransactionContainerButton" item, renames it after the button text, and
        /// writes that Uid into the second parameter of its first action. This is how the main-menu
        /// button is tied to the container workflow that SaveContainerWorkflow saves.
        /// </summary>
        private Item GetNewContainerItem(TransactionButtonControl button)
        {
            Item itemItem = WorkflowTemplateManager.Manager.OtherItems.FirstOrDefault(prp => prp.Uid.Equals("TransactionContainerButton"));
            itemItem.Uid = System.Text.RegularExpressions.Regex.Replace(button.GetText(), @"\s+", "") + "-Container";
            itemItem.Specyfic.Title = button.GetText();

            itemItem.Specyfic.Actions[0].Parameters[1].Value = itemItem.Uid;
            return itemItem;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();

            MainContainerWorkflow.Size = new System.Drawing.Size(480, 640);
            MainContainerWorkflow.Location = new System.Drawing.Point(10, 10);
            MainContainerWorkflow.AutoSize = true;
            MainContainerWorkflow.AutoSizeMode = AutoSizeMode.GrowOnly;

            ListButtonControl.Size = new System.Drawing.Size(320, 640);
            ListButtonControl.Location = new System.Drawing.Point(540, 10);

            btnSave.Location = new System.Drawing.Point(880, 10);
            btnSave.Name = "btnSave";
            btnSave.Size = new System.Drawing.Size(300, 75);
            btnSave.TabIndex = 1;
            btnSave.Text = "Save";
            btnSave.UseVisualStyleBackColor = true;
            btnSave.Click += new System.EventHandler(this.btnSave_Click);

            btnSaveAndCancel.Location = new System.Drawing.Point(880, 100);
            btnSaveAndCancel.Name = "btnSaveAndCancel";
            btnSaveAndCancel.Size = new System.Drawing.Size(300, 75);
            btnSave.TabIndex = 1;
            btnSaveAndCancel.Text = "Save and Exit";
            btnSaveAndCancel.UseVisualStyleBackColor = true;
            btnSaveAndCancel.Click += new System.EventHandler(this.btnSaveAndCancel_Click);

            btnCancel.Location = new System.Drawing.Point(880, 575);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(300, 75);
            btnCancel.TabIndex = 1;
            btnCancel.Text = "Cancel";
            btnCancel.UseVisualStyleBackColor = true;
            btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            btnCancel.Margin = new Padding(10);

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Size = new System.Drawing.Size(1200, 680);
            this.MaximizeBox = false;
            this.Controls.Add(this.MainContainerWorkflow);
            this.Controls.Add(this.ListButtonControl);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnSaveAndCancel);
            this.Controls.Add(this.btnCancel);
            this.Name = "WorkflowManager";
            this.Text = "Workflow Designer Manager";
            this.AutoSize = true;
            this.ResumeLayout(false);
        }
    }
}
