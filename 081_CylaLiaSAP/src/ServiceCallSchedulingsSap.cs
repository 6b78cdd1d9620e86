/*
 * Adapts an SAPbobsCOM.ServiceCallSchedulings COM object to the CylaLia ServiceCallSchedulings
 * interface by forwarding each property to the wrapped instance, which the constructor stores and
 * OriginalSapObject exposes. UserFields is wrapped on first access and registered in the
 * disposables list inherited from BaseCOMBridge, with a delegate that rereads the COM value. Token
 * lives only in this wrapper.
 */
using System;
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Wrapper; 
using CylaLia.SAP.BaseCom; 


namespace CylaLia.SAP
{
[Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.ServiceCallSchedulings))]
partial class ServiceCallSchedulingsSap : BaseCOMBridge, CylaLia.BaseLayer.DI.ServiceCallSchedulings, IBaseSap
{
#region wrapped object and constructor
private SAPbobsCOM.ServiceCallSchedulings servicecallschedulings;
public  SAPbobsCOM.ServiceCallSchedulings OriginalSapObject
{
    get { return servicecallschedulings; }
    private set { servicecallschedulings = value; }
}
 
public ServiceCallSchedulingsSap(SAPbobsCOM.ServiceCallSchedulings __servicecallschedulings)
{
    try
    {
        servicecallschedulings = __servicecallschedulings;
    }
    catch (Exception)
    {
        throw;
    }
}
#endregion

#region Properties

/// <summary>
/// Kept in this class only; setting it does not touch the COM object.
/// </summary>
private string token;
public string Token
{
    get
    {
        return token; 
    }
    set
    {
        try
        {
            token = value;
        }
        catch (Exception)
        {
            throw;
        }
    }
}

private UserFields userfields;
public UserFields UserFields
{
    get
    {
        // The wrapper is built once and then cached, so only one descriptor is added to
        // disposables.
        if (userfields == null)
        {
            userfields = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.UserFields>(servicecallschedulings.UserFields, this);
            disposables.Add(new DisposeDecriptor() { BaseObject = userfields, GetOriginSAPValueMethod = () => servicecallschedulings.UserFields, NameProperty = "UserFields" });
        }
        return userfields;
    }
}
/// <summary>
/// Count and LineNum have no setters and read the COM object on every access.
/// </summary>
public int Count { get { return servicecallschedulings.Count; } }
public int LineNum { get { return servicecallschedulings.LineNum; } }
public int Technician
{
    get { return servicecallschedulings.Technician; }
    // Values go straight to the COM object, and any exception it raises is rethrown unchanged.
    set
    {
        try
        {
            servicecallschedulings.Technician = value;
        }
        catch (Exception)
        {
            throw;
        }
    }
}
public int HandledBy
{
    get { return servicecallschedulings.HandledBy; }
    set
    {
        try
        {
            servicecallschedulings.HandledBy = value;
        }
        catch (Exception)
        {
            throw;
        }
    }
}
#endregion
}
}
