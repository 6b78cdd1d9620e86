/*
 * Exposes three string properties, U_UoM, U_CatCode and U_AltCode, each paired with an event that
 * fires after an assignment changes the stored value, but only while RaiseEvents is true.
 */
using System;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Documents.Ingredients
{
    internal partial class Nutrient : UDOBean, INutrient
    {
        public event EventHandler U_UoMChanged;
        public string U_UoM
        {
            get { return this._u_UoM; }
            set
            {
                // String != compares by value, so assigning an equal string, or null over null,
                // stores nothing and raises no event.
                if (this._u_UoM != value)
                {
                    // The field is updated before the event fires, so handlers that read U_UoM see
                    // the new value.
                    this._u_UoM = value;

                    // With RaiseEvents false the new value is still kept; only the notification is
                    // skipped.
                    if (this.U_UoMChanged != null && this.RaiseEvents)
                    {
                        this.U_UoMChanged(this, EventArgs.Empty);
                    }
                }
            }
        }
        public event EventHandler U_CatCodeChanged;
        public string U_CatCode
        {
            get { return this._u_CatCode; }
            set
            {
                if (this._u_CatCode != value)
                {
                    this._u_CatCode = value;

                    if (this.U_CatCodeChanged != null && this.RaiseEvents)
                    {
                        this.U_CatCodeChanged(this, EventArgs.Empty);
                    }
                }
            }
        }
        public event EventHandler U_AltCodeChanged;
        public string U_AltCode
        {
            get { return this._u_AltCode; }
            set
            {
                if (this._u_AltCode != value)
                {
                    this._u_AltCode = value;

                    if (this.U_AltCodeChanged != null && this.RaiseEvents)
                    {
                        this.U_AltCodeChanged(this, EventArgs.Empty);
                    }
                }
            }
        }
    }
}
