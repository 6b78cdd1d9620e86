/*
 * Wraps an SAP Business One UI ActiveX control in a DisposableBase so that its class ID and hosted
 * object are reached through the wrapper, each access casting OriginalComObject back to ActiveX.
 */
using SAPbouiCOM;
using System;
using CylaLia.Core.UI.Disposable.Base;

namespace CylaLia.Core.UI.Disposable.Controls
{
    public class DisposableActiveX:DisposableBase
    {
        public string ClassID
        {
            get
            {
                return (OriginalComObject as ActiveX).ClassID;
            }
            set
            {
                (OriginalComObject as ActiveX).ClassID = value;
            }
        }
        /// <summary>
        /// Read-only; hands back the hosted object exactly as the COM control returns it, without
        /// wrapping it.
        /// </summary>
        public object Object
        {
            get
            {
                return (OriginalComObject as ActiveX).Object;
            }
        }
        public DisposableActiveX(ActiveX originalComObject, IDisposableBase parent) : base(originalComObject, parent)
        {
        }
    }
}
