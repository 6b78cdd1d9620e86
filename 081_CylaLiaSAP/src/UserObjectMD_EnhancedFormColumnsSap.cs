/*
 * Wraps an SAPbobsCOM enhanced form columns collection behind the CylaLia.BaseLayer.DI interface,
 * and each property read and write goes straight to the held COM object. Yes/no properties are
 * translated between the two enum types by Wrapper.ConvertEnum in both directions. The two
 * collection methods call the COM object first and then pass that same object, with the method
 * name, to the inherited Execute. The held object comes from the constructor or
 * SetOriginalSapObject and is released by DisposeImp. After that, any member that touches it
 * throws a null reference error.
 */
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    using CylaLia.BaseLayer.DI;
    using SAPbobsCOM;

    using System;

    /// <summary>
    /// Enhanced Form Columns
    /// </summary>
    [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.UserObjectMD_EnhancedFormColumns))]
    internal class UserObjectMD_EnhancedFormColumnsSap : BaseCOMBridge, CylaLia.BaseLayer.DI.UserObjectMD_EnhancedFormColumns
    {
        #region Fields
        /// <summary>
        /// The single COM object that every wrapped member reads from or writes to.
        /// OriginalSapObject and GetOriginalSapObject both return this field.
        /// </summary>
        private SAPbobsCOM.UserObjectMD_EnhancedFormColumns userobjectmd_enhancedformcolumns;
        /// <summary>
        /// Only stored and returned here; no member of this class reads it.
        /// </summary>
        private string token;
        #endregion Fields

        #region Properties

        ///<summary>
        ///Internal Sap object to which any method is delegated
        ///</summary>
        public SAPbobsCOM.UserObjectMD_EnhancedFormColumns OriginalSapObject
        {
            get
            {
                return this.userobjectmd_enhancedformcolumns;
            }
            // Private, so code outside the class can only replace the object through
            // SetOriginalSapObject. DisposeImp uses this setter to clear it.
            private set
            {
                this.userobjectmd_enhancedformcolumns = value;
            }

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
        /// Read-only, with no setter, unlike the other text properties.
        /// </summary>
        public string Code
        {
            get
            {
                return this.userobjectmd_enhancedformcolumns.Code;
            }
        }

        public int ColumnNumber
        {
            get
            {
                return this.userobjectmd_enhancedformcolumns.ColumnNumber;
            }
            set
            {
                this.userobjectmd_enhancedformcolumns.ColumnNumber = value;
            }
        }

        public int ChildNumber
        {
            get
            {
                return this.userobjectmd_enhancedformcolumns.ChildNumber;
            }
            set
            {
                this.userobjectmd_enhancedformcolumns.ChildNumber = value;
            }
        }

        public string ColumnAlias
        {
            get
            {
                return this.userobjectmd_enhancedformcolumns.ColumnAlias;
            }
            set
            {
                this.userobjectmd_enhancedformcolumns.ColumnAlias = value;
            }
        }

        public string ColumnDescription
        {
            get
            {
                return this.userobjectmd_enhancedformcolumns.ColumnDescription;
            }
            set
            {
                this.userobjectmd_enhancedformcolumns.ColumnDescription = value;
            }
        }

        public CylaLia.BaseLayer.DI.BoYesNoEnum ColumnIsUsed
        {
            get
            {
                // The SAP value is boxed to object first so that one generic ConvertEnum call can
                // produce the target enum. The setter below does the same in the opposite
                // direction.
                return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>((object)this.userobjectmd_enhancedformcolumns.ColumnIsUsed);
            }
            set
            {
                this.userobjectmd_enhancedformcolumns.ColumnIsUsed = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>((object)value);
            }
        }

        /// <summary>
        /// Read-only; this is the line count as reported by the COM collection.
        /// </summary>
        public int Count
        {
            get
            {
                return this.userobjectmd_enhancedformcolumns.Count;
            }
        }

        public CylaLia.BaseLayer.DI.BoYesNoEnum Editable
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>((object)this.userobjectmd_enhancedformcolumns.Editable);
            }
            set
            {
                this.userobjectmd_enhancedformcolumns.Editable = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>((object)value);
            }
        }
        #endregion Properties

        #region Constructors

        public UserObjectMD_EnhancedFormColumnsSap(SAPbobsCOM.UserObjectMD_EnhancedFormColumns __userobjectmd_enhancedformcolumns)
        {
            this.userobjectmd_enhancedformcolumns = __userobjectmd_enhancedformcolumns;
        }

        #endregion Constructors

        #region Methods
        public void SetCurrentLine(int LineNum)
        {
            // The COM call runs first, so Execute receives the object after the current line has
            // already moved.
            this.userobjectmd_enhancedformcolumns.SetCurrentLine(LineNum);
            Execute(this.OriginalSapObject, "SetCurrentLine");
        }

        public void Add()
        {
            // Adds a line to the COM collection before Execute is told about "Add", following the
            // same order as SetCurrentLine.
            this.userobjectmd_enhancedformcolumns.Add();
            Execute(this.OriginalSapObject, "Add");
        }

        public override void DisposeImp()
        {

            // The COM object is released and the field is then set to null, so a later
            // GetOriginalSapObject returns null rather than a released object.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(this.OriginalSapObject);
            this.OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return this.userobjectmd_enhancedformcolumns;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // Because of the dynamic cast, the type check happens at runtime. An object of another
            // type fails on assignment, while null is accepted.
            this.userobjectmd_enhancedformcolumns = (dynamic)newObject;
        }
        #endregion Methods
    }
}
