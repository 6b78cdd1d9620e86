using System.Drawing;
using System.Windows.Forms;
using CylaLia.WebAPI.Model.UI.AppDescription;

namespace CustomCofiguration.WorkflowManager.Controls
{
    /// <summary>
    /// One transaction (or the Container item) as a button that is dragged from the list of
    /// available buttons onto the start-menu grid or a container's grid.
    /// </summary>
    public class TransactionButtonControl : Button
    {
        /// <summary>True for the Container item, which opens a sub-menu instead of a transaction.</summary>
        public bool IsContainer { get; }
        /// <summary>The row of the available-buttons list this button returns to.</summary>
        public int SourceRow { get; set; }
        /// <summary>The workflow item of the transaction, saved into the template.</summary>
        public Item ItemToWorkflow { get; set; }

        public TransactionButtonControl(bool isContainer)
        {
            IsContainer = isContainer;
            Dock = DockStyle.Fill;
            Margin = new Padding(2);
            Font = new Font("Arial", 10F);
            BackColor = isContainer ? Color.LightSteelBlue : Color.WhiteSmoke;
        }

        public void SetName(string name)
        {
            Name = name;
        }

        public void SetText(string text)
        {
            Text = text;
        }

        public string GetText()
        {
            return Text;
        }
    }

    /// <summary>
    /// A grid of transaction buttons: the start menu or the inside of a container.
    /// </summary>
    public class ContainerWorkflowControl : UserControl
    {
        public TableLayoutPanel ContainerWorkflowTableLayoutPanel = new TableLayoutPanel();

        public ContainerWorkflowControl(bool ifContainer)
        {
            ContainerWorkflowTableLayoutPanel.Dock = DockStyle.Fill;
            ContainerWorkflowTableLayoutPanel.CellBorderStyle = TableLayoutPanelCellBorderStyle.Single;
            ContainerWorkflowTableLayoutPanel.RowCount = 1;
            ContainerWorkflowTableLayoutPanel.ColumnCount = 1;
            ContainerWorkflowTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
            ContainerWorkflowTableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
            Size = ifContainer ? new Size(480, 440) : new Size(480, 640);
            Controls.Add(ContainerWorkflowTableLayoutPanel);
        }
    }

    /// <summary>
    /// The start menu being designed: its button grid.
    /// </summary>
    public class MainWorkflowControl : UserControl
    {
        public ContainerWorkflowControl ContainerWorkflow = new ContainerWorkflowControl(false);

        public MainWorkflowControl()
        {
            ContainerWorkflow.Dock = DockStyle.Fill;
            Size = new Size(480, 640);
            BorderStyle = BorderStyle.FixedSingle;
            Controls.Add(ContainerWorkflow);
        }
    }

    /// <summary>
    /// The list of transaction buttons not yet placed, one per row.
    /// </summary>
    public class ListButtonControl : UserControl
    {
        public TableLayoutPanel tableLayoutPanelButtonList = new TableLayoutPanel();

        public ListButtonControl()
        {
            tableLayoutPanelButtonList.Dock = DockStyle.Fill;
            tableLayoutPanelButtonList.AutoScroll = true;
            tableLayoutPanelButtonList.ColumnCount = 1;
            tableLayoutPanelButtonList.RowCount = 0;
            tableLayoutPanelButtonList.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
            Size = new Size(320, 640);
            BorderStyle = BorderStyle.FixedSingle;
            Controls.Add(tableLayoutPanelButtonList);
        }
    }
}
