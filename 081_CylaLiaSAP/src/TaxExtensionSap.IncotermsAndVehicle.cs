/*
 * Exposes six string properties of a tax extension by passing each get and set straight to the
 * taxextension field, with no conversion, validation or caching here. A read returns that field's
 * current value, and a write lands on it at once.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;
using SAPbobsCOM;

namespace CylaLia.SAP{

    internal partial class TaxExtensionSap : BaseCOMBridge, CylaLia.BaseLayer.DI.TaxExtension

    {
        #region Property

        #region TaxId9
/// <summary>
/// Null and empty strings pass through unchanged in both directions, like every property below.
/// </summary>
public string TaxId9
{
    get
    {
        return taxextension.TaxId9;
    }
    set
    {
        taxextension.TaxId9 = value;
    }
}

#endregion

#region State
public string State
{
    get
    {
        return taxextension.State;
    }
    set
    {
        taxextension.State = value;
    }
}

#endregion

#region County
public string County
{
    get
    {
        return taxextension.County;
    }
    set
    {
        taxextension.County = value;
    }
}

#endregion

#region Incoterms
public string Incoterms
{
    get
    {
        return taxextension.Incoterms;
    }
    set
    {
        taxextension.Incoterms = value;
    }
}

#endregion

#region Vehicle
public string Vehicle
{
    get
    {
        return taxextension.Vehicle;
    }
    set
    {
        taxextension.Vehicle = value;
    }
}

#endregion

#region VehicleState
/// <summary>
/// VehicleState is a separate value from State, and setting one leaves the other untouched here.
/// </summary>
public string VehicleState
{
    get
    {
        return taxextension.VehicleState;
    }
    set
    {
        taxextension.VehicleState = value;
    }
}

#endregion

        #endregion
    }
}
