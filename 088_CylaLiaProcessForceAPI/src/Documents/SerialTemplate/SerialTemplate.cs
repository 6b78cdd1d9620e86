/*
 * Holds a serial template's editable state: a code and a name whose setters store the new value
 * and, when it differs, notify subscribers through the matching change event. Percent-delimited
 * marker strings, a Generate flag and nullable serial-number settings are exposed alongside them.
 */
using System;
using SAPbobsCOM;
using CylaLia.Core.DI.Attributes;
using CylaLia.Core.DI.Tools;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Documents.SerialTemplate
{
    [RequireLicence(RequiredLicenceType.API)]
    partial class SerialTemplate : UDOBean, ISerialTemplate
    {
        private int _docEntry;
        private int _logInst;
        private int _userSign;

        public event EventHandler CodeChanged;

        public string Code
        {
            get
            {
                return _code;
            }
            set
            {
                // String inequality compares contents, so assigning an equal value, or null over
                // null, neither stores anything nor raises the event.
                if (_code != value)
                {
                    _code = value;
                    // The new value is kept even when nothing is subscribed or RaiseEvents is
                    // false; only the notification is skipped.
                    if (CodeChanged != null && RaiseEvents == true)
                        CodeChanged(this, EventArgs.Empty);
                }
            }
        }

        public event EventHandler NameChanged;

        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                if (_name != value)
                {
                    _name = value;
                    if (NameChanged != null && RaiseEvents == true)
                        NameChanged(this, EventArgs.Empty);
                }
            }
        }

        public bool Generate;
        public const string ClassificationSign = "%Classification%";
        public const string CounterSign = "%Counter%";
        public const string DateSign = "%Date%";
        public const string ItemCodeSign = "%ItemCode%";
        public const string MORDNumSign = "%MORDN%";
        public const string PORDNumSign = "%PORDN%";
        /// <summary>
        /// Both settings are nullable, so either one can be left without any value.
        /// </summary>
        protected BoUniqueSerialNumber? _SnManType;
        protected SerialUniqueBy? _SerialUniqueBy;
    }
}
