/*
 * Wraps a SAPbobsCOM AcctSegmnt_Categories COM object behind the
 * BaseLayer.DI.AcctSegmnt_Categories interface. All properties except Token read and write
 * straight through to that object. Token lives only in this wrapper. SetCurrentLine and Add call
 * the COM method first and then hand the wrapped object and the method name to the inherited
 * Execute. One field holds the wrapped reference and is shared by the constructor,
 * OriginalSapObject, DisposeImp and SetOriginalSapObject.
 */
using System;
using CylaLia.BaseLayer;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;
using SAPbobsCOM;

namespace CylaLia.SAP
{
    [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.AcctSegmnt_Categories))]
    class AcctSegmnt_CategoriesSap : BaseCOMBridge, BaseLayer.DI.AcctSegmnt_Categories
    {
        private SAPbobsCOM.AcctSegmnt_Categories acctsegmnt_categories;

        public SAPbobsCOM.AcctSegmnt_Categories OriginalSapObject
        {
            get { return acctsegmnt_categories;}
            private set { acctsegmnt_categories = value; }
        }
        public AcctSegmnt_CategoriesSap(SAPbobsCOM.AcctSegmnt_Categories __acctsegmnt_categories)
        {
            acctsegmnt_categories = __acctsegmnt_categories;
        }
        //Strings

        String token;
        public string Token
        {
            get { return token; }
            set { token = value; }
        }

        public Int32 SegmentID
        {
            get { return acctsegmnt_categories.SegmentID; }
            set { acctsegmnt_categories.SegmentID = value; }
        }

        public String Code
        {
            get { return acctsegmnt_categories.Code; }
            set { acctsegmnt_categories.Code = value; }
        }

        public String Name
        {
            get { return acctsegmnt_categories.Name; }
            set { acctsegmnt_categories.Name = value; }
        }

        public String ShortName
        {
            get { return acctsegmnt_categories.ShortName; }
            set { acctsegmnt_categories.ShortName = value; }
        }

        public void SetCurrentLine(int LineNum)
        {
            acctsegmnt_categories.SetCurrentLine(LineNum);
            // Execute runs after the COM call, so it receives the object in its post-call state.
            Execute(OriginalSapObject, nameof(SetCurrentLine));
        }

        public void Add()
        {
            acctsegmnt_categories.Add();
            Execute(OriginalSapObject, nameof(Add));
        }

        /// <summary>
        /// After this the field is null, so any later property or method call throws
        /// NullReferenceException.
        /// </summary>
        public override void DisposeImp()
        {CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return acctsegmnt_categories;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic conversion is checked at run time, so an incompatible object throws
            // here.
            acctsegmnt_categories = (dynamic)newObject;
        }
    }
}
