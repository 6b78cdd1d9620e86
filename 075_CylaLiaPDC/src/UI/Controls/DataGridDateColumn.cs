using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace CylaLia.PDC.UI.Controls
{
    /// <summary>
    /// The date column of the terminal's grids (BPDataGrid's date fields): the date as text, in the terminal's date
    /// format (DateConverter), and a date picker while the cell is edited.
    /// </summary>
    public class DataGridDateColumn : DataGridBoundColumn
    {
        protected override FrameworkElement GenerateElement(DataGridCell cell, object dataItem)
        {
            var text = new TextBlock { VerticalAlignment = VerticalAlignment.Center };
            if (Binding is Binding binding)
            {
                text.SetBinding(TextBlock.TextProperty, new Binding
                {
                    Path = binding.Path,
                    Mode = BindingMode.OneWay,
                    Converter = new Converters.DateConverter()
                });
            }
            return text;
        }

        protected override FrameworkElement GenerateEditingElement(DataGridCell cell, object dataItem)
        {
            var picker = new DatePicker();
            if (Binding != null)
                picker.SetBinding(DatePicker.SelectedDateProperty, Binding);
            return picker;
        }
    }
}
