/*
 * Wraps an SAP Business One COM CertificateSeries object behind the CylaLia CertificateSeries
 * interface, forwarding most properties and XML calls directly to the held COM object. SeriesLines
 * is wrapped lazily on first access and recorded in the base class's disposables list.
 * FromXMLFile, FromXMLString and ToXMLFile make the COM call first and then pass the COM object
 * and method name to Execute. DisposeImp releases the COM object and clears the reference.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Common;
using PostSharp.Patterns.Diagnostics;
using System;

namespace CylaLia.SAP
{
    [Log("detailed")]
    [CylaLia.SAP.Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.CertificateSeries))]
    internal class CertificateSeriesSap : CylaLia.SAP.BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.CertificateSeries
    {
        /// <summary>
        /// Every property and method reads this field directly, so it must be non-null until
        /// disposal.
        /// </summary>
        private SAPbobsCOM.CertificateSeries certificateseries;
        public SAPbobsCOM.CertificateSeries OriginalSapObject
        {
            get
            {
                return this.certificateseries;
            }
            private set
            {
                this.certificateseries = value;
            }
        }
        public CertificateSeriesSap(SAPbobsCOM.CertificateSeries __certificateseries)
        {
            this.certificateseries = __certificateseries;
        }

        /// <summary>
        /// Token is kept only in this wrapper and is never passed to the COM object.
        /// </summary>
        private string token;
        public string Token { get { return token; } set { token = value; } }

        public int AbsEntry { get { return certificateseries.AbsEntry; } }

        public string Code { get { return certificateseries.Code; } set { certificateseries.Code = value; } }

        public int Section { get { return certificateseries.Section; } set { certificateseries.Section = value; } }

        public int Location { get { return certificateseries.Location; } set { certificateseries.Location = value; } }

        public int DefaultSeries { get { return certificateseries.DefaultSeries; } set { certificateseries.DefaultSeries = value; } }

        private CylaLia.BaseLayer.DI.SeriesLines serieslines;
        public CylaLia.BaseLayer.DI.SeriesLines SeriesLines
        {
            get
            {
                // The first access creates the wrapper, and later calls return that same instance.
                if (serieslines == null)
                {
                    serieslines = (dynamic)CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.SeriesLines>(certificateseries.SeriesLines, this);
                    // The descriptor stores the child wrapper, its property name, and a delegate
                    // that reads certificateseries.SeriesLines when invoked rather than when
                    // registered.
                    this.disposables.Add(new BaseCom.DisposeDecriptor()
                    {
                        BaseObject = serieslines,
                        GetOriginSAPValueMethod = () => certificateseries.SeriesLines,
                        NameProperty = "SeriesLines"
                    });
                }
                return serieslines;
            }
        }

        public void ToXMLFile(string bstrFileName)
        {
            // The COM call runs before Execute, so if ToXMLFile throws, Execute is not reached.
            certificateseries.ToXMLFile(bstrFileName); Execute(this.OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            return certificateseries.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return certificateseries.GetXMLSchema();
        }

        public void FromXMLFile(string bstrFileName)
        {
            certificateseries.FromXMLFile(bstrFileName); Execute(this.OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(string bstrXML)
        {
            certificateseries.FromXMLString(bstrXML); Execute(this.OriginalSapObject, "FromXMLString");
        }

        public override void DisposeImp()
        {
            // The release must happen before nulling, because OriginalSapObject is read as the
            // argument here.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            this.OriginalSapObject = null;
        }
        public override object GetOriginalSapObject()
        {
            return certificateseries;
        }
        public override void SetOriginalSapObject(object newObject)
        {
            // Through dynamic, the conversion is checked only at run time, so an object of the
            // wrong type throws here.
            certificateseries = (dynamic)newObject;
        }
    }
}
