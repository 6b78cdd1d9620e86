/*
 * Wraps a SAPbobsCOM change-log parameter object behind the CylaLia GetChangeLogParams interface,
 * forwarding property reads and writes and the XML import and export calls to the held COM object.
 * The Wraps attribute ties this class to that COM type. The Object property converts the enum in
 * both directions, so callers only ever see the CylaLia enum. After a successful XML load or file
 * write, the wrapped object and the method name are passed to the base Execute. DisposeImp
 * releases the COM object and clears the reference.
 */
using System;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.GetChangeLogParams))]
    internal class GetChangeLogParamsSap : BaseCOMBridge, GetChangeLogParams
    {
        public string Token { get; set; }

        /// <summary>
        /// The single backing field for every member; the constructor, the private setter of
        /// OriginalSapObject and SetOriginalSapObject are the only places that replace it.
        /// </summary>
        private SAPbobsCOM.GetChangeLogParams getchangelogparams;

        public SAPbobsCOM.GetChangeLogParams OriginalSapObject
        {
            get { return getchangelogparams; }
            // Private, so only this class can replace the reference; DisposeImp uses it to drop
            // the object after release.
            private set
            {
                getchangelogparams = value;
            }
        }

        public GetChangeLogParamsSap(SAPbobsCOM.GetChangeLogParams __getchangelogparams)
        {
            // There is no null check, so a null argument is stored as is.
            getchangelogparams = __getchangelogparams;
        }

        public string PrimaryKey
        {
            get { return getchangelogparams.PrimaryKey; }
            set
            {
                getchangelogparams.PrimaryKey = value;
            }
        }
        public BoChangeLogEnum Object
        {
            // Wrapper.ConvertEnum is called on both read and write, so reads return the CylaLia
            // enum and writes hand the SAPbobsCOM enum to COM.
            get { return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoChangeLogEnum>(getchangelogparams.Object); }
            set
            {
                getchangelogparams.Object = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoChangeLogEnum>(value);
            }
        }
        public string UDOObjectCode
        {
            get { return getchangelogparams.UDOObjectCode; }
            set
            {
                getchangelogparams.UDOObjectCode = value;
            }
        }

        public void ToXMLFile(string bstrFileName)
        {
            try
            {
                getchangelogparams.ToXMLFile(bstrFileName);
                // Reached only if the COM call returned without throwing.
                Execute(OriginalSapObject, "ToXMLFile");

            }
            catch (Exception ex)
            {

                // A bare throw rethrows with the original stack trace, so callers see the COM
                // exception unchanged; every method below follows the same pattern.
                throw;
            }
        }

        public string ToXMLString()
        {
            string result;
            try
            {
                result = getchangelogparams.ToXMLString();

            }
            catch (Exception ex)
            {

                throw;
            }
            return result;
        }

        public string GetXMLSchema()
        {
            string result;
            try
            {
                result = getchangelogparams.GetXMLSchema();

            }
            catch (Exception ex)
            {

                throw;
            }
            return result;
        }

        public void FromXMLFile(string bstrFileName)
        {
            try
            {
                getchangelogparams.FromXMLFile(bstrFileName);
                Execute(OriginalSapObject, "FromXMLFile");
            }
            catch (Exception ex)
            {

                throw;
            }
        }

        public void FromXMLString(string bstrXML)
        {
            try
            {
                getchangelogparams.FromXMLString(bstrXML);
                Execute(OriginalSapObject, "FromXMLString");
            }
            catch (Exception ex)
            {

                throw;
            }
        }

        public override void DisposeImp()
        {
            try
            {
                // The object is released before the field is cleared, so if the release throws,
                // the field keeps its value.
                Memory.ReleaseCOMObject(OriginalSapObject);
                OriginalSapObject = null;
            }
            catch (Exception ex)
            {

                throw;
            }
        }

        public override object GetOriginalSapObject()
        {
            object result;
            try
            {
                result = getchangelogparams;

            }
            catch (Exception ex)
            {
                throw;
            }
            return result;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            try
            {
                // The dynamic cast checks the type at runtime, so an object of another type throws
                // here and leaves the field unchanged, while a null clears it.
                getchangelogparams = (dynamic)newObject;
            }
            catch (Exception ex)
            {
                throw;
            }
        }


    }
}
