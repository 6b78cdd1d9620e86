/*
 * Holds an operation resource's queue rate and resource code in backing fields. While RaiseEvents
 * is true, a change sets NeedUpdate and notifies subscribers. The resource code setter first asks
 * an optional before-change handler, which can cancel the assignment.
 */
using System;
using CylaLia.Core.DI.Attributes;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Enumerators;
namespace CylaLia.ProcessForce.API.Documents.Operation
{
	internal partial class OperationResources : ChildBeans, IOperationResources
	{
		/// <summary>
		/// Consulted by the U_RscCode setter before it assigns; setting its out flag to true aborts
		/// the assignment.
		/// </summary>
		private OperationResources.BeforeFieldChange beforeFieldChangeHandler;
		private EventHandler queueRateChangedHandler;
		private EventHandler queueRateUpdatedHandler;
		public event EventHandler U_QueueRateChanged
		{
			add
			{
				queueRateChangedHandler += value;
			}
			remove
			{
				queueRateChangedHandler -= value;
			}
		}

		/// <summary>
		/// Pairs the numbers 1 to 9 with the nine string codes listed.
		/// </summary>
		[EnumType(new int[] { 1, 2, 3, 4, 5, 6, 7, 8, 9 }, new string[] { "FS", "FM", "FH", "SPP", "MPP", "HPP", "PPS", "PPM", "PPH" }, 2)]
		public RateType U_QueueRate
		{
			get
			{
				return _u_QueueRate;
			}
			set
			{
				// Assigning the current value does nothing: no flag and no event.
				if (_u_QueueRate != value)
				{
					_u_QueueRate = value;
					if (RaiseEvents)
					{
						NeedUpdate = true;
					}
					if (queueRateChangedHandler != null && RaiseEvents)
					{
						queueRateChangedHandler(this, EventArgs.Empty);
					}
				}
			}
		}

		public event EventHandler U_RscCodeChanged
		{
			add
			{
				// Subscribers to U_RscCodeChanged are kept in queueRateUpdatedHandler.
				queueRateUpdatedHandler += value;
			}
			remove
			{
				queueRateUpdatedHandler -= value;
			}
		}

		protected event OperationResources.BeforeFieldChange BeforeU_RscCodeChanged
		{
			add
			{
				beforeFieldChangeHandler += value;
			}
			remove
			{
				beforeFieldChangeHandler -= value;
			}
		}

		public string U_RscCode
		{
			get
			{
				return _u_RscCode;
			}
			set
			{
				if (beforeFieldChangeHandler != null && RaiseEvents)
				{
					bool cancel;
					beforeFieldChangeHandler(value, out cancel);
					if (cancel)
					{
						return;
					}
				}

				// Unlike U_QueueRate, an equal value is still assigned and still marks NeedUpdate.
				// Only the changed event compares against the old value kept here.
				string u_RscCode = _u_RscCode;
				_u_RscCode = value;
				if (RaiseEvents)
				{
					NeedUpdate = true;
				}
				if (queueRateUpdatedHandler != null && RaiseEvents && (u_RscCode != value))
				{
					queueRateUpdatedHandler(this, EventArgs.Empty);
				}
			}
		}
	}
}
