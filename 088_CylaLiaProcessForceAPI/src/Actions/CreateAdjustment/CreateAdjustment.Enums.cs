/*
 * Declares enumerations nested in the partial CreateAdjustment action class. They name document
 * kinds, item management modes, production WIP roles, record sources and GL account methods, with
 * implicit zero-based values.
 */
using CylaLia.ProcessForce.API.Documents;
using SAPbobsCOM;
using CylaLia.ProcessForce.API.Core;

using CylaLia.ProcessForce.API.Exceptions;
using System.ComponentModel;

using PostSharp.Patterns.Diagnostics;
using static CylaLia.ProcessForce.API.Actions.CreateAdjustment.CreateAdjustment;

namespace CylaLia.ProcessForce.API.Actions.CreateAdjustment
{
    internal partial class CreateAdjustment : PFAction, ICreateAdjustment
    {
        /// <summary>
        /// Values follow declaration order, so InventoryGenEntry is 0 and InventoryGenExit is 1;
        /// reordering changes the integers.
        /// </summary>
        public enum DocumentType
        {
            InventoryGenEntry,
            InventoryGenExit
        }

        /// <summary>
        /// None is 0, the default for an unset field.
        /// </summary>
        public enum ManageType
        {
            None,
            ByBatch,
            BySerial
        }
        internal enum ProductionWipType
        {
            Component,
            MasterItem
        }
        public enum SourceForDocumentsRecord
        {
            FIFOLayersForCorrectionView,
            ManufacturingOrderObject,
            MaintenanceOrderObject
        }
        /// <summary>
        /// Private, so only code inside CreateAdjustment can use it.
        /// </summary>
        private enum GLMethod
        {
            Warehouse,
            ItemGroup,
            ItemLevel,
        }
    }
}
