/*
 * Holds three properties of the serial template, each backed by a private field and paired with a
 * change event whose subscribers sit in their own delegate field. A setter stores the value only
 * when it differs from the current one. It then calls that property's subscribers if any are
 * attached and the base class's RaiseEvents flag is on. Assigning an equal value raises nothing.
 */
using CylaLia.Core.DI.Attributes;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Documents.SerialTemplate
{
    internal partial class SerialTemplate : UDOBean, ISerialTemplate
    {
		/// <summary>
		/// Holds the UpdateTime subscribers, while changeHandler11 serves DataSource and
		/// changeHandler12 serves U_TemplateName.
		/// </summary>
		private System.EventHandler changeHandler10;
		private System.EventHandler changeHandler11;
		private System.EventHandler changeHandler12;
		public event System.EventHandler UpdateTimeChanged
		{
			add
			{
				changeHandler10 = (System.EventHandler)System.Delegate.Combine(changeHandler10, value);
			}
			remove
			{
				changeHandler10 = (System.EventHandler)System.Delegate.Remove(changeHandler10, value);
			}
		}
		[TimeType] public System.DateTime UpdateTime { 
			get
			{
				return _updateTime;
			}
			set
			{
				// DateTime equality compares ticks only, so a value differing just in Kind counts
				// as unchanged.
				if (_updateTime != value)
				{
					_updateTime = value;
					// When RaiseEvents is false, the new value is still stored but no subscriber
					// is told.
					if (changeHandler10 != null && base.RaiseEvents)
					{
						changeHandler10(this, System.EventArgs.Empty);
					}
				}
			} }

		public event System.EventHandler DataSourceChanged
		{
			add
			{
				changeHandler11 = (System.EventHandler)System.Delegate.Combine(changeHandler11, value);
			}
			remove
			{
				changeHandler11 = (System.EventHandler)System.Delegate.Remove(changeHandler11, value);
			}
		}
		public string DataSource { 
			get
			{
				return _dataSource;
			}
			set
			{
				// Strings compare by value here, so reassigning equal text, or null over null,
				// raises no event.
				if (_dataSource != value)
				{
					_dataSource = value;
					if (changeHandler11 != null && base.RaiseEvents)
					{
						changeHandler11(this, System.EventArgs.Empty);
					}
				}
			} }

		public event System.EventHandler U_TemplateNameChanged
		{
			add
			{
				changeHandler12 = (System.EventHandler)System.Delegate.Combine(changeHandler12, value);
			}
			remove
			{
				changeHandler12 = (System.EventHandler)System.Delegate.Remove(changeHandler12, value);
			}
		}
		public string U_TemplateName { 
			get
			{
				return _u_TemplateName;
			}
			set
			{
				if (_u_TemplateName != value)
				{
					_u_TemplateName = value;
					if (changeHandler12 != null && base.RaiseEvents)
					{
						changeHandler12(this, System.EventArgs.Empty);
					}
				}
			} }
	}
}
