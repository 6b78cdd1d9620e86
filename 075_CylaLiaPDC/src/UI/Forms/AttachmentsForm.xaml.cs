using MahApps.Metro.Controls;

namespace CylaLia.PDC.UI.Forms
{
    /// <summary>
    /// The attachments of a time entry: its DataContext is the AttachmentsModel (Lines, Cancel).
    /// </summary>
    public partial class AttachmentsForm : MetroWindow
    {
        public AttachmentsForm()
        {
            InitializeComponent();
        }
    }
}
