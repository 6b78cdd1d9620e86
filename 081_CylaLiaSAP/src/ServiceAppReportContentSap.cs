/*
 * Wraps an SAP COM ServiceAppReportContent object so it can be used through the
 * ServiceAppReportContent interface, forwarding the ReportContent property and the XML methods to
 * the wrapped object. The void XML methods then call the base Execute with the wrapped object and
 * the method's name. The two string-returning methods do not. Disposal releases the COM object and
 * clears the reference.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using System;
using PostSharp.Patterns.Diagnostics;
namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.ServiceAppReportContent))]
    internal class ServiceAppReportContentSap : BaseCOMBridge, ServiceAppReportContent, IBaseSap
    {
        /// <summary>
        /// Set by the constructor or SetOriginalSapObject, read by every member, and set to null by
        /// DisposeImp.
        /// </summary>
        private SAPbobsCOM.ServiceAppReportContent serviceappreportcontent;

        public SAPbobsCOM.ServiceAppReportContent OriginalSapObject { get => serviceappreportcontent; private set => serviceappreportcontent = value; }

        public ServiceAppReportContentSap(SAPbobsCOM.ServiceAppReportContent __serviceappreportcontent) => serviceappreportcontent = __serviceappreportcontent;

        /// <summary>
        /// Kept only in this wrapper and never passed to the COM object.
        /// </summary>
        private string token;
        public string Token { get => token; set => token = value; }

        public string ReportContent { get => serviceappreportcontent.ReportContent; set => serviceappreportcontent.ReportContent = value; }

        public void ToXMLFile(string bstrFileName)
        {
            serviceappreportcontent.ToXMLFile(bstrFileName);
            // Execute runs only after the COM call returns without throwing.
            Execute(OriginalSapObject, nameof(ToXMLFile));

        }

        /// <summary>
        /// Returns the COM result directly, with no Execute call.
        /// </summary>
        public string ToXMLString() => serviceappreportcontent.ToXMLString();

        public string GetXMLSchema() => serviceappreportcontent.GetXMLSchema();

        public void FromXMLFile(string bstrFileName)
        {
            serviceappreportcontent.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, nameof(FromXMLFile));

        }

        public void FromXMLString(string bstrXML)
        {
            serviceappreportcontent.FromXMLString(bstrXML);
            Execute(OriginalSapObject, nameof(FromXMLString));

        }

        public override void DisposeImp()
        {
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            // Clearing the reference after release stops this wrapper from handing out the
            // released object.
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject() => serviceappreportcontent;

        /// <summary>
        /// The dynamic conversion is checked at runtime, so an object of the wrong type fails here
        /// rather than at compile time.
        /// </summary>
        public override void SetOriginalSapObject(object newObject) => serviceappreportcontent = (dynamic)newObject;
    }
}
