using System.Windows.Forms;

namespace CylaLia.Controls
{
    /// <summary>
    /// Pop-up menu of a workflow's tooltip: a panel of the tooltip's buttons laid over the step,
    /// kept in RootWorkItem.Items under the tooltip's name while the workflow runs.
    /// </summary>
    public class CTExtendedMenu : FlowLayoutPanel
    {
        public CTExtendedMenu()
        {
            FlowDirection = FlowDirection.TopDown;
            BorderStyle = BorderStyle.FixedSingle;
            Visible = false;
        }
    }
}
