/*
 * Wraps an SAP Business One DI API document-series user-parameter COM object behind the layer's
 * own interface. Each property and XML method forwards to the single wrapped object held in one
 * field. The XML file and XML-loading methods then also pass that object and their own method name
 * to the base class's Execute. Once DisposeImp releases the object and nulls the field, any
 * forwarding member throws NullReferenceException.
 */
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;
using SAPbobsCOM;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(DocumentSeriesUserParams))]
    internal class DocumentSeriesUserParamsSap : BaseCOMBridge, CylaLia.BaseLayer.DI.DocumentSeriesUserParams
    {
        /// <summary>
        /// Sole backing store for every forwarding member; replaced by SetOriginalSapObject and
        /// cleared by DisposeImp.
        /// </summary>
        private DocumentSeriesUserParams documentseriesuserparams;

        public DocumentSeriesUserParams OriginalSapObject
        {
            get => this.documentseriesuserparams;
            [Log(AttributePriority = 1)]
            private set => this.documentseriesuserparams = value;
        }

        [Log(AttributePriority = 1)]
        public DocumentSeriesUserParamsSap(DocumentSeriesUserParams __documentseriesuserparams) => this.documentseriesuserparams = __documentseriesuserparams;

        /// <summary>
        /// Held only in this wrapper and never passed to the SAP object, so it does not travel with
        /// XML export or import.
        /// </summary>
        private string token;

        public string Token
        {
            get => this.token;
            [Log(AttributePriority = 1)]
            set => this.token = value;
        }

        public int User
        {
            get => this.documentseriesuserparams.User;
            [Log(AttributePriority = 1)]
            set => this.documentseriesuserparams.User = value;
        }

        public string DocumentSubType
        {
            get => this.documentseriesuserparams.DocumentSubType;
            [Log(AttributePriority = 1)]
            set => this.documentseriesuserparams.DocumentSubType = value;
        }

        public string Document
        {
            get => this.documentseriesuserparams.Document;
            [Log(AttributePriority = 1)]
            set => this.documentseriesuserparams.Document = value;
        }

        public int Series
        {
            get => this.documentseriesuserparams.Series;
            [Log(AttributePriority = 1)]
            set => this.documentseriesuserparams.Series = value;
        }

        [Log(AttributePriority = 1)]
        public void ToXMLFile(string bstrFileName)
        {
            this.documentseriesuserparams.ToXMLFile(bstrFileName);
            // Execute runs only after the underlying call returns; ToXMLString and GetXMLSchema
            // return directly without it.
            base.Execute(OriginalSapObject, nameof(ToXMLFile));
        }

        [Log(AttributePriority = 1)]
        public string ToXMLString() => this.documentseriesuserparams.ToXMLString();

        [Log(AttributePriority = 1)]
        public string GetXMLSchema() => documentseriesuserparams.GetXMLSchema();

        [Log(AttributePriority = 1)]
        public void FromXMLFile(string bstrFileName)
        {
            this.documentseriesuserparams.FromXMLFile(bstrFileName);
            base.Execute(OriginalSapObject, nameof(FromXMLFile));
        }

        [Log(AttributePriority = 1)]
        public void FromXMLString(string bstrXML)
        {
            this.documentseriesuserparams.FromXMLString(bstrXML);
            base.Execute(OriginalSapObject, nameof(FromXMLString));
        }

        [Log(AttributePriority = 1)]
        public override void DisposeImp()
        {
            // Released before nulling, because clearing the field first would hand null to
            // ReleaseCOMObject.
            Common.Memory.ReleaseCOMObject(this.OriginalSapObject);
            this.OriginalSapObject = null;
        }

        [Log(AttributePriority = 1)]
        public override object GetOriginalSapObject() => this.documentseriesuserparams;

        /// <summary>
        /// The dynamic cast defers the type check to run time, so an object of another type throws
        /// there instead of failing to compile.
        /// </summary>
        [Log(AttributePriority = 1)]
        public override void SetOriginalSapObject(object newObject) => this.documentseriesuserparams = (dynamic)newObject;
    }
}
