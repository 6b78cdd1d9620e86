/*
 * Declares attached properties that hang a command, a command parameter, a style and a per-element
 * behaviour object on a TextBlock. The get and set accessors only store and read these values, and
 * none of the registrations has a change callback. GetOrCreateColumnCollectionBehaviour lazily
 * builds one CommandWatermarkBehaviour per TextBlock and keeps it in the behaviour slot, so later
 * calls return the same instance.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace CylaLia.PDC.UI.Controls.Bahaviours
{
    public static class CommandWatermark
    {
        public static readonly DependencyProperty CommandWatermarkBehaviourProperty = DependencyProperty.RegisterAttached("CommandWatermarkBehaviour", typeof(CommandWatermarkBehaviour), typeof(CommandWatermark), new UIPropertyMetadata(null));

        public static readonly DependencyProperty CommandProperty = DependencyProperty.RegisterAttached("Command",
    typeof(ICommand), typeof(CommandWatermark), new UIPropertyMetadata(null));

        public static readonly DependencyProperty CommandParameterProperty =
    DependencyProperty.RegisterAttached("CommandParameter", typeof(object),
    typeof(CommandWatermark), new UIPropertyMetadata(null));

        /// <summary>
        /// Registered under the name StyleParameter, while its accessors are named GetStyle and
        /// SetStyle.
        /// </summary>
        public static readonly DependencyProperty StyleProperty = DependencyProperty.RegisterAttached("StyleParameter",
    typeof(Style), typeof(CommandWatermark), new UIPropertyMetadata(null));
        /// <summary>
        /// Marks the getter so designers offer this property on TextBlock only.
        /// </summary>
        [AttachedPropertyBrowsableForType(typeof(TextBlock))]
        public static CommandWatermarkBehaviour GetCommandWatermarkBehaviour(DependencyObject obj)
        {
            return (CommandWatermarkBehaviour)obj.GetValue(CommandWatermarkBehaviourProperty);
        }

        public static void SetCommandWatermarkBehaviour(DependencyObject obj, CommandWatermarkBehaviour value)
        {
            obj.SetValue(CommandWatermarkBehaviourProperty, value);
        }

        /// <summary>
        /// This overload takes a behaviour and writes the behaviour slot, not CommandProperty.
        /// Which SetCommand runs depends on the argument's static type, so a
        /// CommandWatermarkBehaviour argument lands here.
        /// </summary>
        public static void SetCommand(DependencyObject obj, CommandWatermarkBehaviour value)
        {
            obj.SetValue(CommandWatermarkBehaviourProperty, value);
        }
        [AttachedPropertyBrowsableForType(typeof(TextBlock))]
        public static ICommand GetCommand(DependencyObject obj)
        {
            return (ICommand)obj.GetValue(CommandProperty);
        }

        public static void SetCommand(DependencyObject obj, ICommand value)
        {
            obj.SetValue(CommandProperty, value);
        }
        [AttachedPropertyBrowsableForType(typeof(TextBlock))]
        public static object GetCommandParameter(DependencyObject obj)
        {
            return obj.GetValue(CommandParameterProperty);
        }

        /// <summary>
        /// Writes CommandParameterProperty, which GetCommandParameter reads.
        /// </summary>
        public static void SetCommandParameterr(DependencyObject obj, object value)
        {
            obj.SetValue(CommandParameterProperty, value);
        }
        [AttachedPropertyBrowsableForType(typeof(TextBlock))]
        public static Style GetStyle(DependencyObject obj)
        {
            return (Style)obj.GetValue(StyleProperty);
        }

        public static void SetStyle(DependencyObject obj, Style value)
        {
            obj.SetValue(StyleProperty, value);
        }

        /// <summary>
        /// Returns the stored behaviour if there is one. Otherwise it requires a TextBlock and
        /// throws for any other element, then creates the behaviour and stores it so the next call
        /// returns the same instance.
        /// </summary>
        private static CommandWatermarkBehaviour GetOrCreateColumnCollectionBehaviour(DependencyObject source)
        {
            var Behaviour = GetCommandWatermarkBehaviour(source);
            if (Behaviour == null)
            {
                var typedSource = source as TextBlock;
                if (!(source is TextBlock)) throw new Exception("This property can only be set on controls deriving DataGrid");

                Behaviour = new CommandWatermarkBehaviour(typedSource);
                SetCommandWatermarkBehaviour(typedSource, Behaviour);

            }
            return Behaviour;
        }
    }
}
