/*
 * Exposes the object's two version strings, error text, user field items and field dictionary.
 * Each version property reads and writes either an entry in the field dictionary or a private
 * backing field, depending on NewMechanism. The field dictionary setter keeps this object
 * subscribed to the dictionary's value-changing and value-changed events, so replacing the
 * dictionary moves those handlers along.
 */
using System;
using CylaLia.Core.DI;
using CylaLia.ProcessForce.API.Exceptions;
using CylaLia.ProcessForce.API.Core.Structures;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.API.Core
{
    internal abstract partial class UDOBean : IUDOBean, IDisposable, IAdvancedUDOBean, UIUDOBean
    {
        /// <summary>
        /// Under NewMechanism the value lives in the dictionary entry keyed U_PFVersion, and the
        /// private field is neither read nor written; switching modes does not copy values between
        /// the two stores.
        /// </summary>
        public string U_PFVersion
        {
            get
            {
                if (NewMechanism)
                    return FieldDictionary["U_PFVersion"].Value;
                else
                    return _U_PFVersion;
            }
            set
            {
                if (NewMechanism)
                    FieldDictionary["U_PFVersion"].Value = value;

                else
                    _U_PFVersion = value;
            }
        }

        /// <summary>
        /// Same split as U_PFVersion, keyed on U_PFDBVersion.
        /// </summary>
        public string U_PFDBVersion
        {
            get
            {
                if (NewMechanism)
                    return FieldDictionary["U_PFDBVersion"].Value;
                else
                    return _U_PFDBVersion;
            }
            set
            {
                if (NewMechanism)
                    FieldDictionary["U_PFDBVersion"].Value = value;

                else
                    _U_PFDBVersion = value;
            }
        }

        public string ErrorDescription
        {
            get { return _Error; }
        }

        public IUDFItems UDFItems
        {
            get { return _IUDFItems; }
        }

        public FieldDictionary FieldDictionary { get => _FieldDictionary; set {
                // Handlers are removed from the previous dictionary before the new one is stored,
                // so a replaced dictionary no longer notifies this object.
                if(value!=null && _FieldDictionary != null)
                {
                    _FieldDictionary.ValueChanged -= _FieldDictionary_ValueChanged;
                    _FieldDictionary.ValueChanging -= _FieldDictionary_ValueChanging;
                }
                _FieldDictionary = value;
                if(_FieldDictionary != null)
                {
                    _FieldDictionary.ValueChanged += _FieldDictionary_ValueChanged;
                    _FieldDictionary.ValueChanging += _FieldDictionary_ValueChanging;
                }
            }
        }

        protected event RowDeleted_del RowDeleted;
        protected event BeforeRowDeleted_del BeforeDeleteRow;
    }
}
