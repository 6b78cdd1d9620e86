/*
 * Wraps the business object of an SAP Business One UI form, giving read-only access to its key and
 * type and a logged call for the next serial number, each forwarded to the COM object on every
 * use.
 */
using CylaLia.Core.UI.Disposable.Base;
using CylaLia.Core.UI.Disposable.Form;
using PostSharp.Patterns.Diagnostics;
using SAPbouiCOM;
using System;

namespace CylaLia.Core.UI.Disposable.DataSources
{
    public class DisposableBusinessObject : DisposableBase
    {
        public string Key
        {
            get
            {
                return (this.OriginalComObject as BusinessObject).Key;
            }
        }
        public string Type
        {
            get
            {
                return (this.OriginalComObject as BusinessObject).Type;
            }
        }
        public DisposableBusinessObject(BusinessObject originalComObject, DisposableForm parentForm) : base(originalComObject, parentForm)
        {
        }
        /// <summary>
        /// Passes series and ObjectType unchanged to the COM call and returns its number.
        /// </summary>
        [Log]
        [Log(LogLevel.Error)]
        public int GetNextSerialNumber(string series, string ObjectType = "") { return (this.OriginalComObject as BusinessObject).GetNextSerialNumber(series, ObjectType); }
    }
}
