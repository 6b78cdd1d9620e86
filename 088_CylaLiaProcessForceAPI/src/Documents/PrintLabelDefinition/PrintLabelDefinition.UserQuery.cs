/*
 * Holds three user-query fields of the print label definition UDO model, each a property paired
 * with a change event. Each setter stores a value only when it differs from the current one, then
 * raises its event if a handler is attached and RaiseEvents is true.
 */
using System;
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Exceptions;
using CylaLia.Core.DI.Attributes;
using System.Runtime.CompilerServices;

namespace CylaLia.ProcessForce.API.Documents.PrintLabelDefinition
{
	/// <summary>
	/// UDO model representing PrintLabelDefinitions
	/// </summary>
	internal partial class PrintLabelDefinition : UDOBean, IPrintLabelDefinition
	{
		#region Propreties
		public event EventHandler U_UsrQueryCategoryChanged
		{
			add
			{
				this.usrQueryCategoryChanged += value;
			}
			remove
			{
				this.usrQueryCategoryChanged -= value;
			}
		}
		public int U_UsrQueryCategory
		{
			get
			{
				return this._u_UsrQueryCategory;
			}
			set
			{
				if (this._u_UsrQueryCategory != value)
				{
					this._u_UsrQueryCategory = value;
					// The null check skips the call when nobody subscribed; with RaiseEvents false
					// the value changes silently.
					if (usrQueryCategoryChanged != null && RaiseEvents)
						usrQueryCategoryChanged(this, EventArgs.Empty);
				}
			}
		}
		public event EventHandler U_UsrQueryIntKeyChanged
		{
			add
			{
				this.usrQueryIntKeyChanged += value;
			}
			remove
			{
				this.usrQueryIntKeyChanged -= value;
			}
		}
		public int U_UsrQueryIntKey
		{
			get
			{
				return this._u_UsrQueryIntKey;
			}
			set
			{
				if (this._u_UsrQueryIntKey != value)
				{
					this._u_UsrQueryIntKey = value;
					if (usrQueryIntKeyChanged != null && RaiseEvents)
						usrQueryIntKeyChanged(this, EventArgs.Empty);
				}
			}
		}
		/// <summary>
		/// Handlers go into usrQueryIntKeyChanging, the delegate field the U_UserQueryName setter
		/// invokes.
		/// </summary>
		public event EventHandler U_UserQueryNameChanged
		{
			add
			{
				this.usrQueryIntKeyChanging += value;
			}
			remove
			{
				this.usrQueryIntKeyChanging -= value;
			}
		}
		public string U_UserQueryName
		{
			get
			{
				return this._u_UserQueryName;
			}
			set
			{
				// Strings compare by value here, so assigning equal text raises nothing.
				if (this._u_UserQueryName != value)
				{
					this._u_UserQueryName = value;
					if (usrQueryIntKeyChanging != null && RaiseEvents)
						usrQueryIntKeyChanging(this, EventArgs.Empty);
				}
			}
		}
		#endregion
	}
}
