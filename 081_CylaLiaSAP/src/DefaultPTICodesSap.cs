/*
 * Wraps an SAP Business One DI API DefaultPTICodes COM object behind the library's own
 * DefaultPTICodes interface. Property reads and writes go straight to the COM object, and enum
 * values are translated between the SAP and library enum types through Wrapper.ConvertEnum. Add
 * and SetCurrentLine call the COM method first, then pass the wrapped object and the method name
 * to the base class's Execute.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using System;

namespace CylaLia.SAP
{
    [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.DefaultPTICodes))]
    internal class DefaultPTICodesSap : BaseCom.BaseCOMBridge, DefaultPTICodes
    {
        /// <summary>
        /// Single backing reference shared by OriginalSapObject, GetOriginalSapObject and
        /// SetOriginalSapObject; every forwarding member reads it.
        /// </summary>
        private SAPbobsCOM.DefaultPTICodes _DefaultPTICodes;
        private string _Token;

        public SAPbobsCOM.DefaultPTICodes OriginalSapObject
        {
            get
            {
                return _DefaultPTICodes;
            }
            private set
            {
                this._DefaultPTICodes = value;
            }
        }

        public DefaultPTICodesSap(SAPbobsCOM.DefaultPTICodes __defaultpticodes)
        {
            this._DefaultPTICodes = __defaultpticodes;
        }

        public int Count
        {
            get
            {
                return _DefaultPTICodes.Count;
            }
        }
        public CylaLia.BaseLayer.DI.BoObjectTypes DocObjectCode
        {
            get
            {
                // The getter converts the SAP value to the library enum, and the setter below
                // converts the other way.
                return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoObjectTypes>(_DefaultPTICodes.DocObjectCode);
            }
            set
            {
                _DefaultPTICodes.DocObjectCode = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoObjectTypes>(value);

            }
        }

        public CylaLia.BaseLayer.DI.BoDocumentSubType DocumentSubType
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoDocumentSubType>(_DefaultPTICodes.DocumentSubType);
            }
            set
            {
                _DefaultPTICodes.DocumentSubType = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoDocumentSubType>(value);

            }
        }

        public string DefaultPTICode { get => _DefaultPTICodes.DefaultPTICode; set => _DefaultPTICodes.DefaultPTICode = value; }

        /// <summary>
        /// Token lives only in this wrapper and is never written to the COM object.
        /// </summary>
        public string Token { get => _Token; set => _Token = value; }

        public void Add()
        {
            // The COM call runs before Execute, so Execute receives the object after the line has
            // been added.
            this._DefaultPTICodes.Add();
            Execute(OriginalSapObject, nameof(Add));
        }

        public void SetCurrentLine(int LineNum)
        {
            this._DefaultPTICodes.SetCurrentLine(LineNum);
            Execute(OriginalSapObject, nameof(SetCurrentLine));
        }
        #region IDisposable Support
        public override void DisposeImp()
        {
            // The release needs the live reference, so it comes before clearing it; after
            // disposal, forwarding members such as Count throw NullReferenceException.
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }
        #endregion
        #region IBaseSap Members

        public override object GetOriginalSapObject()
        {
            return _DefaultPTICodes;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The cast goes through dynamic, so an object of the wrong type fails at runtime on
            // this assignment rather than at compile time.
            this._DefaultPTICodes = (dynamic)newObject;
        }

        #endregion
    }
}
