/*
 * Makes a ComboBox open its drop-down whenever it receives focus, once the Event attached property
 * is given a value.
 */
using System.Windows;
using System.Windows.Controls;


namespace CylaLia.PDC.UI.Controls.Bahaviours
{
    public class SetterAction
    {
        public static string GetEvent(DependencyObject obj)
        {
            return (string)obj.GetValue(EventProperty);
        }
        public static void SetEvent(DependencyObject obj, string value)
        {
            obj.SetValue(EventProperty, value);
        }
        public static readonly DependencyProperty EventProperty =
            DependencyProperty.RegisterAttached("Event", typeof(string), typeof(SetterAction), new PropertyMetadata(mycallback));

        /// <summary>
        /// The string value is not read. Each change adds another GotFocus subscription, so after
        /// repeated changes the handler runs several times per focus.
        /// </summary>
        private static void mycallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var combobox = d as ComboBox;
            combobox.GotFocus += GotFocus_EventHander;
        }

        private static void GotFocus_EventHander(object sender, RoutedEventArgs e)
        {
            ComboBox ComboSender = sender as ComboBox;
            ComboSender.IsDropDownOpen = true;

        }
    }
}
