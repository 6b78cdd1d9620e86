/*
 * Wraps an SAP Business One service group COM object behind the CylaLia ServiceGroup interface,
 * passing every property and XML call through to that object. The XML file calls and FromXMLString
 * also report the operation name to the inherited Execute after the SAP call returns. The Token
 * value is held only on the wrapper. DisposeImp releases the COM object and clears the reference,
 * which makes the wrapper unusable afterwards.
 */
using System;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using SAPbobsCOM;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.ServiceGroup))]
    internal class ServiceGroupSap : BaseCOMBridge, CylaLia.BaseLayer.DI.ServiceGroup
    {
        /// <summary>
        /// Every member reads or writes through this reference, so once DisposeImp sets it to null,
        /// any later member access throws NullReferenceException.
        /// </summary>
        private SAPbobsCOM.ServiceGroup servicegroup;
        private string rdm;

        public SAPbobsCOM.ServiceGroup OriginalSapObject
        {
            get
            {
                return servicegroup;
            }
            private set
            {
                servicegroup = value;
            }
        }

        /// <summary>
        /// The argument is stored as given, without any null check.
        /// </summary>
        public ServiceGroupSap(SAPbobsCOM.ServiceGroup __servicegroup)
        {
            servicegroup = __servicegroup;
        }

        public string Token
        {
            get
            {
                return rdm;
            }
            set
            {
                rdm = value;
            }
        }

        public int AbsEntry
        {
            get { return servicegroup.AbsEntry; }
        }

        public string ServiceGroupCode
        {
            get
            {
                return servicegroup.ServiceGroupCode;
            }
            set
            {
                servicegroup.ServiceGroupCode = value;
            }
        }

        public string Description
        {
            get
            {
                return servicegroup.Description;
            }
            set
            {
                servicegroup.Description = value;
            }
        }

        public void ToXMLFile(string bstrFileName)
        {
            servicegroup.ToXMLFile(bstrFileName);
            // Execute runs only after the SAP call returns, so it is skipped if that call throws.
            Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            return servicegroup.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return servicegroup.GetXMLSchema();
        }

        public void FromXMLFile(string bstrFileName)
        {
            servicegroup.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(string bstrXML)
        {
            servicegroup.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }

        /// <summary>
        /// The object is released first and the reference cleared second, going through the private
        /// setter.
        /// </summary>
        public override void DisposeImp()
        {
            Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return servicegroup;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The cast to dynamic means the conversion is checked at runtime, so a wrong object
            // type fails here rather than at compile time.
            servicegroup = (dynamic)newObject;
        }
    }
}
