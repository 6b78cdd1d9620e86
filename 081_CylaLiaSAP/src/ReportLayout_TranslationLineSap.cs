/*
 * Wraps an SAPbobsCOM report-layout translation line so callers work through the CylaLia DI
 * interface instead of the COM object. Every property except Token reads or writes straight
 * through to the held COM object, so no value is cached here. Token is kept only in this wrapper.
 * FromXMLFile, FromXMLString and ToXMLFile first call the COM method and then pass the object and
 * the method's name to the base class Execute. ToXMLString and GetXMLSchema only return the COM
 * result. DisposeImp releases the COM object and sets the field to null.
 */
using System;
using CylaLia.BaseLayer;
using SAPbobsCOM;
using CylaLia.SAP.Wrapper;
using CylaLia.SAP.Common;
using CylaLia.SAP.BaseCom;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(ReportLayout_TranslationLine))]
    class ReportLayout_TranslationLineSap : BaseCOMBridge, CylaLia.BaseLayer.DI.ReportLayout_TranslationLine, IDisposable, IBaseSap
    {

        /// <summary>
        /// Held COM object, set by the constructor or SetOriginalSapObject and cleared by
        /// DisposeImp.
        /// </summary>
        private ReportLayout_TranslationLine reportlayout_translationline;
        /// <summary>
        /// Lives only in the wrapper and is never copied to the COM object.
        /// </summary>
        private string token;

        public ReportLayout_TranslationLine OriginalSapObject
        {
            get { return reportlayout_translationline; }
            private set { reportlayout_translationline = value; }
        }
        public ReportLayout_TranslationLineSap(SAPbobsCOM.ReportLayout_TranslationLine __reportlayout_translationline)
        {
            reportlayout_translationline = __reportlayout_translationline;
        }


        public string Token
        {
            get
            {
                return this.token;
            }
            set
            {
                this.token = value;
            }
        }

        /// <summary>
        /// There is no setter, so the entry key can only come from the COM object.
        /// </summary>
        public string DocEntry
        {
            get
            {
                return reportlayout_translationline.DocEntry;
            }
        }

        public int LineNumber
        {
            get
            {
                return reportlayout_translationline.LineNumber;
            }
        }

        public string DocName
        {
            get
            {
                return reportlayout_translationline.DocName;
            }

            set
            {
                reportlayout_translationline.DocName = value;
            }
        }

        public int LanguageCode
        {
            get
            {
                return reportlayout_translationline.LanguageCode;
            }

            set
            {
                reportlayout_translationline.LanguageCode = value;
            }
        }

        public DateTime CreateDate
        {
            get
            {
                return reportlayout_translationline.CreateDate;
            }

            set
            {
                reportlayout_translationline.CreateDate = value;
            }
        }

        public DateTime UpdateDate
        {
            get
            {
                return reportlayout_translationline.UpdateDate;
            }

            set
            {
                reportlayout_translationline.UpdateDate = value;
            }
        }

        public int CreateTime
        {
            get
            {
                return reportlayout_translationline.CreateTime;
            }

            set
            {
                reportlayout_translationline.CreateTime = value;
            }
        }

        public int UpdateTime
        {
            get
            {
                return reportlayout_translationline.UpdateTime;
            }

            set
            {
                reportlayout_translationline.UpdateTime = value;
            }
        }






        public void ToXMLFile(string bstrFileName)
        {
            reportlayout_translationline.ToXMLFile(bstrFileName);

            // Runs only after the COM call returns, so if ToXMLFile throws, Execute is skipped.
            this.Execute(this.OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            string result;
            // Unlike the load and file-save methods, the result is returned without calling
            // Execute.
            result = reportlayout_translationline.ToXMLString();
            return result;
        }





        public string GetXMLSchema()
        {
            string result;
            result = reportlayout_translationline.GetXMLSchema();
            return result;
        }


        public void FromXMLFile(string bstrFileName)
        {

            reportlayout_translationline.FromXMLFile(bstrFileName);

            // The COM object is loaded from the file before Execute sees it.
            this.Execute(this.OriginalSapObject, "FromXMLFile");
        }




        public void FromXMLString(string bstrXML)
        {

            reportlayout_translationline.FromXMLString(bstrXML);

            this.Execute(this.OriginalSapObject, "FromXMLString");
        }

        public override void DisposeImp()
        {
            // Release comes before nulling because the setter drops the wrapper's only reference
            // to the COM object.
            Memory.ReleaseCOMObject(this.OriginalSapObject);
            this.OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return this.reportlayout_translationline;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast defers the type check to run time, so an object that is not a
            // ReportLayout_TranslationLine fails here with a binder exception instead of at
            // compile time.
            this.reportlayout_translationline = (dynamic)newObject;
        }
    }
}
