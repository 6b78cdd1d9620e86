/*
 * Wraps an SAPbobsCOM ChangeLogDifferenceParams COM object behind the CylaLia.BaseLayer.DI
 * interface of the same name. The read-only properties and XML methods forward to that object. The
 * XML file and load methods then pass it to base.Execute, while the XML string and schema getters
 * do not. DisposeImp releases the COM object and clears the only reference, so the wrapper is
 * unusable afterwards.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;
using System;
using SAPbobsCOM;

#pragma warning disable CS0108
namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.ChangeLogDifferenceParams))]
    internal class ChangeLogDifferenceParamsSap : BaseCOMBridge, CylaLia.BaseLayer.DI.ChangeLogDifferenceParams, IDisposable
    {
        /// <summary>
        /// Shares storage with the changelogdifferenceparams field. The private setter exists so
        /// DisposeImp can clear it.
        /// </summary>
        public SAPbobsCOM.ChangeLogDifferenceParams OriginalSapObject { get => changelogdifferenceparams; private set => changelogdifferenceparams = value; }

        private SAPbobsCOM.ChangeLogDifferenceParams changelogdifferenceparams;
        /// <summary>
        /// The argument is stored without a null check, so a null object fails only on first member
        /// access.
        /// </summary>
        public ChangeLogDifferenceParamsSap(SAPbobsCOM.ChangeLogDifferenceParams __changelogdifferenceparams) => changelogdifferenceparams = __changelogdifferenceparams;

        /// <summary>
        /// Token lives only in this wrapper and is never passed to the COM object.
        /// </summary>
        private string token;
        public string Token { get => token; set => token = value; }

        /// <summary>
        /// Each getter reads the COM object on every access and caches nothing.
        /// </summary>
        public DateTime Date => changelogdifferenceparams.Date;

        public string ChangedField => changelogdifferenceparams.ChangedField;

        public string OldValue => changelogdifferenceparams.OldValue;

        public string NewValue => changelogdifferenceparams.NewValue;

        public string UserName => changelogdifferenceparams.UserName;

        public int ArrayOffset => changelogdifferenceparams.ArrayOffset;

        public string LineNumber => changelogdifferenceparams.LineNumber;

        public void ToXMLFile(string bstrFileName)
        {
            changelogdifferenceparams.ToXMLFile(bstrFileName);
            // This runs only if the COM write returned without throwing, and it receives the
            // wrapped object and the method name.
            base.Execute(this.OriginalSapObject, "ToXMLFile");

        }

        public string ToXMLString()
        {

            // Unlike the file and load methods, this makes no base.Execute call.
            string result = changelogdifferenceparams.ToXMLString();

            return result;

        }

        public string GetXMLSchema()
        {

            string result = changelogdifferenceparams.GetXMLSchema();

            return result;

        }

        public void FromXMLFile(string bstrFileName)
        {
            changelogdifferenceparams.FromXMLFile(bstrFileName);
            base.Execute(OriginalSapObject, "FromXMLFile");

        }

        public void FromXMLString(string bstrXML)
        {
            changelogdifferenceparams.FromXMLString(bstrXML);
            base.Execute(OriginalSapObject, "FromXMLString");

        }

        public override void DisposeImp()
        {
            // After this and the next line, every property and method throws
            // NullReferenceException.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;

        }

        public override object GetOriginalSapObject()
        {

            object result = changelogdifferenceparams;

            return result;

        }

        public override void SetOriginalSapObject(object newObject)
        {

            // The dynamic conversion is checked at run time, so an object that does not implement
            // the COM interface throws here.
            changelogdifferenceparams = (dynamic)newObject;

        }
    }
}
#pragma warning restore CS0108
