/*
 * Keeps three values of an ingredient category, LogInst, UserSign and Transfered, and reports
 * changes to them through events. Each setter stores a new value only when it differs from the
 * current one. It then notifies the event's subscribers, but only when there are any and
 * RaiseEvents is true.
 */
using PostSharp.Patterns.Diagnostics;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Documents.Ingredients
{
    internal partial class IngredientCategory : CylaLia.ProcessForce.API.Core.UDOBean, IIngredientCategory
    {
        /// <summary>
        /// Each field holds the combined subscribers for one event: the add and remove accessors
        /// update it, and the matching setter invokes it.
        /// </summary>
        private System.EventHandler logInstChangedHandler;
        private System.EventHandler transferedChangedHandler;
        private System.EventHandler userSignChangedHandler;
        /// <summary>
        /// AttributeExclude keeps PostSharp's Log aspect off this property, as it does for the
        /// other two.
        /// </summary>
        [Log(AttributeExclude = true)]
        public int LogInst
        {
            get { return _logInst; }
            set
            {
                // An assignment equal to the current value returns without firing, so setting 5
                // over 5 notifies nobody.
                if (_logInst != value)
                {
                    _logInst = value;
                    // The null check skips invoking when nothing is subscribed; with RaiseEvents
                    // false, the value still changes but no notification is sent.
                    if (logInstChangedHandler != null && RaiseEvents)
                        logInstChangedHandler(this, System.EventArgs.Empty);
                }
            }
        }
        public event System.EventHandler LogInstChanged
        {
            add { logInstChangedHandler += value; }
            remove { logInstChangedHandler -= value; }
        }
        [Log(AttributeExclude = true)]
        public int UserSign
        {
            get { return _userSign; }
            set
            {
                if (_userSign != value)
                {
                    _userSign = value;
                    if (userSignChangedHandler != null && RaiseEvents)
                        userSignChangedHandler(this, System.EventArgs.Empty);
                }
            }
        }
        public event System.EventHandler UserSignChanged
        {
            add { userSignChangedHandler += value; }
            remove { userSignChangedHandler -= value; }
        }
        [Log(AttributeExclude = true)]
        public string Transfered
        {
            get { return _transfered; }
            set
            {
                // Strings compare by content here, so assigning an equal string fires nothing,
                // while going from null to "N" does fire.
                if (_transfered != value)
                {
                    _transfered = value;
                    if (transferedChangedHandler != null && RaiseEvents)
                        transferedChangedHandler(this, System.EventArgs.Empty);
                }
            }
        }
        public event System.EventHandler TransferedChanged
        {
            add { transferedChangedHandler += value; }
            remove { transferedChangedHandler -= value; }
        }
    }
}
