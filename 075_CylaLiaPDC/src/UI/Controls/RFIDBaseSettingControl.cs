using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace CylaLia.PDC.UI.Controls
{
    /// <summary>
    /// The settings view of an RFID reader whose library brings none (RFIDControler.GetUserControl): each public
    /// read/write property of the settings it shows (its DataContext) as a name and an edit box.
    /// </summary>
    public class RFIDBaseSettingControl : UserControl
    {
        private readonly StackPanel _panel = new StackPanel();

        public RFIDBaseSettingControl()
        {
            Content = new ScrollViewer { Content = _panel };
            DataContextChanged += (s, e) => Build(e.NewValue);
        }

        private void Build(object settings)
        {
            _panel.Children.Clear();
            if (settings == null)
                return;
            foreach (var property in settings.GetType().GetProperties().Where(p => p.CanRead && p.CanWrite && p.GetIndexParameters().Length == 0))
            {
                _panel.Children.Add(new TextBlock { Text = property.Name, Margin = new Thickness(0, 4, 0, 0) });
                var box = new TextBox();
                box.SetBinding(TextBox.TextProperty, new Binding(property.Name) { Mode = BindingMode.TwoWay });
                _panel.Children.Add(box);
            }
        }
    }
}
