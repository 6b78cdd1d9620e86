/*
 * Marks a code element with the bulk modes it supports, fixed at construction and read through
 * SupportedTransactions; an element can carry one, and subclasses do not inherit it.
 */
using System;
using System.Linq;

namespace CylaLia.ProcessForce.API.Core.Bulk
{
    [AttributeUsage(AttributeTargets.All, AllowMultiple = false, Inherited = false)]
    public sealed class BulkSupportedObjectAttribute : Attribute
    {
        private readonly BulkSupportedModes supportedTransactions;

        public BulkSupportedObjectAttribute(BulkSupportedModes modes)
        {
            this.supportedTransactions = modes;
        }

        public BulkSupportedModes SupportedTransactions
        {
            get
            {
                return supportedTransactions;
            }
        }
    }
}
