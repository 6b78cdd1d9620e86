/*
 * Stores three values of an adjustment document line, each with its own change event. Each setter
 * writes its backing field only when the new value differs. It then calls the matching handler
 * delegate only if a subscriber exists and RaiseEvents is true.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using CylaLia.ProcessForce.API.Core;
namespace CylaLia.ProcessForce.API.Documents.OperationTimeRecordingAdjustment
{
    internal partial class OperationTimeRecordingAdjustmentLines : ChildBeans, IOperationTimeRecordingAdjustmentLines, IUDOChildBean, IEnumerable<IOperationTimeRecordingAdjustmentLines>, IEnumerable
    {
		public event EventHandler VisOrderChanged
		{
			// Adds the subscriber to the delegate that the VisOrder setter calls.
			add
			{
				visOrderChangedHandler += value;
			}
			remove
			{
				visOrderChangedHandler -= value;
			}
		}
		public int VisOrder
		{
			get
			{
				return _visOrder;
			}
			set
			{
				// Setting VisOrder from 3 to 3 does nothing, while setting it from 3 to 4 stores 4
				// and may raise VisOrderChanged.
				if (_visOrder != value)
				{
					_visOrder = value;
					// The field is already updated here, so a false RaiseEvents only suppresses
					// the notification and still keeps the new value.
					if (visOrderChangedHandler != null && RaiseEvents)
					{
						visOrderChangedHandler(this, EventArgs.Empty);
					}
				}
			}
		}
		public event EventHandler ObjectChanged
		{
			add
			{
				objectChangedHandler += value;
			}
			remove
			{
				objectChangedHandler -= value;
			}
		}
		public string Object
		{
			get
			{
				return _object;
			}
			set
			{
				// String inequality compares contents, so changing null to an empty string counts
				// as a change.
				if (_object != value)
				{
					_object = value;
					if (objectChangedHandler != null && RaiseEvents)
					{
						objectChangedHandler(this, EventArgs.Empty);
					}
				}
			}
		}
		public event EventHandler LogInstChanged
		{
			add
			{
				logInstChangedHandler += value;
			}
			remove
			{
				logInstChangedHandler -= value;
			}
		}
		public int LogInst
		{
			get
			{
				return _logInst;
			}
			set
			{
				if (_logInst != value)
				{
					_logInst = value;
					if (logInstChangedHandler != null && RaiseEvents)
					{
						logInstChangedHandler(this, EventArgs.Empty);
					}
				}
			}
		}
	}
}
