using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CylaLia.Connection;
using WorkflowTemplateManager = CylaLia.Base.Managers.WorkflowTemplateManager;

namespace CustomCofiguration.WorkflowManager
{
    /// <summary>
    /// Picks the template to design: an existing one from @CT_WMS_OWTT, or a new name typed in
    /// (added as a template before the designer opens). Copy and Remove act on the selection.
    /// </summary>
    public class SelectTemplateForm : Form
    {
        private readonly WMSConnection _conn;
        /// <summary>
        /// Protected so a derived form can reuse the combo and OK button and override Accept.
        /// </summary>
        protected readonly ComboBox cmbTemplate = new ComboBox();
        protected readonly Button btnOk = new Button();
        private readonly Button _btnCopy = new Button();
        private readonly Button _btnRemove = new Button();
        private readonly Button _btnCancel = new Button();

        public string TemplateName { get; private set; }

        public SelectTemplateForm(WMSConnection conn)
        {
            _conn = conn;
            Text = "Select template";
            Size = new Size(400, 130);
            StartPosition = FormStartPosition.CenterParent;
            cmbTemplate.Location = new Point(8, 8);
            cmbTemplate.Width = 370;
            btnOk.Text = "OK";
            btnOk.Location = new Point(8, 44);
            btnOk.Click += (s, e) => Accept();
            _btnCopy.Text = "Copy";
            _btnCopy.Location = new Point(96, 44);
            _btnCopy.Click += (s, e) => Copy();
            _btnRemove.Text = "Remove";
            _btnRemove.Location = new Point(184, 44);
            _btnRemove.Click += (s, e) => Remove();
            _btnCancel.Text = "Cancel";
            _btnCancel.Location = new Point(272, 44);
            _btnCancel.DialogResult = DialogResult.Cancel;
            CancelButton = _btnCancel;
            Controls.AddRange(new Control[] { cmbTemplate, btnOk, _btnCopy, _btnRemove, _btnCancel });
            LoadTemplates();
        }

        protected void LoadTemplates()
        {
            cmbTemplate.Items.Clear();
            // Empty template names are not listed.
            cmbTemplate.Items.AddRange(WorkflowTemplateManager.Manager.GetAllAvailableTemplates(_conn).Where(t => !string.IsNullOrEmpty(t)).Cast<object>().ToArray());
        }

        protected virtual void Accept()
        {
            // Text is read, not SelectedItem, so a newly typed name is accepted. It is trimmed
            // first.
            string name = cmbTemplate.Text.Trim();
            if (string.IsNullOrEmpty(name))
            {
                MessageBox.Show("Template name cannot be empty");
                return;
            }
            // An unknown name is added as a template first, so the caller always receives one that
            // exists.
            if (!WorkflowTemplateManager.Manager.GetAllAvailableTemplates(_conn).Contains(name))
                WorkflowTemplateManager.Manager.AddTemplate(_conn, name);
            TemplateName = name;
            DialogResult = DialogResult.OK;
        }

        private void Copy()
        {
            string name = cmbTemplate.Text.Trim();
            // Copy needs an existing source template; otherwise it does nothing.
            if (!WorkflowTemplateManager.Manager.TemplateExist(_conn, name)) return;
            var nameForm = new SetNameContainerForm(name + " copy", "Name Template");
            // Cancelling, or leaving the name empty, copies nothing.
            if (nameForm.ShowDialog() != DialogResult.OK || string.IsNullOrEmpty(nameForm.ContainerName)) return;
            WorkflowTemplateManager.Manager.CopyTemplate(_conn, name, nameForm.ContainerName);
            LoadTemplates();
            // After the reload, the new copy is shown in the box.
            cmbTemplate.Text = nameForm.ContainerName;
        }

        private void Remove()
        {
            string name = cmbTemplate.Text.Trim();
            // Only an empty name is ignored; any other typed name is passed to RemoveTeplate.
            if (string.IsNullOrEmpty(name)) return;
            WorkflowTemplateManager.Manager.RemoveTeplate(_conn, name);
            LoadTemplates();
            cmbTemplate.Text = "";
        }
    }

    /// <summary>
    /// Picks one of the saved templates for a user; the current one is preselected.
    /// </summary>
    public class SelectTemplateForUserForm : Form
    {
        private readonly ComboBox _cmbTemplate = new ComboBox();
        private readonly Button _btnOk = new Button();
        private readonly Button _btnCancel = new Button();

        public SelectTemplateForUserForm(WMSConnection conn, string templateName)
        {
            Text = "Template for user";
            Size = new Size(400, 130);
            StartPosition = FormStartPosition.CenterParent;
            _cmbTemplate.DropDownStyle = ComboBoxStyle.DropDownList;
            _cmbTemplate.Location = new Point(8, 8);
            _cmbTemplate.Width = 370;
            _cmbTemplate.Items.AddRange(WorkflowTemplateManager.Manager.GetAllAvailableTemplates(conn).Where(t => !string.IsNullOrEmpty(t)).Cast<object>().ToArray());
            // If templateName is not in the list, nothing is preselected.
            _cmbTemplate.SelectedItem = templateName;
            _btnOk.Text = "OK";
            _btnOk.Location = new Point(8, 44);
            // OK does nothing until a template is selected.
            _btnOk.Click += (s, e) => { if (_cmbTemplate.SelectedItem != null) DialogResult = DialogResult.OK; };
            _btnCancel.Text = "Cancel";
            _btnCancel.Location = new Point(96, 44);
            _btnCancel.DialogResult = DialogResult.Cancel;
            CancelButton = _btnCancel;
            Controls.AddRange(new Control[] { _cmbTemplate, _btnOk, _btnCancel });
        }

        public string GetTemplateName()
        {
            // Null when nothing is selected.
            return (string)_cmbTemplate.SelectedItem;
        }
    }
}
