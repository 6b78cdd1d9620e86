/*
 * Wraps one SAP DI API InventoryPostingLineUoM COM object behind the
 * CylaLia.BaseLayer.DI.InventoryPostingLineUoM interface. Each property get or set and each XML
 * call passes straight through to the held object. The user-fields wrapper is built on first
 * access and added to the inherited disposables list, together with a delegate that re-reads the
 * SAP UserFields property. DisposeImp releases the held COM object and clears the reference, so
 * the wrapper must not be used after disposal.
 */
using System;
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using SAPbobsCOM;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.InventoryPostingLineUoM))]
    internal class InventoryPostingLineUoMSap : BaseCOMBridge, CylaLia.BaseLayer.DI.InventoryPostingLineUoM
    {
#pragma warning disable SA1650 // ElementDocumentationMustBeSpelledCorrectly
        #region Members
 
        /// <summary>
        /// The wrapped COM object that every member below reads or writes; it is null after
        /// DisposeImp.
        /// </summary>
        private SAPbobsCOM.InventoryPostingLineUoM _inventorypostinglineuom;
        #endregion
        /// <summary>
        /// The setter is private, and DisposeImp uses it to clear the reference after release.
        /// </summary>
        public SAPbobsCOM.InventoryPostingLineUoM OriginalSapObject
        {
            get
            {
                return _inventorypostinglineuom;
            }
 
            private set
            {
                _inventorypostinglineuom = value;
            }
        }
        #region Constructors
 
        /// <summary>
        /// There is no null check: a null argument is stored as is, and each later member call then
        /// throws NullReferenceException.
        /// </summary>
        public InventoryPostingLineUoMSap(SAPbobsCOM.InventoryPostingLineUoM __inventorypostinglineuom)
        {
            _inventorypostinglineuom = __inventorypostinglineuom;
        }
        #endregion
        #region Properties
 
        private string __token;
        /// <summary>
        /// Token is kept only on this wrapper and is never passed to the SAP object.
        /// </summary>
        public string Token
        {
            get
            {
                return __token;
            }
 
            set
            {
                __token = value;
            }
        }
 
        /// <summary>
        /// DocumentEntry, LineNumber and ChildNumber only read from the SAP object; none of them
        /// can be set through this wrapper.
        /// </summary>
        public Int32 DocumentEntry
        {
            get
            {
                return this._inventorypostinglineuom.DocumentEntry;
            }
        }
 
        public Int32 LineNumber
        {
            get
            {
                return this._inventorypostinglineuom.LineNumber;
            }
        }
 
        public Int32 ChildNumber
        {
            get
            {
                return this._inventorypostinglineuom.ChildNumber;
            }
        }
 
        public Double UoMCountedQuantity
        {
            get
            {
                return _inventorypostinglineuom.UoMCountedQuantity;
            }
 
            set
            {
                _inventorypostinglineuom.UoMCountedQuantity = value;
            }
        }
 
        /// <summary>
        /// ItemsPerUnit is read-only here, while the counted quantities and codes below forward
        /// both get and set.
        /// </summary>
        public Double ItemsPerUnit
        {
            get
            {
                return this._inventorypostinglineuom.ItemsPerUnit;
            }
        }
 
        public Double CountedQuantity
        {
            get
            {
                return _inventorypostinglineuom.CountedQuantity;
            }
 
            set
            {
                _inventorypostinglineuom.CountedQuantity = value;
            }
        }
 
        public String UoMCode
        {
            get
            {
                return _inventorypostinglineuom.UoMCode;
            }
 
            set
            {
                _inventorypostinglineuom.UoMCode = value;
            }
        }
 
        public String BarCode
        {
            get
            {
                return _inventorypostinglineuom.BarCode;
            }
 
            set
            {
                _inventorypostinglineuom.BarCode = value;
            }
        }
 
        private CylaLia.BaseLayer.DI.Fields _userfields;
        public CylaLia.BaseLayer.DI.Fields UserFields
        {
            get
            {
                // The Fields wrapper is created once, and later reads return the cached instance
                // rather than wrapping the COM property again.
                if (_userfields == null)
                {
                    _userfields = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.Fields>(_inventorypostinglineuom.UserFields, this);
                    // The descriptor holds the wrapper, a delegate that reads the current SAP
                    // UserFields value, and the property name as a string.
                    disposables.Add(new DisposeDecriptor()
                    {
                        BaseObject = _userfields,
                        GetOriginSAPValueMethod = new Func<object>(() => _inventorypostinglineuom.UserFields),
                        NameProperty = "UserFields"
                    });
                }
                return _userfields;
            }
        }
        #endregion
        #region Methods
 
        public void ToXMLFile(String bstrFileName)
        {
            _inventorypostinglineuom.ToXMLFile(bstrFileName);
            // The SAP call runs first, and Execute is called only after it returns without
            // throwing; an exception from SAP skips Execute.
            this.Execute(this.OriginalSapObject, "ToXMLFile");
        }
 
        /// <summary>
        /// ToXMLString and GetXMLSchema return the SAP result directly and, unlike the three
        /// methods that read or write files or XML strings, do not call Execute.
        /// </summary>
        public String ToXMLString()
        {
            return this._inventorypostinglineuom.ToXMLString();
        }
 
        public String GetXMLSchema()
        {
            return this._inventorypostinglineuom.GetXMLSchema();
        }
 
        public void FromXMLFile(String bstrFileName)
        {
            _inventorypostinglineuom.FromXMLFile(bstrFileName);
            this.Execute(this.OriginalSapObject, "FromXMLFile");
        }
 
        public void FromXMLString(String bstrXML)
        {
            _inventorypostinglineuom.FromXMLString(bstrXML);
            this.Execute(this.OriginalSapObject, "FromXMLString");
        }
        #endregion
 
        #region Implementation
 
        public override void DisposeImp()
        {
            // The object is released before the reference is nulled, so the release receives the
            // live object. Any member call made after this throws NullReferenceException.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(this.OriginalSapObject);
            this.OriginalSapObject = null;
        }
 
        public override object GetOriginalSapObject()
        {
            return _inventorypostinglineuom;
        }
 
        public override void SetOriginalSapObject(object newObject)
        {
            // The conversion through dynamic is checked at run time, so an object of the wrong
            // type fails here rather than at compile time. A null value is stored as null.
            _inventorypostinglineuom = (dynamic)newObject;
        }
        #endregion
#pragma warning restore SA1650 // ElementDocumentationMustBeSpelledCorrectly
    }
}
