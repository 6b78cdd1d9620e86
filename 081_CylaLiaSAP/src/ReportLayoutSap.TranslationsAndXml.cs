/*
 * Forwards report layout settings, translation lines and XML import and export to the SAP
 * `ReportLayout` COM object held in `reportlayout`. `CRVersion` and `TypeDetail` read and write
 * that object directly. `TranslationLines` wraps its COM collection once and caches the wrapper.
 * The two XML file methods call `Execute` after the COM call, while the two string methods return
 * the COM result as is.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;
using SAPbobsCOM;

namespace CylaLia.SAP {
    internal partial class ReportLayoutSap : BaseCOMBridge, CylaLia.BaseLayer.DI.ReportLayout {
        public string CRVersion {
            get => reportlayout.CRVersion;
            set => reportlayout.CRVersion = value;
        }
        public CylaLia.BaseLayer.DI.ReportLayout_TranslationLines TranslationLines {
            get {
                // The wrapper is built on first read only, so later reads return the same cached
                // instance.
                if (translationlines == null) {
                    translationlines = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.ReportLayout_TranslationLines>(reportlayout.TranslationLines, this);
                    // The descriptor's delegate reads the live COM collection again, giving
                    // cleanup code access to the underlying object under this name.
                    disposables.Add(new DisposeDecriptor() {
                        BaseObject = translationlines,
                        GetOriginSAPValueMethod = () => { return reportlayout.TranslationLines; },
                        NameProperty = "TranslationLines"
                    });
                }

                return translationlines;
            }
        }
        public string TypeDetail {
            get => reportlayout.TypeDetail;
            set => reportlayout.TypeDetail = value;
        }
        public void ToXMLFile(string bstrFileName) {
            // `Execute` runs only after the COM object has written the file.
            reportlayout.ToXMLFile(bstrFileName); Execute(this.OriginalSapObject, "ToXMLFile");
        }
        public string ToXMLString() {
            string p = reportlayout.ToXMLString();

            return p;
        }
        public string GetXMLSchema() {
            string p = reportlayout.GetXMLSchema();

            return p;
        }
        public void FromXMLFile(string bstrFileName) {
            // Like `ToXMLFile`, this calls `Execute` after the COM object has loaded the file.
            reportlayout.FromXMLFile(bstrFileName); Execute(this.OriginalSapObject, "FromXMLFile");
        }
    }
}
