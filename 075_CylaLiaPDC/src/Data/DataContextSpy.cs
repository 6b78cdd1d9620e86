/*
 * A Freezable that picks up the DataContext of the element it sits under, so resources can bind to
 * it, and that re-sets that DataContext whenever the localization culture changes so bindings
 * through it evaluate again.
 */
using System.Windows;

using System.Windows.Data;

namespace CylaLia.PDC.Data
{
    public class DataContextSpy : Freezable
    {
        public DataContextSpy()
        {
            // A Binding with no path and no source binds to the inherited data context, which
            // keeps DataContext in step with the host element.
            BindingOperations.SetBinding(this, DataContextProperty, new Binding());
            // PropertyChangedEventManager holds the handler weakly, so the long-lived
            // LocalizeDictionary singleton does not keep each spy alive; an empty property name
            // subscribes to every property change.
            System.ComponentModel.PropertyChangedEventManager.AddHandler(
                WPFLocalizeExtension.Engine.LocalizeDictionary.Instance, Instance_PropertyChanged, string.Empty);
        }

        private void Instance_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Culture")
            {
                var tmp = DataContext;
                // Setting null and then the same object again makes DataContext really change
                // twice, so dependent bindings re-run; SetCurrentValue keeps the binding from the
                // constructor in place.
                SetCurrentValue(DataContextProperty, null);
                SetCurrentValue(DataContextProperty, tmp);
            }
        }

        public object DataContext
        {
            get { return GetValue(DataContextProperty); }
            set { SetValue(DataContextProperty, value); }
        }

        public static readonly DependencyProperty DataContextProperty =
            FrameworkElement.DataContextProperty.AddOwner(typeof(DataContextSpy));

        /// <summary>
        /// Freezable requires this override so that clones are DataContextSpy instances.
        /// </summary>
        protected override Freezable CreateInstanceCore()
        {
            return new DataContextSpy();
        }
    }
}
