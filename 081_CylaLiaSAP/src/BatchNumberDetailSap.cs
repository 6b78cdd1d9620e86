/*
 * Wraps an SAPbobsCOM BatchNumberDetail COM object so that it can be used through the CylaLia
 * BaseLayer DI BatchNumberDetail interface. Most members read or write the matching member of the
 * held COM object directly. Status is converted between the SAP and BaseLayer enum types in both
 * directions. UserFields is wrapped on first access and registered in the base class's disposables
 * list. The XML import and file-export methods call Execute after the COM call. DisposeImp
 * releases the COM object and clears the reference.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using System;
using SAPbobsCOM;

namespace CylaLia.SAP
{
    /// <summary>
    /// Records the SAPbobsCOM type that this class wraps.
    /// </summary>
    [Wraps(WrapperType = typeof(SAPbobsCOM.BatchNumberDetail))]
    internal class BatchNumberDetailSap:BaseCOMBridge,CylaLia.BaseLayer.DI.BatchNumberDetail
    {
        #region Implementation
        /// <summary>
        /// The COM object that nearly every member forwards to; DisposeImp clears it and
        /// SetOriginalSapObject replaces it.
        /// </summary>
        private SAPbobsCOM.BatchNumberDetail batchnumberdetail;

        public SAPbobsCOM.BatchNumberDetail OriginalSapObject
        {
            get { return batchnumberdetail; }
            // Private, so from outside the object can only be swapped through
            // SetOriginalSapObject.
            private set { batchnumberdetail = value; }
        }

        public BatchNumberDetailSap(SAPbobsCOM.BatchNumberDetail __batchnumberdetail)
        {
            batchnumberdetail = __batchnumberdetail;
        }



        #endregion //Implementation

        #region IBatchNumberDetail Members
        
        /// <summary>
        /// Stored only in this wrapper and never passed to the COM object.
        /// </summary>
        private string token;
        public string Token
        {
            get { return token; }
            set { token = value; }
        }
        /// <summary>
        /// DocEntry, ItemCode, ItemDescription, Batch and SystemNumber have getters only, so this
        /// wrapper cannot change them.
        /// </summary>
        public int DocEntry
        {
            get { return batchnumberdetail.DocEntry; }
        }

        public string ItemCode
        {
            get { return batchnumberdetail.ItemCode; }
        }

        public string ItemDescription
        {
            get { return batchnumberdetail.ItemDescription; }
        }

        public CylaLia.BaseLayer.DI.BoDefaultBatchStatus Status
        {
            get
            {
                // The getter converts the SAP enum to the BaseLayer enum, and the setter converts
                // the other way before writing to the COM object.
                return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoDefaultBatchStatus>(batchnumberdetail.Status);
            }
            set
            {
                batchnumberdetail.Status = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoDefaultBatchStatus>(value);
            }
        }

        

        public string Batch
        {
            get { return batchnumberdetail.Batch; }
        }

        public string BatchAttribute1
        {
            get
            {
                return batchnumberdetail.BatchAttribute1;
            }
            set
            {
                batchnumberdetail.BatchAttribute1 =value;
            }
        }

        public string BatchAttribute2
        {
            get
            {
                return batchnumberdetail.BatchAttribute2;
            }
            set
            {
                batchnumberdetail.BatchAttribute2 =value;
            }
        }

        public DateTime AdmissionDate
        {
            get
            {
                return batchnumberdetail.AdmissionDate;
            }
            set
            {
                batchnumberdetail.AdmissionDate =value;
            }
        }

        public DateTime ManufacturingDate
        {
            get
            {
                return batchnumberdetail.ManufacturingDate;
            }
            set
            {
                batchnumberdetail.ManufacturingDate =value;
            }
        }

        public DateTime ExpirationDate
        {
            get
            {
                return batchnumberdetail.ExpirationDate;
            }
            set
            {
                batchnumberdetail.ExpirationDate =value;
            }
        }

        public string Details
        {
            get
            {
                return batchnumberdetail.Details;
            }
            set
            {
                batchnumberdetail.Details =value;
            }
        }

        public int SystemNumber
        {
            get { return batchnumberdetail.SystemNumber; }
        }

        /// <summary>
        /// Cached wrapper around the COM UserFields collection; stays null until UserFields is
        /// first read.
        /// </summary>
        private CylaLia.BaseLayer.DI.Fields userfields;
        public CylaLia.BaseLayer.DI.Fields UserFields
        {
            get 
            {
                // Only the first read creates the wrapper, so the dispose descriptor below is
                // added once and later reads return the same instance.
                if (userfields==null)
                {
                    userfields = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.Fields>(batchnumberdetail.UserFields ,this);
                    // The delegate reads batchnumberdetail at call time, so it returns the
                    // UserFields of whichever COM object the field holds at that moment.
                    disposables.Add( new DisposeDecriptor() { BaseObject=userfields,NameProperty="UserFields", GetOriginSAPValueMethod=()=>batchnumberdetail.UserFields});
                }
                return userfields; 
            }
        }

        public void ToXMLFile(string bstrFileName)
        {
            batchnumberdetail.ToXMLFile(bstrFileName);
            // Execute gets the raw COM object and the operation name, and runs only if the COM
            // call above returned without throwing.
            Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            // No Execute call follows here or in GetXMLSchema; the COM result is returned
            // directly.
            return batchnumberdetail.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return batchnumberdetail.GetXMLSchema();
        }

        public void FromXMLFile(string bstrFileName)
        {
            batchnumberdetail.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(string bstrXML)
        {
            batchnumberdetail.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }

        #endregion

        #region BaseCOMBridge Members

        public override void DisposeImp()
        {
            // Releases the COM object first, then drops the reference through the private setter.
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return OriginalSapObject;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // Because of the dynamic cast, the conversion to BatchNumberDetail is checked only at
            // run time, and an incompatible object throws then.
            batchnumberdetail = (dynamic)newObject;
        }

        #endregion
    }
}
