/*
 * Adapts one SAPbobsCOM.WebClientBookmarkTileParams COM object to the WebClientBookmarkTileParams
 * interface by forwarding the Guid property and the XML calls straight to it. Token is the only
 * state kept in the wrapper itself. Each void XML call runs on the COM object first and then
 * passes the object and the call's name to the base class's Execute. DisposeImp releases the COM
 * object, after which the wrapper must not be used.
 */
using PostSharp.Patterns.Diagnostics;
using System;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.BaseLayer.DI;
using CylaLia.BaseLayer;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    [Log]
    [Wraps(WrapperType = typeof(SAPbobsCOM.WebClientBookmarkTileParams))]
    internal class WebClientBookmarkTileParamsSap : BaseCOMBridge, WebClientBookmarkTileParams
    {
        /// <summary>
        /// Set by the constructor or SetOriginalSapObject; DisposeImp sets it to null.
        /// </summary>
        private SAPbobsCOM.WebClientBookmarkTileParams webclientbookmarktileparams;
        /// <summary>
        /// Stored only in this wrapper and never passed to the COM object, so XML export or import
        /// neither includes nor changes it.
        /// </summary>
        private string token;

        public override object GetOriginalSapObject()
        {
            return (webclientbookmarktileparams);
        }
        public override void SetOriginalSapObject(object newObject)
        {
            webclientbookmarktileparams = (SAPbobsCOM.WebClientBookmarkTileParams)newObject;
        }
        public SAPbobsCOM.WebClientBookmarkTileParams OriginalSapObject
        {
            get { return webclientbookmarktileparams; }
            private set { webclientbookmarktileparams = (SAPbobsCOM.WebClientBookmarkTileParams)value; }
        }

        public WebClientBookmarkTileParamsSap(SAPbobsCOM.WebClientBookmarkTileParams __webclientbookmarktileparams)
        {
            webclientbookmarktileparams = (__webclientbookmarktileparams);
        }

        public string Token
        {
            get
            {
                return (string)token;
            }
            set
            {
                token = (value);
            }
        }

        public string Guid
        {
            get
            {
                return (string)webclientbookmarktileparams.Guid;
            }
            set
            {
                webclientbookmarktileparams.Guid = (value);
            }
        }

        /// <summary>
        /// The export runs first, and Execute is given the same object and the method name
        /// afterwards.
        /// </summary>
        public void ToXMLFile(string bstrFileName)
        {
            webclientbookmarktileparams.ToXMLFile((bstrFileName));
            Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            return (string)webclientbookmarktileparams.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return (string)webclientbookmarktileparams.GetXMLSchema();
        }

        public void FromXMLFile(string bstrFileName)
        {
            webclientbookmarktileparams.FromXMLFile((bstrFileName));
            Execute(OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(string bstrXML)
        {
            webclientbookmarktileparams.FromXMLString((bstrXML));
            Execute(OriginalSapObject, "FromXMLString");
        }

        /// <summary>
        /// The object is released before the field is cleared, because the release needs the
        /// reference.
        /// </summary>
        public override void DisposeImp()
        {
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

    }
}
