/*
 * A key object for GeneralService calls, with only name-based GetProperty and SetProperty and no
 * XML methods.
 */
using System;
using System.Reflection.Emit;
using JetBrains.Annotations;


namespace CylaLia.BaseLayer.DI
{
    [SAP]
    [PublicAPI]
    public partial interface GeneralDataParams : System.IDisposable, IBaseSap
    {
        object GetProperty(string bstrPropertyName);
        void SetProperty(string bstrPropertyName, object vtValue);
    }
}
