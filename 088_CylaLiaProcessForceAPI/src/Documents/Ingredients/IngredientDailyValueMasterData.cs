/*
 * Stores the Code and Name of an ingredient daily value master data record and notifies
 * subscribers when either one changes. Each setter stores a value only when it differs from the
 * current one, then invokes the matching handler if one is subscribed and RaiseEvents is true.
 */
using System;
using CylaLia.Core.DI.Attributes;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Documents.Ingredients
{
    [RequireLicence(RequiredLicenceType.ProcessForce)]
    internal partial class IngredientDailyValueMasterData : UDOBean, IIngredientDailyValueMasterData
    {
        #region UDF/UDT Fields :

        /// <summary>
        /// This delegate is null until the first subscriber is added, which is why the setter
        /// checks it before invoking.
        /// </summary>
        private EventHandler codeChangedHandler;
        private EventHandler nameChangedHandler;
        private int _docEntry;
        private EventHandler docEntryChangedHandler;
        private EventHandler canceledChangedHandler;
        private EventHandler extraEventHandler3;
        private int _logInst;
        private EventHandler extraEventHandler4;
        private int _userSign;
        private EventHandler extraEventHandler5;
        private EventHandler extraEventHandler6;
        private EventHandler createDateChangedHandler;
        private EventHandler createTimeChangedHandler;
        private EventHandler extraEventHandler9;
        private EventHandler extraEventHandler10;
        private EventHandler dataSourceChangedHandler;
        private EventHandler extraEventHandler12;
        private EventHandler extraEventHandler13;
        private EventHandler codeChanged;
        private EventHandler extraEventHandler15;
        private EventHandler extraEventHandler16;

        #endregion

        #region UDF/UDT Properties :

        /// <summary>
        /// The add and remove accessors combine delegates on the private field, so several
        /// subscribers can share one event.
        /// </summary>
        public event EventHandler CodeChanged
        {
            add { codeChangedHandler += value; }
            remove { codeChangedHandler -= value; }
        }

        public string Code
        {
            get { return _code; }
            set
            {
                // String inequality compares by value, so assigning "A" over "A", or null over
                // null, neither stores anything nor raises the event.
                if (_code != value)
                {
                    _code = value;
                    // When RaiseEvents is false the new value is still kept, but no notification
                    // is sent.
                    if (codeChangedHandler != null && RaiseEvents)
                        codeChangedHandler(this, EventArgs.Empty);
                }
            }
        }

        public event EventHandler NameChanged
        {
            add { nameChangedHandler += value; }
            remove { nameChangedHandler -= value; }
        }

        public string Name
        {
            get { return _name; }
            set
            {
                // Name follows the same compare, store, then notify order as Code.
                if (_name != value)
                {
                    _name = value;
                    if (nameChangedHandler != null && RaiseEvents)
                        nameChangedHandler(this, EventArgs.Empty);
                }
            }
        }
        #endregion
    }
}
