/*
 * Wraps a SAPbobsCOM DppChangeParams COM object behind the CylaLia DppChangeParams interface.
 * Date, time and change-flag properties and the XML methods forward to the wrapped object, while
 * Token is kept only in this wrapper. Methods that change or save the object through XML then call
 * the base class's Execute with the method name, and DisposeImp releases the COM object.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using SAPbobsCOM;
using CylaLia.SAP.Wrapper;
using CylaLia.SAP.Common;
using System;

namespace CylaLia.SAP
{
    [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.DppChangeParams))]
    internal class DppChangeParamsSap : BaseCOMBridge, CylaLia.BaseLayer.DI.DppChangeParams, IDisposable, IBaseSap
    {
        /// <summary>
        /// The wrapped COM object: every property except Token and every method goes through it,
        /// and it is null after DisposeImp.
        /// </summary>
        private SAPbobsCOM.DppChangeParams dppchangeparams;
        public SAPbobsCOM.DppChangeParams OriginalSapObject { get { return dppchangeparams; } private set { dppchangeparams = value; } }
        public DppChangeParamsSap(SAPbobsCOM.DppChangeParams __dppchangeparams) : base() { dppchangeparams = __dppchangeparams; }

        /// <summary>
        /// Backing field for Token, held in this wrapper only and never passed to the COM object,
        /// so XML export and import do not carry it.
        /// </summary>
        private string lqn;
        /// <summary>
        /// Token property.
        /// </summary>
        public string Token { get { return lqn; } set { lqn = value; } }

        /// <summary>
        /// FromDate property.
        /// </summary>
        public System.DateTime FromDate { get { return dppchangeparams.FromDate; } set { dppchangeparams.FromDate = value; } }

        /// <summary>
        /// HasChanged property.
        /// </summary>
        public CylaLia.BaseLayer.DI.BoYesNoEnum HasChanged { get { return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>(dppchangeparams.HasChanged); } }

        /// <summary>
        /// FromTime property.
        /// </summary>
        public System.DateTime FromTime { get { return dppchangeparams.FromTime; } set { dppchangeparams.FromTime = value; } }

        /// <summary>
        /// ToXMLFile implementation.
        /// </summary>
        public void ToXMLFile(string bstrFileName)
        {
            dppchangeparams.ToXMLFile(bstrFileName);
            // Runs after the COM call with the wrapped object and the method name; the read-only
            // ToXMLString and GetXMLSchema skip this step.
            Execute(OriginalSapObject, "ToXMLFile");
        }

        /// <summary>
        /// ToXMLString implementation.
        /// </summary>
        /// <returns>Returns string.</returns>
        public string ToXMLString()
        {
            return dppchangeparams.ToXMLString();
        }

        /// <summary>
        /// GetXMLSchema implementation.
        /// </summary>
        /// <returns>Returns string.</returns>
        public string GetXMLSchema()
        {
            return dppchangeparams.GetXMLSchema();
        }

        /// <summary>
        /// FromXMLFile implementation.
        /// </summary>
        public void FromXMLFile(string bstrFileName)
        {
            dppchangeparams.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
        }

        /// <summary>
        /// FromXMLString implementation.
        /// </summary>
        public void FromXMLString(string bstrXML)
        {
            dppchangeparams.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }

        public override void DisposeImp()
        {
            // Releases the COM reference first and then clears the field, so any later member call
            // fails with a null reference.
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return dppchangeparams;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic conversion puts off the type check until run time, so an argument of the
            // wrong type fails here rather than at compile time.
            dppchangeparams = (dynamic)newObject;
        }
    }
}
