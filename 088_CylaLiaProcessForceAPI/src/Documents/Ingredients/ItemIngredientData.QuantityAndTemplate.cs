/*
 * Holds an ingredient's quantity, alternate unit-of-measure string and template string, each
 * behind a setter that stores a new value and, when it differs from the stored one and RaiseEvents
 * is true, invokes the matching delegate with EventArgs.Empty. Each public event only adds and
 * removes subscribers on its delegate field. Assigning the same value stores nothing new and
 * notifies no one.
 */
using CylaLia.ProcessForce.API.Core;
using System;

namespace CylaLia.ProcessForce.API.Documents.Ingredients
{
    internal partial class ItemIngredientData : UDOBean, IItemIngredientData
    {
        #region U_QUANTITY       
        /// <summary>
        /// Subscribers are kept in QuantityDeletedHandler, the same delegate the U_Quantity setter
        /// invokes.
        /// </summary>
        public event EventHandler U_QuantityChanged
        {
            add { QuantityDeletedHandler += value; }
            remove { QuantityDeletedHandler -= value; }
        }

        public double U_Quantity
        {
            get
            {
                return _u_Quantity;
            }
            set
            {
                // Exact double comparison: setting 2.0 over 2.0 does nothing, but 2.0000001 over
                // 2.0 stores and notifies.
                if (_u_Quantity != value)
                {
                    _u_Quantity = value;
                    // With RaiseEvents false the value is still stored; only the notification is
                    // skipped.
                    if (QuantityDeletedHandler != null && RaiseEvents)
                    {
                        QuantityDeletedHandler.Invoke(this, EventArgs.Empty);
                    }
                }
            }
        }
        #endregion

        #region U_AltUoM     
        /// <summary>
        /// Subscribers are kept in KCalChangedHandler, which the U_AltUoM setter invokes.
        /// </summary>
        public event EventHandler U_AltUoMChanged
        {
            add { KCalChangedHandler += value; }
            remove { KCalChangedHandler -= value; }
        }

        public string U_AltUoM
        {
            get
            {
                return _u_AltUoM;
            }
            set
            {
                // String != compares contents, so an equal string from another instance raises
                // nothing, while null to an empty string counts as a change.
                if (_u_AltUoM != value)
                {
                    _u_AltUoM = value;
                    if (KCalChangedHandler != null && RaiseEvents)
                    {
                        KCalChangedHandler.Invoke(this, EventArgs.Empty);
                    }
                }
            }
        }
        #endregion

        #region U_IgdTmpl
        /// <summary>
        /// Subscribers are kept in KCalCreatedHandler, which the U_IgdTmpl setter invokes.
        /// </summary>
        public event EventHandler U_IgdTmplChanged
        {
            add { KCalCreatedHandler += value; }
            remove { KCalCreatedHandler -= value; }
        }

        public string U_IgdTmpl
        {
            get
            {
                return _u_IgdTmpl;
            }
            set
            {
                if (_u_IgdTmpl != value)
                {
                    _u_IgdTmpl = value;
                    if (KCalCreatedHandler != null && RaiseEvents)
                    {
                        KCalCreatedHandler.Invoke(this, EventArgs.Empty);
                    }
                }
            }
        }
        #endregion
    }
}
