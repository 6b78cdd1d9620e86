using System.Drawing;
using System.Windows.Forms;
using CylaLia.Base.CustomConfig;
using CylaLia.Connection;
using CylaLia.Tools.CustomConfig;

namespace CustomCofiguration.Forms
{
    /// <summary>
    /// The stored procedures that generate batch and serial numbers (BatchGeneratorSP and
    /// SerialGeneratorSP; empty means the built-in numbering).
    /// </summary>
    public class GeneratorsSPForm : Form
    {
        private readonly ICustomConfigWriterDB _writer;
        private readonly TextBox _tbxBatch = new TextBox();
        private readonly TextBox _tbxSerial = new TextBox();

        public GeneratorsSPForm(ICustomConfigReaderDB reader, ICustomConfigWriterDB writer, WMSConnection connection)
        {
            _writer = writer;
            Text = "Batch and serial generators";
            Size = new Size(420, 160);
            StartPosition = FormStartPosition.CenterParent;
            var lblBatch = new Label { Text = "Batch generator SP", Location = new Point(8, 12), Width = 130 };
            var lblSerial = new Label { Text = "Serial generator SP", Location = new Point(8, 42), Width = 130 };
            _tbxBatch.Location = new Point(140, 8);
            _tbxBatch.Width = 250;
            // The reader is used only here to fill the boxes and is not kept.
            _tbxBatch.Text = reader.ReadValue("BatchGeneratorSP");
            _tbxSerial.Location = new Point(140, 38);
            _tbxSerial.Width = 250;
            _tbxSerial.Text = reader.ReadValue("SerialGeneratorSP");
            var btnSave = new Button { Text = "Save", Location = new Point(8, 76) };
            btnSave.Click += (s, e) =>
            {
                // Trimmed, so a name typed with stray spaces is stored without them, and input of
                // only spaces is stored as empty.
                _writer.SetValue("BatchGeneratorSP", _tbxBatch.Text.Trim());
                _writer.SetValue("SerialGeneratorSP", _tbxSerial.Text.Trim());
                // Both keys are set before the single Update. DialogResult is assigned only after
                // Update returns, so if Update throws, the dialog stays open.
                _writer.Update();
                DialogResult = DialogResult.OK;
            };
            var btnCancel = new Button { Text = "Cancel", Location = new Point(96, 76), DialogResult = DialogResult.Cancel };
            CancelButton = btnCancel;
            Controls.AddRange(new Control[] { lblBatch, lblSerial, _tbxBatch, _tbxSerial, btnSave, btnCancel });
        }
    }
}
