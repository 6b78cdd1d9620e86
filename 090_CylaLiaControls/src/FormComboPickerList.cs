/*
 * Borderless, full-size picker form that stays on top of other windows, including through the
 * platform's top-most call on its window handle; it has no icon and no taskbar entry.
 */
using System.Windows.Forms;
using CylaLia.Tools.Desktop;

namespace CylaLia.Controls
{
    public partial class FormComboPickerList : Form
    {
        public FormComboPickerList()
        {
            InitializeComponent();
            this.TopMost = true;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            CylaLia.Tools.Desktop.Platform.SetTopMost(this.Handle, true);
        }
    }
}
