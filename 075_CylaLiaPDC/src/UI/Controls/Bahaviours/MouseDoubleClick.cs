/*
 * Runs a BaseCommand, with an optional parameter, when a Control is double-clicked. Setting the
 * Command attached property subscribes a MouseDoubleClick handler and clearing it unsubscribes.
 * The handler reads both attached values from the clicked control at click time.
 */
using CylaLia.PDC.Data.Base;
using System.Windows;
using System.Windows.Controls;

namespace CylaLia.PDC.UI.Controls.Bahaviours
{
    public class MouseDoubleClick
    {
        public static DependencyProperty CommandProperty = DependencyProperty.RegisterAttached("Command",
                    typeof(BaseCommand), typeof(MouseDoubleClick), new UIPropertyMetadata(CommandChanged));
        public static DependencyProperty CommandParameterProperty = DependencyProperty.RegisterAttached("CommandParameter",
                  typeof(object), typeof(MouseDoubleClick), new UIPropertyMetadata(null));

        public static void SetCommand(DependencyObject target, BaseCommand value)
        {
            target.SetValue(CommandProperty, value);
        }
        public static void SetCommandParameter(DependencyObject target, object value)
        {
            target.SetValue(CommandParameterProperty, value);
        }
        public static object GetCommandParameter(DependencyObject target)
        {
            return target.GetValue(CommandParameterProperty);
        }
        private static void CommandChanged(DependencyObject target,
    DependencyPropertyChangedEventArgs e)
        {
            Control control = target as Control;
            // Targets that are not a Control are ignored.
            if (control != null)
            {
                // Only null-to-value and value-to-null transitions touch the subscription. Setting
                // command A then B subscribes once and the second change does nothing; a double
                // click then runs B because the handler reads the current value.
                if ((e.NewValue != null) && (e.OldValue == null))
                {
                    control.MouseDoubleClick += OnMouseDoubleClick;
                }
                else if ((e.NewValue == null) && (e.OldValue != null))
                {
                    control.MouseDoubleClick -= OnMouseDoubleClick;
                }
            }
        }
        private static void OnMouseDoubleClick(object sender, RoutedEventArgs e)
        {
            Control control = sender as Control;
            BaseCommand command = (BaseCommand)control.GetValue(CommandProperty);
            object commandParameter = control.GetValue(CommandParameterProperty);
            // Execute is called without consulting CanExecute.
            command.Execute(commandParameter);
        }
    }
}
