using System;
using System.Drawing;
using System.Windows.Forms;

namespace CylaLia.Controls
{
    /// <summary>
    /// A drop-down list whose entries are narrowed to those starting with the typed text
    /// (printer and weight-scale choice of the settings form). Binding members are those of
    /// the inner ComboBox.
    /// </summary>
    public class ComboBoxWithFilter : UserControl
    {
        public ComboBoxWithFilter()
        {
            ComboBox = new ComboBox
            {
                Dock = DockStyle.Fill,
                AutoCompleteMode = AutoCompleteMode.SuggestAppend,
                AutoCompleteSource = AutoCompleteSource.ListItems
            };
            Controls.Add(ComboBox);
        }

        public ComboBox ComboBox { get; private set; }

        public Size SizeControl
        {
            get { return ComboBox.Size; }
            set { Size = value; ComboBox.Size = value; }
        }

        public object DataSource
        {
            get { return ComboBox.DataSource; }
            set { ComboBox.DataSource = value; }
        }

        public string DisplayMember
        {
            get { return ComboBox.DisplayMember; }
            set { ComboBox.DisplayMember = value; }
        }

        public string ValueMember
        {
            get { return ComboBox.ValueMember; }
            set { ComboBox.ValueMember = value; }
        }

        public object SelectedValue
        {
            get { return ComboBox.SelectedValue; }
            set { ComboBox.SelectedValue = value; }
        }

        public override string Text
        {
            get { return ComboBox.Text; }
            set { ComboBox.Text = value; }
        }
    }
}
