/*
 * Stores an ingredient record's log-instance number, user signature and Transfered text, each
 * through a setter that saves a changed value and notifies subscribers. Each event's add and
 * remove accessors forward to the delegate field that the matching setter invokes, so a
 * LogInstChanged subscriber receives the LogInst setter's call.
 */
using CylaLia.ProcessForce.API.Core;
using System;
using System.Xml.Serialization;

namespace CylaLia.ProcessForce.API.Documents.Ingredients
{
    partial class ItemIngredientData : UDOBean, IItemIngredientData
    {
        public event EventHandler LogInstChanged
        {
            add { DocEntryCreatedHandler += value; }
            remove { DocEntryCreatedHandler -= value; }
        }
        public int LogInst
        {
            get
            {
                return _logInst;
            }
            set
            {
                // Equal values return with no change and no event, so setting 5 over 5 does
                // nothing.
                if (_logInst != value)
                {
                    _logInst = value;
                    // Notification also needs the base RaiseEvents switch on and at least one
                    // subscriber; the null check avoids invoking an empty delegate.
                    if (DocEntryCreatedHandler != null && base.RaiseEvents)
                        DocEntryCreatedHandler(this, new EventArgs());
                }

            }
        }
        public event EventHandler UserSignChanged
        {
            add { LogInstCreatedHandler += value; }
            remove { LogInstCreatedHandler -= value; }
        }
        public int UserSign
        {
            get
            {
                return _userSign;
            }
            set
            {
                if (_userSign != value)
                {
                    _userSign = value;
                    if (LogInstCreatedHandler != null && base.RaiseEvents)
                        LogInstCreatedHandler(this, new EventArgs());
                }

            }
        }
        public event EventHandler TransferedChanged
        {
            add { UserSignCreatedHandler += value; }
            remove { UserSignCreatedHandler -= value; }
        }
        public string Transfered
        {
            get
            {
                return _transfered;
            }
            set
            {
                // Strings compare by content here, so equal text raises nothing, while null to
                // empty counts as a change.
                if (_transfered != value)
                {
                    _transfered = value;
                    if (UserSignCreatedHandler != null && base.RaiseEvents)
                        UserSignCreatedHandler(this, new EventArgs());
                }

            }
        }
    }
}
