/*
 * Wraps a SAP Business One service call origin params COM object behind the
 * ServiceCallOriginParams interface, forwarding OriginID, Name and the XML methods to the held
 * object. The XML load and save methods first run on the COM object, then pass it and the method
 * name to the base class Execute.
 */
using System;

using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    [Wraps( WrapperType = typeof(SAPbobsCOM.ServiceCallOriginParams) )]
    internal class ServiceCallOriginParamsSap : BaseCOMBridge, ServiceCallOriginParams
    {
        private SAPbobsCOM.ServiceCallOriginParams servicecalloriginparams;
        public SAPbobsCOM.ServiceCallOriginParams OriginalSapObject
        {
            get => servicecalloriginparams;
            private set => servicecalloriginparams = value;
        }

        public ServiceCallOriginParamsSap( SAPbobsCOM.ServiceCallOriginParams __servicecalloriginparams ) => servicecalloriginparams = __servicecalloriginparams;
        /// <summary>
        /// The token lives only in this wrapper and is never passed to the SAP object.
        /// </summary>
        private string token;
        public string Token
        {
            get => token;
            set => token = value;
        }

        public int OriginID
        {
            get => servicecalloriginparams.OriginID;
            set => servicecalloriginparams.OriginID = value;
        }

        /// <summary>
        /// Name can only be read here, while OriginID can also be set.
        /// </summary>
        public string Name => servicecalloriginparams.Name;

        public void ToXMLFile( string bstrFileName )
        {
            servicecalloriginparams.ToXMLFile( bstrFileName );
            Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString() => servicecalloriginparams.ToXMLString();

        public string GetXMLSchema() => servicecalloriginparams.GetXMLSchema();

        public void FromXMLFile( string bstrFileName )
        {
            servicecalloriginparams.FromXMLFile( bstrFileName );
            Execute(OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString( string bstrXML )
        {
            servicecalloriginparams.FromXMLString( bstrXML );
            Execute(OriginalSapObject, "FromXMLString");
        }

        /// <summary>
        /// Releases the COM reference and clears the field through the private setter, so
        /// GetOriginalSapObject returns null afterwards.
        /// </summary>
        public override void DisposeImp()
        {
            Common.Memory.ReleaseCOMObject( OriginalSapObject );
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject() => servicecalloriginparams;
        /// <summary>
        /// The dynamic cast checks the type at runtime, so an object of the wrong type throws here
        /// rather than failing to compile.
        /// </summary>
        public override void SetOriginalSapObject( object newObject ) => servicecalloriginparams = (dynamic)newObject;
    }
}
