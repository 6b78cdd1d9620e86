/*
 * Wraps an SAP Business One DI API FormattedSearchFields COM object behind the project's
 * FormattedSearchFields interface and forwards each property and method to it. After each
 * forwarded method call, Execute receives the wrapped object and the method's name. The wrapped
 * reference is set by the constructor or by SetOriginalSapObject, and DisposeImp releases and
 * clears it.
 */
namespace CylaLia.SAP
{
    using System;
    using System.Runtime.CompilerServices;

    using CylaLia.BaseLayer.DI;

    using CylaLia.SAP.BaseCom;
    using CylaLia.SAP.Common;
    [CylaLia.SAP.Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.FormattedSearchFields))]
    internal class FormattedSearchFieldsSap : BaseCOMBridge, FormattedSearchFields
    {
        private SAPbobsCOM.FormattedSearchFields formattedsearchfields;

        public SAPbobsCOM.FormattedSearchFields OriginalSapObject
        {
            get
            {
                return this.formattedsearchfields;
            }

            private set
            {
                this.formattedsearchfields = value;
            }
        }

        public FormattedSearchFieldsSap(SAPbobsCOM.FormattedSearchFields __formattedsearchfields)
        {
            this.formattedsearchfields = __formattedsearchfields;
        }

        /// <summary>
        /// Token is held only in this wrapper and is never passed to the COM object.
        /// </summary>
        private string token;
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

        public int Count
        {
            get
            {
                return this.formattedsearchfields.Count;
            }
        }

        public string FieldID
        {
            get
            {
                return this.formattedsearchfields.FieldID;
            }
            set
            {
                this.formattedsearchfields.FieldID = value;
            }
        }

        /// <summary>
        /// add
        /// </summary>
        public void Add()
        {
            // The COM call runs first, so Execute is reached only if Add does not throw.
            this.formattedsearchfields.Add();
            this.Execute(this.OriginalSapObject, "Add");
        }

        /// <summary>
        /// remove
        /// </summary>
        public void Remove()
        {
            this.formattedsearchfields.Remove();
            this.Execute(this.OriginalSapObject, "Remove");
        }

        /// <summary>
        /// setCurrentLine
        /// </summary>
        public void SetCurrentLine(int LineNum)
        {
            // LineNum picks the line that FieldID then reads and writes.
            this.formattedsearchfields.SetCurrentLine(LineNum);
            this.Execute(this.OriginalSapObject, "SetCurrentLine");
        }

        public override void DisposeImp()
        {
            // Once the reference is null, Count, FieldID and the forwarding methods throw if they
            // are called.
            Memory.ReleaseCOMObject(this.OriginalSapObject);
            this.OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return this.formattedsearchfields;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic conversion is checked at runtime, so an object that is not a
            // FormattedSearchFields fails here and not at compile time.
            this.formattedsearchfields = (dynamic)newObject;
        }
    }
}
