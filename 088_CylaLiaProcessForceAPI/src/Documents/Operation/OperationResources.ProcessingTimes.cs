/*
 * Holds an operation resource's queue, setup and run times as change-tracked doubles. Each setter
 * stores a differing value and, only while RaiseEvents is true, sets NeedUpdate and fires its own
 * change event.
 */
using System;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Documents.Operation
{
	internal partial class OperationResources : ChildBeans, IOperationResources
	{
		/// <summary>
		/// U_QueueTimeChanged subscribers are kept in setupTimeChangedHandler, U_SetupTimeChanged
		/// subscribers in runTimeChangedHandler and U_RunTimeChanged subscribers in
		/// stockTimeChangedHandler.
		/// </summary>
		private EventHandler runTimeChangedHandler;
		private EventHandler setupTimeChangedHandler;
		private EventHandler stockTimeChangedHandler;
		public event EventHandler U_QueueTimeChanged
		{
			add { setupTimeChangedHandler += value; }
			remove { setupTimeChangedHandler -= value; }
		}

		public double U_QueueTime
		{
			get { return _u_QueueTime; }
			// Assigning an equal value does nothing, but NaN never equals itself, so assigning NaN
			// always counts as a change.
			set { if (_u_QueueTime != value)
				{
					_u_QueueTime = value;
					// With RaiseEvents false the value is stored silently: NeedUpdate keeps its
					// old value and no handler runs.
					if (RaiseEvents)
					NeedUpdate=true;
					if (setupTimeChangedHandler != null && RaiseEvents)
						setupTimeChangedHandler(this, EventArgs.Empty);
				}
			}
		}

		public event EventHandler U_SetupTimeChanged
		{
			add { runTimeChangedHandler += value; }
			remove { runTimeChangedHandler -= value; }
		}

		public double U_SetupTime
		{
			get { return _u_SetupTime; }
			set { if (_u_SetupTime != value)
				{
					_u_SetupTime = value;
					if (RaiseEvents)
					NeedUpdate=true;
					if (runTimeChangedHandler != null && RaiseEvents)
						runTimeChangedHandler(this, EventArgs.Empty);
				}
			}
		}

		public event EventHandler U_RunTimeChanged
		{
			add { stockTimeChangedHandler += value; }
			remove { stockTimeChangedHandler -= value; }
		}

		public double U_RunTime
		{
			get { return _u_RunTime; }
			set { if (_u_RunTime != value)
				{
					_u_RunTime = value;
					if (RaiseEvents)
					NeedUpdate=true;
					if (stockTimeChangedHandler != null && RaiseEvents)
						stockTimeChangedHandler(this, EventArgs.Empty);
				}
			}
		}
	}
}
