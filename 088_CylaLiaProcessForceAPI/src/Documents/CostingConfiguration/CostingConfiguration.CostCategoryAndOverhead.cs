/*
 * Adds three alphanumeric user-defined fields to the costing configuration bean, each exposed as a
 * string property with its own change event. Each event's add and remove accessors point at a
 * dedicated handler field, and the matching setter invokes that same field. A setter stores the
 * value first and notifies subscribers only afterwards, so handlers read the new value.
 */
#pragma warning disable
using System;
using System.ComponentModel;

using CylaLia.ProcessForce.API;
using CylaLia.ProcessForce.API.Core;

using CylaLia.Core.DI.Attributes;

namespace CylaLia.ProcessForce.API.Documents.CostingConfiguration
{
    #region ICostingConfiguration
    [RequireLicence(RequiredLicenceType.ProcessForceProModule)]
    partial interface ICostingConfiguration : IUDOBean
    {
        /// <summary>
        /// Name: U_PFDBVersion
        /// Description: Process Force DB	
        /// DB Type: alphanumeric
        /// </summary>
        string U_PFDBVersion { get; set; }

        /// <summary>
        /// Name: U_CCtCode
        /// Description: Cost Control Template ID
        /// DB Type: alphanumeric
        /// </summary>
		string U_CCtCode { get; set; }

        /// <summary>
        /// Name: U_OvHeadAM
        /// Description: Overhead Account Mask
        /// DB Type: alphanumeric
        /// </summary>
        string U_OvHeadAM { get; set; }

    }
    #endregion

    internal partial class CostingConfiguration : UDOBean, ICostingConfiguration
    {
        /// <summary>
        /// Subscriptions are kept in spareHandlerThirteen, the delegate the U_PFDBVersion setter
        /// invokes.
        /// </summary>
        public event EventHandler U_PFDBVersionChanged
        {
            add { this.spareHandlerThirteen += value; }
            remove { this.spareHandlerThirteen -= value; }
        }

        public string U_PFDBVersion
        {
            get { return this._u_PFDBVersion; }
            set
            {
                // String inequality compares by value, so assigning an equal string neither stores
                // nor notifies; null to "" counts as a change.
                if (this._u_PFDBVersion != value)
                {
                    this._u_PFDBVersion = value;
                    // When RaiseEvents is false the new value is still kept, but no handler runs,
                    // and later reads show no trace of the skipped notification.
                    if (this.spareHandlerThirteen != null && this.RaiseEvents)
                        this.spareHandlerThirteen(this, EventArgs.Empty);
                }
            }
        }
        /// <summary>
        /// Paired with spareHandlerFourteen, which only the U_CCtCode setter invokes.
        /// </summary>
        public event EventHandler U_CCtCodeChanged
        {
            add { this.spareHandlerFourteen += value; }
            remove { this.spareHandlerFourteen -= value; }
        }

        public string U_CCtCode
        {
            get { return this._u_CCtCode; }
            set
            {
                if (this._u_CCtCode != value)
                {
                    this._u_CCtCode = value;
                    if (this.spareHandlerFourteen != null && this.RaiseEvents)
                        this.spareHandlerFourteen(this, EventArgs.Empty);
                }
            }
        }
        /// <summary>
        /// Paired with spareHandlerFifteen, invoked by the U_OvHeadAM setter after a changed value
        /// is stored.
        /// </summary>
        public event EventHandler U_OvHeadAMChanged
        {
            add { this.spareHandlerFifteen += value; }
            remove { this.spareHandlerFifteen -= value; }
        }

        public string U_OvHeadAM
        {
            get { return this._u_OvHeadAM; }
            set
            {
                if (this._u_OvHeadAM != value)
                {
                    this._u_OvHeadAM = value;
                    if (this.spareHandlerFifteen != null && this.RaiseEvents)
                        this.spareHandlerFifteen(this, EventArgs.Empty);
                }
            }
        }
    }
}
