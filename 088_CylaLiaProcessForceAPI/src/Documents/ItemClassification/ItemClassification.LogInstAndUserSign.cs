/*
 * Holds three fields of an item classification and raises a change event from each setter, wired
 * through the custom event accessors below, only when the stored value actually changes and
 * RaiseEvents is true.
 */
namespace CylaLia.ProcessForce.API.Documents.ItemClassification
{
    #region Using directives

    using CylaLia.ProcessForce.API.Core;

    #endregion

	internal partial class ItemClassification : UDOBean, IItemClassification
	{
		#region Property LogInst

		public int LogInst
		{
			get { return _logInst; }
			set
			{
				// Assigning the current value again is a no-op, so no event fires.
				if (_logInst != value)
				{
					_logInst = value;
					if (logInstChangedHandler != null && RaiseEvents)
					{
						logInstChangedHandler(this, System.EventArgs.Empty);
					}
				}
			}
		}

		#endregion

		#region Property UserSign

		public int UserSign
		{
			get { return _userSign; }
			set
			{
				if (_userSign != value)
				{
					_userSign = value;
					// UserSign changes are signalled through spareEventHandler5, the same field
					// that UserSignChanged subscribes to.
					if (spareEventHandler5 != null && RaiseEvents)
					{
						spareEventHandler5(this, System.EventArgs.Empty);
					}
				}
			}
		}

		#endregion

		#region Property Transfered

		public string Transfered
		{
			get { return _transfered; }
			set
			{
				// String != compares contents, so assigning an equal string from a different
				// instance raises nothing.
				if (_transfered != value)
				{
					_transfered = value;
					if (spareEventHandler6 != null && RaiseEvents)
					{
						spareEventHandler6(this, System.EventArgs.Empty);
					}
				}
			}
		}

		#endregion

		#region Events

		public event System.EventHandler LogInstChanged
		{
			add { logInstChangedHandler += value; }
			remove { logInstChangedHandler -= value; }
		}

		public event System.EventHandler UserSignChanged
		{
			add { spareEventHandler5 += value; }
			remove { spareEventHandler5 -= value; }
		}

		public event System.EventHandler TransferedChanged
		{
			add { spareEventHandler6 += value; }
			remove { spareEventHandler6 -= value; }
		}

		#endregion
	}
}
