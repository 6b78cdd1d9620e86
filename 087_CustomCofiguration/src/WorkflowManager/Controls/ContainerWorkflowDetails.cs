/*
 * Holds the editor for one container's button grid. It shows a title label, a thin grey separator,
 * a ContainerWorkflowControl grid and a Go back button, and gives the grid and the source panel to
 * its own ContainerCustomizator. The title text is the container's name, set with SetName and read
 * back with GetName. Go back reloads the parent form's customizator, hides this panel and brings
 * the main grid to the front.
 */
using System.Windows.Forms;
using CylaLia.Connection;

namespace CustomCofiguration.WorkflowManager.Controls
{
    public class ContainerWorkflowDetails : UserControl
    {
        public ContainerCustomizator ContainerCustomizator;

        private MainWorkflowControl mainWorkflowControl;

        private System.ComponentModel.IContainer components;

        public Label titleLabelContainer = new Label();
        public TableLayoutPanel TitleLabelContainer = new TableLayoutPanel();
        private Label iconLabel = new Label();
        private Button btnBack = new Button();

        public ContainerWorkflowControl ContainerWorkflow = new ContainerWorkflowControl(true);

        public TableLayoutPanel GoBackContainer = new TableLayoutPanel();

        public ContainerWorkflowDetails(WMSConnection conn, MainWorkflowControl mainWorkflowControl, TableLayoutPanel source)
        {
            InitializeComponent();
            // This customizator works on this panel's grid rather than the main one, and it gets
            // an empty template name.
            this.ContainerCustomizator = new ContainerCustomizator(conn, mainWorkflowControl, ContainerWorkflow.ContainerWorkflowTableLayoutPanel, source, true, false, "");
            this.mainWorkflowControl = mainWorkflowControl;
        }

        public void SetName(string name)
        {
            // The label text is the container's stored name, and the save path reads it back
            // through GetName to build the container workflow's Uid.
            titleLabelContainer.Text = name;
        }

        public string GetName()
        {
            return titleLabelContainer.Text;
        }

        private void GoBack(object sender, System.EventArgs e)
        {
            (mainWorkflowControl.Parent as WorkflowManagerForm).ContainerCustomizator.Reload(false);
            this.Hide();
            mainWorkflowControl.ContainerWorkflow.BringToFront();
        }

        /// <summary>
        /// mainWorkflowControl must sit directly in a WorkflowManagerForm. The main customizator is
        /// reloaded first, then this panel hides and the main grid comes to the front.
        /// </summary>
        private void btnBack_Click(object sender, System.EventArgs e)
        {
            (mainWorkflowControl.Parent as WorkflowManagerForm).ContainerCustomizator.Reload(false);
            this.Hide();
            mainWorkflowControl.ContainerWorkflow.BringToFront();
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
            this.components = new System.ComponentModel.Container();

            titleLabelContainer.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            titleLabelContainer.Font = new System.Drawing.Font("Arial", 25F, System.Drawing.FontStyle.Bold);
            titleLabelContainer.Location = new System.Drawing.Point(0, 0);
            titleLabelContainer.Name = "titleLabelContainer";
            titleLabelContainer.Size = new System.Drawing.Size(480, 96);
            titleLabelContainer.TabIndex = 0;
            titleLabelContainer.Text = "Container";
            titleLabelContainer.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            titleLabelContainer.AutoSize = true;

            TitleLabelContainer.RowCount = 1;
            TitleLabelContainer.ColumnCount = 1;
            TitleLabelContainer.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
            TitleLabelContainer.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
            TitleLabelContainer.Size = new System.Drawing.Size(470, 86);
            TitleLabelContainer.Location = new System.Drawing.Point(10, 10);
            TitleLabelContainer.AutoSize = true;
            TitleLabelContainer.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            TitleLabelContainer.Controls.Add(titleLabelContainer, 0, 0);

            //
            // iconLabel
            //
            iconLabel.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            iconLabel.Location = new System.Drawing.Point(0, 96);
            iconLabel.Name = "iconLabel";
            iconLabel.BackColor = System.Drawing.Color.LightGray;
            iconLabel.Size = new System.Drawing.Size(480, 2);
            iconLabel.TabIndex = 0;
            iconLabel.Text = "";
            iconLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            iconLabel.AutoSize = true;

            btnBack.BackColor = System.Drawing.Color.LightGray;
            btnBack.Font = new System.Drawing.Font("Arial", 20F);
            btnBack.Name = "labelExit";
            btnBack.Text = "Go back";
            btnBack.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            btnBack.Size = new System.Drawing.Size(150, 60);
            btnBack.Location = new System.Drawing.Point(10, 570);
            btnBack.Click += new System.EventHandler(this.btnBack_Click);
            btnBack.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            btnBack.AutoSize = true;

            ContainerWorkflow.Size = new System.Drawing.Size(480, 440);
            ContainerWorkflow.Location = new System.Drawing.Point(10, 110);
            ContainerWorkflow.AutoSize = true;

            GoBackContainer.RowCount = 1;
            GoBackContainer.ColumnCount = 2;
            GoBackContainer.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
            GoBackContainer.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50f));
            GoBackContainer.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50f));
            GoBackContainer.Size = new System.Drawing.Size(460, 75);
            GoBackContainer.Location = new System.Drawing.Point(10, 555);
            GoBackContainer.AutoSize = true;
            GoBackContainer.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            GoBackContainer.Controls.Add(btnBack, 0, 0);

            this.components = new System.ComponentModel.Container();
            this.Size = new System.Drawing.Size(480, 640);
            this.Location = new System.Drawing.Point(10, 10);
            this.AutoSize = true;
            this.AutoSizeMode = AutoSizeMode.GrowOnly;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.TitleLabelContainer);
            this.Controls.Add(this.ContainerWorkflow);
            this.Controls.Add(this.GoBackContainer);
            this.Controls.Add(this.iconLabel);
            this.BorderStyle = BorderStyle.FixedSingle;

        }
    }
}
