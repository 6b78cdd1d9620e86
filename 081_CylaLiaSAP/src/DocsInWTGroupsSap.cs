/*
 * Wraps a SAPbobsCOM DocsInWTGroups COM object behind the DocsInWTGroups interface, passing its
 * count, document identifiers and amounts straight through. One field holds the wrapped object;
 * OriginalSapObject, GetOriginalSapObject and SetOriginalSapObject all read or replace that same
 * field. SetCurrentLine moves the COM object to a line, then calls the inherited Execute.
 * DisposeImp releases the COM object and clears the field, so the wrapper is not usable
 * afterwards.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using System;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.DocsInWTGroups))]
    class DocsInWTGroupsSap : BaseCOMBridge, DocsInWTGroups
    {
        SAPbobsCOM.DocsInWTGroups docsinwtgroups;
        public SAPbobsCOM.DocsInWTGroups OriginalSapObject
        {
            get
            {
                return docsinwtgroups;
            }
            private set
            {
                docsinwtgroups = value;
            }
        }

        public DocsInWTGroupsSap(SAPbobsCOM.DocsInWTGroups __docsinwtgroups)
        {
            docsinwtgroups = __docsinwtgroups;
        }
        string token;
        public string Token
        {
            get
            {
                return token;
            }
            set
            {
                token = value;
            }
        }

        /// <summary>
        /// Each getter reads the COM object on every access with no caching, so values follow
        /// whichever line SetCurrentLine last selected.
        /// </summary>
        public int Count
        {
            get { return docsinwtgroups.Count; }
        }

        public int DocEntry
        {
            get { return docsinwtgroups.DocEntry; }
        }

        public string DocObjType
        {
            get { return docsinwtgroups.DocObjType; }
        }

        public double VatAmount
        {
            get { return docsinwtgroups.VatAmount; }
        }

        public double DocTotal
        {
            get { return docsinwtgroups.DocTotal; }
        }

        public double BaseAmount
        {
            get { return docsinwtgroups.BaseAmount; }
        }

        public double AccumulatedAmount
        {
            get { return docsinwtgroups.AccumulatedAmount; }
        }

        public double PerceptAmount
        {
            get { return docsinwtgroups.PerceptAmount; }
        }

        public double Percent
        {
            get { return docsinwtgroups.Percent; }
        }

        public void SetCurrentLine(int LineNum)
        {
            docsinwtgroups.SetCurrentLine(LineNum);
            // Runs only after the COM call returns, passing the wrapped object and the method's
            // name.
            Execute(this.OriginalSapObject, "SetCurrentLine");
        }


        public override void DisposeImp()
        {
            Common.Memory.ReleaseCOMObject(this.OriginalSapObject);
            // Clearing the field after release makes later member access throw
            // NullReferenceException instead of reaching a released COM object.
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return docsinwtgroups;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic conversion is checked only at run time: an object of another type fails
            // here, while null simply clears the field.
            docsinwtgroups = (dynamic)newObject;
        }
    }

   
}
