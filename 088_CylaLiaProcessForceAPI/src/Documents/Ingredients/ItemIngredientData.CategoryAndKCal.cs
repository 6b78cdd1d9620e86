/*
 * Holds the category, alternate code and kilocalorie values, each behind a change event. Each
 * setter stores a new value only when it differs from the current one. It then calls that
 * property's delegate with EventArgs.Empty, but only if RaiseEvents is true and something is
 * subscribed.
 */
using CylaLia.ProcessForce.API.Core;
using System;

namespace CylaLia.ProcessForce.API.Documents.Ingredients
{
    internal partial class ItemIngredientData : UDOBean, IItemIngredientData
    {
        /// <summary>
        /// Subscribers go into KCalUpdatedHandler, the delegate the U_Category setter invokes.
        /// </summary>
        public event System.EventHandler U_CategoryChanged
        {
            add { this.KCalUpdatedHandler += value; }
            remove { this.KCalUpdatedHandler -= value; }
        }
        public string U_Category
        {
            get { return this._u_Category; }
            set
            {
                // Strings compare by value, so an equal string, or null over null, changes nothing
                // and raises nothing.
                if (this._u_Category != value)
                {
                    this._u_Category = value;
                    // With RaiseEvents false, the new value is still stored but no one is
                    // notified.
                    if (this.KCalUpdatedHandler != null && RaiseEvents)
                        this.KCalUpdatedHandler(this, System.EventArgs.Empty);
                }
            }
        }
        public event System.EventHandler U_AltCodeChanged
        {
            // Subscribers go into KCalDeletedHandler, the delegate the U_AltCode setter invokes.
            add { this.KCalDeletedHandler += value; }
            remove { this.KCalDeletedHandler -= value; }
        }
        public string U_AltCode
        {
            get { return this._u_AltCode; }
            set
            {
                if (this._u_AltCode != value)
                {
                    this._u_AltCode = value;
                    if (this.KCalDeletedHandler != null && RaiseEvents)
                        this.KCalDeletedHandler(this, System.EventArgs.Empty);
                }
            }
        }
        public event System.EventHandler U_KCalChanged
        {
            // Subscribers go into IngredientsChangedHandler, the delegate the U_KCal setter
            // invokes.
            add { this.IngredientsChangedHandler += value; }
            remove { this.IngredientsChangedHandler -= value; }
        }
        public double U_KCal
        {
            get { return this._u_KCal; }
            set
            {
                // Exact double equality: 2.5 over 2.5 is skipped, but NaN never equals itself, so
                // NaN over NaN raises again.
                if (this._u_KCal != value)
                {
                    this._u_KCal = value;
                    if (this.IngredientsChangedHandler != null && RaiseEvents)
                        this.IngredientsChangedHandler(this, System.EventArgs.Empty);
                }
            }
        }
    }
}
