/*
 * Holds the cost category code, routing code and sorting strings of a costs comparison, raising a
 * per-property change event after each value actually changes. Each setter follows the same order:
 * compare, store the new value, then notify, so handlers already read the new value.
 */
namespace CylaLia.ProcessForce.API.Documents.Costing.CostsComparison
{
    using CylaLia.ProcessForce.API.Core;
    using System;

    internal partial class CostsComparison : UDOBean, ICostsComparison
    {
        public event EventHandler U_CostCategoryCodeChanged;

        public string U_CostCategoryCode
        {
            get
            {
                return this._u_CostCategoryCode;
            }
            set
            {
                // String inequality compares contents, so assigning an equal string stores nothing
                // and fires no event, while null to empty counts as a change.
                if (this._u_CostCategoryCode != value)
                {
                    this._u_CostCategoryCode = value;
                    // With RaiseEvents false the value is still stored, only the notification is
                    // skipped.
                    if (this.U_CostCategoryCodeChanged != null && this.RaiseEvents)
                    {
                        this.U_CostCategoryCodeChanged(this, System.EventArgs.Empty);
                    }
                }
            }
        }

        public event EventHandler U_RoutingCodeChanged;

        public string U_RoutingCode
        {
            get
            {
                return this._u_RoutingCode;
            }
            set
            {
                if (this._u_RoutingCode != value)
                {
                    this._u_RoutingCode = value;
                    // Same compare, store, notify rule as the cost category code.
                    if (this.U_RoutingCodeChanged != null && this.RaiseEvents)
                    {
                        this.U_RoutingCodeChanged(this, System.EventArgs.Empty);
                    }
                }
            }
        }

        public event EventHandler U_SortingChanged;

        public string U_Sorting
        {
            get
            {
                return this._u_Sorting;
            }
            set
            {
                if (this._u_Sorting != value)
                {
                    this._u_Sorting = value;
                    // Handlers run synchronously before the setter returns.
                    if (this.U_SortingChanged != null && this.RaiseEvents)
                    {
                        this.U_SortingChanged(this, System.EventArgs.Empty);
                    }
                }
            }
        }
    }
}
