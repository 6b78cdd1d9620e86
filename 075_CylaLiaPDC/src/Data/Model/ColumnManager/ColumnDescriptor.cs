using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Data;
using System.Xml.Serialization;
using CylaLia.AppEngine.Plugins.PDCPlugin.Models.Custom;
using CylaLia.PDC.UI.Controls;

namespace CylaLia.PDC.Data.Model.ColumnManager
{
    /// <summary>
    /// A column of one of the terminal's grids (ICustomColumnDeclaration): its field, header, type, position and
    /// visibility, the valid values of a choice column, and whether it is one of the grid's own columns
    /// (hardCoded) or a user field's. The column manager keeps them per grid and saves them with XmlSerializer
    /// (the public read/write properties), so the employee's layout comes back.
    /// </summary>
    public class ColumnDescriptor : ICustomColumnDeclaration
    {
        private int _Position;
        private bool _Visibility;
        private string _HeaderText;

        /// <summary>For XmlSerializer.</summary>
        public ColumnDescriptor()
        {
        }

        /// <summary>A column of the grid's own field <paramref name="name"/>, shown.</summary>
        public ColumnDescriptor(string name, Type type, string headerText, int position, List<Tuple<object, string>> validValues = null)
        {
            Name = name;
            DbKey = name;
            Binding = name;
            Type = type;
            _HeaderText = headerText;
            _Position = position;
            _Visibility = true;
            ValidValues = validValues;
        }

        /// <summary>
        /// A column of the user field <paramref name="item"/> of <paramref name="items"/>: bound to the field's value
        /// in the row's UDFItems list, headed by the field's description, hidden until the user shows it.
        /// </summary>
        public ColumnDescriptor(UDFITems items, UDFItem item, int position)
        {
            Name = item.Db_Name;
            DbKey = item.Db_Name;
            Binding = $"UDFItems.Items[{items.Items.IndexOf(item)}].Value";
            Type = item.TypeOfData;
            _HeaderText = item.Description;
            _Position = position;
            if (item.ValidValues != null && item.ValidValues.Count > 0)
            {
                ValidValues = new List<Tuple<object, string>>();
                foreach (var value in item.ValidValues)
                    ValidValues.Add(new Tuple<object, string>(value, Convert.ToString(value)));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public string Name { get; set; }

        /// <summary>The field's key in the database (a user field's name), by which saved settings are matched.</summary>
        public string DbKey { get; set; }

        public string Binding { get; set; }

        [XmlIgnore]
        public Type Type { get; set; }

        /// <summary>The type's name, as XmlSerializer stores it.</summary>
        public string TypeName
        {
            get { return Type?.FullName; }
            set { Type = value == null ? null : Type.GetType(value); }
        }

        public string HeaderText
        {
            get { return _HeaderText; }
            set { _HeaderText = value; OnPropertyChanged("HeaderText"); }
        }

        public int Position
        {
            get { return _Position; }
            set { _Position = value; }
        }

        public bool Visibility
        {
            get { return _Visibility; }
            set { _Visibility = value; OnPropertyChanged("Visibility"); }
        }

        public bool hardCoded { get; set; }

        [XmlIgnore]
        public List<Tuple<object, string>> ValidValues { get; set; }

        /// <summary>The binding the grid generated for a user field's column.</summary>
        [XmlIgnore]
        public BindingBase OriginalBinding { get; set; }

        /// <summary>Has the grid sort its columns again by Position (after the user moved one).</summary>
        public void ResortColumns()
        {
            OnPropertyChanged("Position");
        }

        private void OnPropertyChanged(string name)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }
    }
}
