/*
 * Wraps an SAP Business One DI API service call problem subtype COM object behind the
 * CylaLia.BaseLayer.DI.ServiceCallProblemSubType interface, forwarding properties and XML methods
 * to it. The COM object comes in through the constructor or SetOriginalSapObject and is held in
 * one field. The XML file methods and FromXMLString also pass the object and their method name to
 * the inherited Execute after the forwarded call. DisposeImp releases the COM object and clears
 * the field, so forwarding members must not be used afterwards.
 */
using CylaLia.SAP.BaseCom;
using System;
using CylaLia.SAP.Wrapper;
using CylaLia.SAP.Common;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.ServiceCallProblemSubType))]
    class ServiceCallProblemSubTypeSap : BaseCOMBridge, CylaLia.BaseLayer.DI.ServiceCallProblemSubType
    {
        /// <summary>
        /// Stays null until the constructor or SetOriginalSapObject supplies an object, and each
        /// forwarded call dereferences it, so a null here throws NullReferenceException.
        /// </summary>
        private SAPbobsCOM.ServiceCallProblemSubType servicecallproblemsubtype = null;

        #region werapper locals
        /// <summary>
        /// Held only in this wrapper and never passed to the COM object.
        /// </summary>
        private string token;
        #endregion

        #region wrapper properties

        public SAPbobsCOM.ServiceCallProblemSubType OriginalSapObject
        {

            get
            {
                return servicecallproblemsubtype;
            }
            private set
            {
                servicecallproblemsubtype = value;
            }
        }
        #endregion

        #region wrapper constructors

        [Log]
        public ServiceCallProblemSubTypeSap(SAPbobsCOM.ServiceCallProblemSubType __servicecallproblemsubtype)
        {
            servicecallproblemsubtype = __servicecallproblemsubtype;
        }
        #endregion

        #region Wrapper attributes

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
        #endregion

        #region original attributes

        public int ProblemSubTypeID { get { return servicecallproblemsubtype.ProblemSubTypeID; } }

        public string Name
        {
            get
            {
                return servicecallproblemsubtype.Name;
            }
            set
            {
                servicecallproblemsubtype.Name = value;
            }
        }

        public string Description
        {
            get
            {
                return servicecallproblemsubtype.Description;
            }
            set
            {
                servicecallproblemsubtype.Description = value;
            }
        }
        #endregion

        #region original methods
        public void ToXMLFile(string bstrFileName)
        {
            servicecallproblemsubtype.ToXMLFile(bstrFileName);
            // Runs only after the COM call returns, so if ToXMLFile throws, Execute is skipped.
            Execute(this.OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            return servicecallproblemsubtype.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return servicecallproblemsubtype.GetXMLSchema();
        }

        public void FromXMLFile(string bstrFileName)
        {
            servicecallproblemsubtype.FromXMLFile(bstrFileName);
            Execute(this.OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(string bstrXML)
        {
            servicecallproblemsubtype.FromXMLString(bstrXML);
            Execute(this.OriginalSapObject, "FromXMLString");
        }

        #endregion

        #region BaseSapImplementation Implementation
        /// <summary>
        /// Releases the COM reference first, then nulls the field through the private setter, so
        /// GetOriginalSapObject returns null afterwards.
        /// </summary>
        [Log, LogException]
        public override void DisposeImp()
        {
            Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        [Log]
        public override object GetOriginalSapObject()
        {

            return servicecallproblemsubtype;
        }

        [Log]
        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast defers the type check to runtime, so an object that cannot convert
            // to the SAP interface fails here rather than at compile time.
            servicecallproblemsubtype = (dynamic)newObject;
        }

        #endregion


    }
}
