/*
 * Wraps a SAP Business One COM child-tables object so that each property forwards straight to the
 * held COM instance. Each method makes its COM call first and then passes the same object and the
 * method name to the base bridge's Execute. DisposeImp releases the COM object and clears the
 * reference. The Get and SetOriginalSapObject overrides let the base bridge read or replace the
 * held object.
 */
using System;
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using PostSharp.Patterns.Diagnostics;

using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using CylaLia.SAP.BaseCom;

namespace CylaLia.SAP
{
    [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.UserObjectMD_ChildTables))]
    class UserObjectMD_ChildTablesSap : BaseCOMBridge, UserObjectMD_ChildTables
    {
        /// <summary>
        /// Excluded from the PostSharp logging aspect.
        /// </summary>
        [Log(AttributeExclude = true)]
        public SAPbobsCOM.UserObjectMD_ChildTables OriginalSapObject { get; private set; }
        /// <summary>
        /// Backing field for Token, which lives only in this wrapper and never reaches the COM
        /// object.
        /// </summary>
        private string sip;
        public UserObjectMD_ChildTablesSap(SAPbobsCOM.UserObjectMD_ChildTables __userobjectmd_childtables) { this.OriginalSapObject = __userobjectmd_childtables; }
        public string Token { get { return sip; } set { sip = value; } }
        public int SonNumber { get { return this.OriginalSapObject.SonNumber; } }
        public string TableName
        {
            get
            {
                return this.OriginalSapObject.TableName;
            }
            set
            {
                this.OriginalSapObject.TableName = value;
            }
        }
        public string LogTableName
        {
            get
            {
                return this.OriginalSapObject.LogTableName;
            }
            set
            {
                this.OriginalSapObject.LogTableName = value;
            }
        }
        public int Count { get { return this.OriginalSapObject.Count; } }
        public string Code { get { return this.OriginalSapObject.Code; } }
        public string ObjectName
        {
            get
            {
                return this.OriginalSapObject.ObjectName;
            }
            set
            {
                this.OriginalSapObject.ObjectName = value;
            }
        }
        public void SetCurrentLine(int LineNum)
        {
            this.OriginalSapObject.SetCurrentLine(LineNum);
            // Runs only after the COM call returns, so an exception thrown by the COM call skips
            // it.
            Execute(OriginalSapObject, "SetCurrentLine");
        }
        public void Add()
        {
            this.OriginalSapObject.Add();
            Execute(OriginalSapObject, "Add");
        }
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.MSInternal", "CA908:AvoidTypesThatRequireJitCompilationInPrecompiledAssemblies", Justification = "SAP Specyfic")]
        public override void DisposeImp()
        {
            // Nulling the field after release means any forwarded member used after disposal
            // throws NullReferenceException.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject); this.OriginalSapObject = null;
        }
        public override object GetOriginalSapObject()
        {
            return this.OriginalSapObject;
        }
        public override void SetOriginalSapObject(object newObject)
        {
            // The as cast yields null for an object of any other type, leaving the wrapper empty
            // instead of throwing.
            this.OriginalSapObject = newObject as SAPbobsCOM.UserObjectMD_ChildTables;
        }
    }
}
