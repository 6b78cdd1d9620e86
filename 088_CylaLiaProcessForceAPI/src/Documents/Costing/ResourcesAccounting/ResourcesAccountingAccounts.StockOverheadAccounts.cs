/*
 * Holds three string settings, each a property paired with a change event whose handlers sit in a
 * private delegate field. Each setter ignores an unchanged value and stores a new one; only while
 * RaiseEvents is true does it also set NeedUpdate and notify subscribers.
 */
using CylaLia.ProcessForce.API.Core;
using System;

namespace CylaLia.ProcessForce.API.Documents.Costing.ResourcesAccounting
{
    partial class ResourcesAccountingAccounts : ChildBeans, IResourcesAccountingAccounts
    {
        /// <summary>
        /// Handlers added here are kept in ager, which only the U_StockTFOA setter invokes.
        /// </summary>
        public event EventHandler U_StockTFOAChanged
        {
            add { ager += value; }
            remove { ager -= value; }
        }

        public string U_StockTFOA
        {
            get => _u_StockTFOA;
            set
            {
                // Strings compare by value, so assigning an equal string, or null over null,
                // changes nothing and raises nothing.
                if (_u_StockTFOA != value)
                {
                    _u_StockTFOA = value;
                    // With RaiseEvents false the value still changes, but NeedUpdate keeps its old
                    // value and no handler runs.
                    if (RaiseEvents)
                        NeedUpdate = true;
                    if (RaiseEvents)
                        ager?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        public event EventHandler U_StockTVOAChanged
        {
            add { ages += value; }
            remove { ages -= value; }
        }

        public string U_StockTVOA
        {
            get => _u_StockTVOA;
            set
            {
                if (_u_StockTVOA != value)
                {
                    _u_StockTVOA = value;
                    if (RaiseEvents)
                        NeedUpdate = true;
                    if (RaiseEvents)
                        ages?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        public event EventHandler U_QueueTVAChanged
        {
            add { aget += value; }
            remove { aget -= value; }
        }

        public string U_QueueTVA
        {
            get => _u_QueueTVA;
            set
            {
                if (_u_QueueTVA != value)
                {
                    _u_QueueTVA = value;
                    if (RaiseEvents)
                        NeedUpdate = true;
                    if (RaiseEvents)
                        aget?.Invoke(this, EventArgs.Empty);
                }
            }
        }
    }
}
