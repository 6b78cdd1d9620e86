/*
 * Stores a licensed document's header values and exposes its entry and number as properties that
 * raise a change event when the value changes and event raising is switched on.
 */
using CylaLia.Core.DI.Attributes;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.DistributionRules;
using CylaLia.ProcessForce.API.Documents.ManufacturingOrder;
using PostSharp.Patterns.Diagnostics;
using System;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Documents.OperationTimeRecording
{
	[RequireLicence(RequiredLicenceType.ProcessForce)]
    internal partial class OperationTimeRecording : UDOBean, IOperationTimeRecording
    {
		private int _docEntry;
		private int _docNum;
		private int _period;
		private int _instance;
		private int _series;
		private int _logInst;
		private int _userSign;
		private int _u_TransId;

        #region Events
        public event EventHandler DocEntryChanged;
		public int DocEntry
		{
			get { return _docEntry; }
			set
			{
				// Setting the value it already holds does nothing, so setting 5 when 5 is stored
				// raises no event.
				if (_docEntry != value)
				{
					_docEntry = value;
					// The new value is stored even when no handler is attached or RaiseEvents is
					// off; only the notification is skipped.
					if(DocEntryChanged != null && RaiseEvents)
						DocEntryChanged(this, EventArgs.Empty);
				}
			}
		}

		public event EventHandler DocNumChanged;
		public int DocNum
		{
			get { return _docNum; }
			set
			{
				if (_docNum != value)
				{
					_docNum = value;
					if(DocNumChanged != null && RaiseEvents)
						DocNumChanged(this, EventArgs.Empty);
				}
			}
		}
        #endregion

		private Dictionary<string, IDimensions> dimensionsParams;
        private Dictionary<IManufacturingOrder, bool> documentsToUpdate;
        internal bool InternalUpdate;
    }
}
