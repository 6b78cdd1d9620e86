using MahApps.Metro.Controls;

namespace CylaLia.PDC.UI.Forms
{
    /// <summary>
    /// The operation's bound inputs and outputs: its DataContext is the OperationBindModel (In, Out).
    /// </summary>
    public partial class OperationBind : MetroWindow
    {
        public OperationBind()
        {
            InitializeComponent();
        }
    }
}
