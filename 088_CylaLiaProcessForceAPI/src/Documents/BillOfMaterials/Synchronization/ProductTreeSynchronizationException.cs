/*
 * Signals a product tree synchronization failure and can carry the SAPbobsCOM product tree being
 * handled.
 */
using CylaLia.ProcessForce.API.Documents.ManufacturingOrder.Synchronization;
using System;

namespace CylaLia.ProcessForce.API.Documents.BillOfMaterials.Synchronization
{
    class ProductTreeSynchronizationException : SynchronizationException
    {

        /// <summary>
        /// Set only by the three-argument constructor and never changed afterwards.
        /// </summary>
        SAPbobsCOM.IProductTrees tree;

        public ProductTreeSynchronizationException(string message) : base(message)
        {

        }
        public ProductTreeSynchronizationException(string message, Exception ex) : base(message, ex)
        {
        }
        public ProductTreeSynchronizationException(string message, Exception ex, SAPbobsCOM.IProductTrees tree) : base(message, ex)
        {
            this.tree = tree;
        }

        /// <summary>
        /// Read-only, and null when either of the first two constructors was used.
        /// </summary>
        public SAPbobsCOM.IProductTrees ProductTree { get => tree;}



    }
}
