/*
 * Holds three cost category values, LogInst, UserSign and Transfered, each in a backing field.
 * Each property raises its matching change event only when the stored value actually changes and
 * RaiseEvents is true. The event accessors add and remove subscribers on private handler
 * delegates.
 */
using System;
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Exceptions;
using SBOCore = CylaLia.Core;

namespace CylaLia.ProcessForce.API.Documents.Costing.CostCategory
{
    partial class CostCategory : UDOBean, ICostCategory
    {
    	public event EventHandler LogInstChanged
    	{
    		add { logInstChangedHandler += value; }
    		remove { logInstChangedHandler -= value; }
    	}
public int LogInst
{
    get { return _logInst; }
	set
	{
	    // Assigning the current value again is a no-op and raises no event.
	    if(_logInst != value)
	    {
	        _logInst = value;
			// The null check skips the call when there are no subscribers. When RaiseEvents is
			// false, the field still updates, but silently.
			if(logInstChangedHandler != null && RaiseEvents)
			{
				logInstChangedHandler(this, new EventArgs());
			}
		}
	}
}
    	public event EventHandler UserSignChanged
    	{
    		add { userSignChangedHandler += value; }
    		remove { userSignChangedHandler -= value; }
    	}
public int UserSign
{
    get { return _userSign; }
	set
	{
	    if(_userSign != value)
	    {
	        _userSign = value;
			if(userSignChangedHandler != null && RaiseEvents)
			{
				userSignChangedHandler(this, new EventArgs());
			}
		}
	}
}
    	public event EventHandler TransferedChanged
    	{
    		add { transferedChangedHandler += value; }
    		remove { transferedChangedHandler -= value; }
    	}
public string Transfered
{
    get { return _transfered; }
	set
	{
	    // String != compares contents, so assigning an equal string raises nothing.
	    if(_transfered != value)
	    {
	        _transfered = value;
			if(transferedChangedHandler != null && RaiseEvents)
			{
				transferedChangedHandler(this, new EventArgs());
			}
		}
	}
}

    }
}
