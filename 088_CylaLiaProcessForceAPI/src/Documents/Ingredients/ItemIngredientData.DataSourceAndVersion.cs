/*
 * Adds update-time, data-source and version properties to the ingredient record; each setter
 * stores a changed value, then fires the matching event when RaiseEvents is on.
 */
using System;
using CylaLia.ProcessForce.API.Core;
using PostSharp.Patterns.Diagnostics;
using CylaLia.Core.DI.Database;
using CylaLia.Core.DI.Attributes;
using System.Xml.Serialization;

namespace CylaLia.ProcessForce.API.Documents.Ingredients
{
    partial class ItemIngredientData : UDOBean, IItemIngredientData
    {
/// <summary>
/// Subscribers are kept in DocEntryDeletedHandler, the delegate the UpdateTime setter invokes.
/// </summary>
public event EventHandler UpdateTimeChanged
{
	add { DocEntryDeletedHandler += value; }
	remove { DocEntryDeletedHandler -= value; }
}
[TimeType()]
public DateTime UpdateTime{
	get {return _updateTime;}
	set 
	{
		// An equal value does nothing; a new value is stored even with RaiseEvents off, and only
		// the notification is skipped.
		if (_updateTime != value)
		{
			_updateTime = value;
			if (DocEntryDeletedHandler!=null && this.RaiseEvents)
		DocEntryDeletedHandler(this,EventArgs.Empty);
		}
	}
}
public event EventHandler DataSourceChanged
{
	add { LogInstDeletedHandler += value; }
	remove { LogInstDeletedHandler -= value; }
}
public string DataSource{
	get {return _dataSource;}
	set 
	{
		// String != compares contents, so assigning equal text raises nothing.
		if (_dataSource != value)
		{
			_dataSource = value;
			if (LogInstDeletedHandler!=null && this.RaiseEvents)
		LogInstDeletedHandler(this,EventArgs.Empty);
		}
	}
}
public event EventHandler U_PFVersionChanged
{
	add { UserSignDeletedHandler += value; }
	remove { UserSignDeletedHandler -= value; }
}
public string U_PFVersion{
	get {return _u_PFVersion;}
	set 
	{
		if (_u_PFVersion != value)
		{
			_u_PFVersion = value;
			if (UserSignDeletedHandler!=null && this.RaiseEvents)
		UserSignDeletedHandler(this,EventArgs.Empty);
		}
	}
}
    }
}
