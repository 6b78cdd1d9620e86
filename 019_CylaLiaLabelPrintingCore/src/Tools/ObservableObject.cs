using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Reflection;
using System.Linq.Expressions;

namespace CylaLia.LabelPrinting.Core.Tools
{
    /// <summary>
    /// The event field is marked NonSerialized, so subscribed handlers are not carried through
    /// serialization.
    /// </summary>
    [Serializable()]
    public abstract class ObservableObject :
        INotifyPropertyChanged
    {
        #region INotifyPropertyChanged Members

        /// <summary>
        /// Raised when a property on this object has a new value.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises this object's PropertyChanged event.
        /// </summary>
        /// <param name="e">The PropertyChangedEventArgs to pass to any
        /// registered handlers of the PropertyChanged event.</param>
        protected virtual void OnPropertyChanged(
            PropertyChangedEventArgs e)
        {
            // Copying to a local stops a handler removed on another thread between the check and
            // the call from causing a null call.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        protected void RaisePropertyChanged<T>(
            Expression<Func<T>> propertyExpression)
        {
            // Taking the name from an expression such as () => Name keeps it in step when the
            // property is renamed.
            string propertyName = PropertySupport.ExtractPropertyName(
                propertyExpression);
            this.RaisePropertyChanged(propertyName);
        }

        protected void RaisePropertyChanged(string propertyName)
        {
            this.OnPropertyChanged(
                new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Looks up a property with the specified name on this object.
        /// This method does not exist in a Release build.
        /// </summary>
        [Conditional("DEBUG")]
        [DebuggerStepThrough]
        public void VerifyPropertyName(string propertyName)
        {
            // Verify that the property name matches a real,  
            // public, instance property on this object.
            if (TypeDescriptor.GetProperties(this)[propertyName] == null)
            {
            }
        }

        #endregion // INotifyPropertyChanged Members
    }
}
