/*
 * Stores a resource costing cost row's total and remarks. Setting either property to a different
 * value marks the row with NeedUpdate and raises its change event, but both happen only while
 * RaiseEvents is true.
 */
using CylaLia.ProcessForce.API.Core;
using System;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.API.Documents.Costing.ResourceCosting
{
    [Log("extreeme")]
    internal partial class ResourceCostingCosts : ChildBeans, IResourceCostingCosts
    {
        #region Private Fields
     
        public event EventHandler U_TotalChanged;
        public event EventHandler U_RemarksChanged;
      
        #endregion
        #region IResourceCostingCosts Members

        public double U_Total
        {
            get
            {
                return _u_Total;
            }
            set
            {
                // Doubles are compared exactly, so assigning 5.0 over 5.0 sets no flag and raises
                // no event.
                if (this._u_Total != value)
                {
                    _u_Total = value;
                    if (this.RaiseEvents)
                    {
                        // A change made while RaiseEvents is false still stores the value but
                        // leaves NeedUpdate as it was.
                        NeedUpdate = true;
                    }
                    if (U_TotalChanged != null && this.RaiseEvents)
                    {
                        U_TotalChanged(this, EventArgs.Empty);
                    }
                }
            }
        }
      
        public string U_Remarks
        {
            get
            {
                return _u_Remarks;
            }
            set
            {
                // Strings are compared by value, so replacing null with an empty string still
                // counts as a change.
                if (this._u_Remarks != value)
                {
                    _u_Remarks = value;
                    if (this.RaiseEvents)
                    {
                        NeedUpdate = true;
                    }
                  
                    if (U_RemarksChanged != null && this.RaiseEvents)
                    {
                        U_RemarksChanged(this, EventArgs.Empty);
                    }
                }
            }
        }
     

        #endregion
    }
}
