#pragma warning disable 1591

using System;
using System.Collections.Generic;
using System.Threading;
using CylaLia.Core.DI.Database;
using static CylaLia.Core.DI.Database.QueryManager;
using CylaLia.ProcessForce.API;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Exceptions;
using CylaLia.ProcessForce.API.Queries;
/// <namespace>P4A-WRAPPER</namespace>
/// <methodName>API_Documents</methodName>
namespace CylaLia.ProcessForce.API.Documents.LicencePlate
{
    /// <summary>
    /// UDO wrapper.
    /// </summary>
    /// <UDOName>P4A_LP</UDOName>
    /// <TableName>@P4A_LP</TableName>
    [CylaLia.Core.DI.Attributes.RequireLicence(RequiredLicenceType.ProcessForce)]
    
    internal partial class LicencePlate : UDOBean, ILicencePlate
    {
		
		/// <summary>
		/// Code
		/// </summary>
		protected string _code;
		
		/// <summary>
		/// Notify value change
		/// </summary>
		private EventHandler codeChangedHandler;

		/// <summary>
		/// Notify value change
		/// </summary>
		private EventHandler nameChangedHandler;

		/// <summary>
		/// Notify value change
		/// </summary>
		public event EventHandler CodeChanged
		{
			add
			{
				// Lock-free subscribe: read once, then retry until the compare-exchange sees the
				// same value that was read.
				EventHandler current = codeChangedHandler;
				EventHandler previous;
				do
				{
					previous = current;
					// Combine builds a new delegate, so the swap succeeds only if no other thread
					// changed the field since it was read; otherwise the loop retries with the
					// newer value. With a null field Combine just returns the added handler.
					current = Interlocked.CompareExchange(ref codeChangedHandler, (EventHandler)Delegate.Combine(previous, value), previous);
				}
				while (current != previous);
			}
			remove
			{
				EventHandler current = codeChangedHandler;
				EventHandler previous;
				do
				{
					previous = current;
					// Remove on a handler that was never added returns the list unchanged, so the
					// exchange succeeds and nothing is removed. Removing the last handler leaves
					// the field null.
					current = Interlocked.CompareExchange(ref codeChangedHandler, (EventHandler)Delegate.Remove(previous, value), previous);
				}
				while (current != previous);
			}
		}

        /// <summary>
        /// Code
        /// </summary>
        public string Code
        {
            get
            {
                return _code;
            }
            set 
            {
                // Ordinal string comparison; assigning an equal value, or null over null, changes
                // nothing and raises no event.
                if (_code != value)
                {
                    
                    // The field is updated before subscribers run, so a handler reading Code sees
                    // the new value.
                    _code = value;
                    // With RaiseEvents off the value still changes but nobody is told. The field
                    // is read twice here, so a handler removed on another thread between the check
                    // and the call can still be invoked, and the call can find null.
                    if (codeChangedHandler != null && RaiseEvents)
                        codeChangedHandler(this, EventArgs.Empty);
                }
            }
        }

		/// <summary>
		/// DocEntry
		/// </summary>
		protected int _docEntry;
		
		/// <summary>
		/// Notify value change
		/// </summary>
		private EventHandler docEntryChangedHandler;

		/// <summary>
		/// Canceled
		/// </summary>
		protected string _canceled;
		
		/// <summary>
		/// Notify value change
		/// </summary>
		private EventHandler canceledChangedHandler;

		/// <summary>
		/// Object
		/// </summary>
		protected string _object;
		
		/// <summary>
		/// Notify value change
		/// </summary>
		private EventHandler objectChangedHandler;

		/// <summary>
		/// LogInst
		/// </summary>
		protected int _logInst;
		
		/// <summary>
		/// Notify value change
		/// </summary>
		private EventHandler logInstChangedHandler;

		/// <summary>
		/// UserSign
		/// </summary>
		protected int _userSign;
		
		/// <summary>
		/// Notify value change
		/// </summary>
		private EventHandler userSignChangedHandler;

		/// <summary>
		/// Transaction Notification
		/// </summary>
		protected string _transfered;
		
		/// <summary>
		/// Notify value change
		/// </summary>
		private EventHandler transferedChangedHandler;

		/// <summary>
		/// Created Date
		/// </summary>
		protected DateTime _createDate;
		
		/// <summary>
		/// Notify value change
		/// </summary>
		private EventHandler createDateChangedHandler;

		/// <summary>
		/// Created Time
		/// </summary>
		protected DateTime _createTime;
		
		/// <summary>
		/// Notify value change
		/// </summary>
		private EventHandler createTimeChangedHandler;

		/// <summary>
		/// Last Update
		/// </summary>
		protected DateTime _updateDate;
		
		/// <summary>
		/// Notify value change
		/// </summary>
		private EventHandler updateDateChangedHandler;

		/// <summary>
		/// Last Update Time
		/// </summary>
		protected DateTime _updateTime;
		
		/// <summary>
		/// Notify value change
		/// </summary>
		private EventHandler updateTimeChangedHandler;

		/// <summary>
		/// DataSource
		/// </summary>
		protected string _dataSource;
		
		/// <summary>
		/// Notify value change
		/// </summary>
		private EventHandler dataSourceChangedHandler;

		/// <summary>
		/// These five slots are never read or written in this file.
		/// </summary>
		private EventHandler reservedChangeHandler1;

		private EventHandler reservedChangeHandler2;

		private EventHandler reservedChangeHandler3;

		private EventHandler reservedChangeHandler4;

		private EventHandler reservedChangeHandler5;

        /// <summary>
        /// Notify value change
        /// </summary>
        public event EventHandler NameChanged
        {
			add
			{
				EventHandler current = nameChangedHandler;
				EventHandler previous;
				do
				{
					previous = current;
					current = Interlocked.CompareExchange(ref nameChangedHandler, (EventHandler)Delegate.Combine(previous, value), previous);
				}
				while (current != previous);
			}
			remove
			{
				EventHandler current = nameChangedHandler;
				EventHandler previous;
				do
				{
					previous = current;
					current = Interlocked.CompareExchange(ref nameChangedHandler, (EventHandler)Delegate.Remove(previous, value), previous);
				}
				while (current != previous);
			}
        }

        /// <summary>
        /// Name
        /// </summary>
        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                // Same rule as Code: only a real change notifies, and the new value is stored
                // before handlers run.
                if (_name != value)
                {
                    
                    _name = value;
                    // Checked and invoked by separate reads of the field, like CodeChanged, so
                    // concurrent removal can race with this call.
                    if (nameChangedHandler != null && RaiseEvents)
                        nameChangedHandler(this, EventArgs.Empty);
                }
            }
        }

		/// <summary>
		/// GrossWgt
		/// </summary>
		protected double _u_GrossWgt;
		
		/// <summary>
		/// Notify value change
		/// </summary>
		private EventHandler grossWgtChangedHandler;

		/// <summary>
		/// IsSavedInDatabase
		/// </summary>
		protected bool _u_IsSavedInDatabase;
		
		/// <summary>
		/// Notify value change
		/// </summary>
		private EventHandler isSavedInDatabaseChangedHandler;

    }
}
#pragma warning restore 1591
