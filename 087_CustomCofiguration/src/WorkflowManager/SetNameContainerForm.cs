using System.Drawing;
using System.Windows.Forms;

namespace CustomCofiguration.WorkflowManager
{
    /// <summary>
    /// Asks for a container's name; ContainerName holds it after OK.
    /// </summary>
    public class SetNameContainerForm : Form
    {
        private readonly TextBox _tbxName = new TextBox();
        private readonly Button _btnOk = new Button();
        private readonly Button _btnCancel = new Button();

        /// <summary>
        /// Read live from the box and not trimmed, so it can be empty; callers check for that.
        /// </summary>
        public string ContainerName => _tbxName.Text;

        public SetNameContainerForm(string name, string title)
        {
            Text = title;
            Size = new Size(300, 120);
            StartPosition = FormStartPosition.Manual;
            _tbxName.Text = name;
            _tbxName.Location = new Point(8, 8);
            _tbxName.Width = 270;
            _btnOk.Text = "OK";
            _btnOk.Location = new Point(8, 40);
            _btnOk.DialogResult = DialogResult.OK;
            _btnCancel.Text = "Cancel";
            _btnCancel.Location = new Point(96, 40);
            _btnCancel.DialogResult = DialogResult.Cancel;
            // Enter accepts and Esc cancels.
            AcceptButton = _btnOk;
            CancelButton = _btnCancel;
            Controls.AddRange(new Control[] { _tbxName, _btnOk, _btnCancel });
        }
    }
}
