/*
 * Wraps a single read-write string Value. Unlike the posting data objects, it has no XML methods.
 */
using System;
using PostSharp.Patterns.Diagnostics;
namespace CylaLia.BaseLayer.DI
{
    [Log]
    [SAP]
    public interface InvokeParams : IDisposable, CylaLia.BaseLayer.IBaseSap
    {

        #region Class attributes


        string Value {get; set; }

        #endregion
    }//class
}//namespace
