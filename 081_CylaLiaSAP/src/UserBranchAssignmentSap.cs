/*
 * Adapts an SAP Business One UserBranchAssignment COM object to the DI UserBranchAssignment
 * interface. Properties read and write straight through to the wrapped object. Add, SetCurrentLine
 * and Delete first call the COM method, then pass the wrapped object and the method's name to the
 * base class's Execute. DisposeImp releases the COM object and clears the field, so the wrapper
 * must not be used after disposal.
 */
using CylaLia.BaseLayer;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using System;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.UserBranchAssignment))]
    [Log]
    internal class UserBranchAssignmentSap : BaseCOMBridge, BaseLayer.DI.UserBranchAssignment
    {
        private SAPbobsCOM.UserBranchAssignment userbranchassignment = null;
        /// <summary>
        /// Backing store for Token; nothing else in this class reads it.
        /// </summary>
        private String sek;
        public SAPbobsCOM.UserBranchAssignment OriginalSapObject
        {
            get { return userbranchassignment; }
            private set
            {
                userbranchassignment = value;
            }
        }

        /// <summary>
        /// The object is stored as given, with no null check, so a null argument only shows up
        /// later as a NullReferenceException on the first member access.
        /// </summary>
        public UserBranchAssignmentSap(SAPbobsCOM.UserBranchAssignment __userbranchassignment)
        {

            userbranchassignment = __userbranchassignment;
        }
        public String Token
        {
            get => sek;
            set
            {
                sek = value;
            }
        }
        public int Count
        {
            get
            {
                return userbranchassignment.Count;
            }
        }
        public string UserCode
        {
            get
            {
                return userbranchassignment.UserCode;
            }
        }
        public int BPLID
        {
            get
            {
                return userbranchassignment.BPLID;
            }
            set
            {
                userbranchassignment.BPLID = value;
            }
        }
        public void Add()
        {
            userbranchassignment.Add();
            // The COM call comes first, and Execute then receives the same wrapped object together
            // with the literal name of the method just called.
            Execute(OriginalSapObject, "Add");
        }
        public void SetCurrentLine(int LineNum)
        {
            userbranchassignment.SetCurrentLine(LineNum);
            Execute(OriginalSapObject, "SetCurrentLine");
        }
        public void Delete()
        {
            userbranchassignment.Delete();
            Execute(OriginalSapObject, "Delete");
        }

        public override void DisposeImp()
        {
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            // This goes through the private setter, and afterwards every member that touches the
            // field throws NullReferenceException.
            OriginalSapObject = null;
        }

        public override Object GetOriginalSapObject()
        {
            return userbranchassignment;
        }

        public override void SetOriginalSapObject(Object newObject)
        {
            // The dynamic cast moves the type check to run time, so an object that is not an
            // SAPbobsCOM.UserBranchAssignment throws a RuntimeBinderException here rather than
            // failing to compile.
            userbranchassignment = (dynamic)newObject;
        }
    }
}
