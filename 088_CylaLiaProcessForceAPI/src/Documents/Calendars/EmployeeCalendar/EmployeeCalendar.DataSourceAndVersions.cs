/*
 * Holds three string values (a data source and two version strings), each in a backing field
 * paired with a change event; a setter notifies subscribers only when the value actually changes.
 */
using System;
using PostSharp.Patterns.Diagnostics;
using CylaLia.ProcessForce.API.Core;
using CylaLia.Core.DI;
namespace CylaLia.ProcessForce.API.Documents.Calendars.EmployeeCalendar
{
  internal partial class EmployeeCalendar :UDOBean, IEmployeeCalendar
	{
		
		/// <summary>
		/// Subscribers are combined into dataSourceChangedHandler, which the DataSource setter
		/// invokes.
		/// </summary>
		public event EventHandler DataSourceChanged
		{
			add
			{
				dataSourceChangedHandler += value;
			}
			remove
			{
				dataSourceChangedHandler -= value;
			}
		}
		
		public string DataSource 
		{
			get
			{
				return _dataSource;
			}
			set
			{
				// String != compares contents, so assigning an equal string, such as "A" over "A",
				// neither stores nor notifies.
				if(_dataSource != value)
				{
					_dataSource = value;
					// With RaiseEvents false the new value is still stored, but no listener hears
					// of it.
					if (dataSourceChangedHandler != null && RaiseEvents)
					{
						// Raised after assignment, so handlers reading DataSource see the new
						// value.
						dataSourceChangedHandler(this, EventArgs.Empty);
					}
				}
			}
		}
		
		
		
		public event EventHandler U_PFVersionChanged
		{
			add
			{
				uPFVersionChangedHandler += value;
			}
			remove
			{
				uPFVersionChangedHandler -= value;
			}
		}
		
		/// <summary>
		/// Follows the same compare, store, then notify order as DataSource.
		/// </summary>
		public string U_PFVersion 
		{
			get
			{
				return _u_PFVersion;
			}
			set
			{
				if(_u_PFVersion != value)
				{
					_u_PFVersion = value;
					if (uPFVersionChangedHandler != null && RaiseEvents)
					{
						uPFVersionChangedHandler(this, EventArgs.Empty);
					}
				}
			}
		}
		
		
		
		public event EventHandler U_PFDBVersionChanged
		{
			add
			{
				uPFDBVersionChangedHandler += value;
			}
			remove
			{
				uPFDBVersionChangedHandler -= value;
			}
		}
		
		/// <summary>
		/// Follows the same compare, store, then notify order as DataSource.
		/// </summary>
		public string U_PFDBVersion 
		{
			get
			{
				return _u_PFDBVersion;
			}
			set
			{
				if(_u_PFDBVersion != value)
				{
					_u_PFDBVersion = value;
					if (uPFDBVersionChangedHandler != null && RaiseEvents)
					{
						uPFDBVersionChangedHandler(this, EventArgs.Empty);
					}
				}
			}
		}
		
		
		
	}
}
