/*
 * Adapts a SAPbobsCOM AlertManagement COM object to the CylaLia.BaseLayer.DI.AlertManagement
 * interface by forwarding each property and method to the one COM instance held in a private
 * field. Enum-typed properties pass through Wrapper.ConvertEnum, from the SAPbobsCOM enum type on
 * reads and back to it on writes. Child objects (recipients, documents, user fields) are wrapped
 * on first access, cached, and registered in the inherited disposables list. Each registration
 * carries a delegate that reads the child from the COM object again. The XML file and import
 * methods call the inherited Execute after the COM call, naming the operation. DisposeImp releases
 * the COM object, and GetOriginalSapObject and SetOriginalSapObject let the base class read or
 * replace it.
 */
using System;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Wrapper;
using SAPbobsCOM;
using CylaLia.SAP.Common;


namespace CylaLia.SAP
{
    /// <summary>
    /// The attribute records SAPbobsCOM.AlertManagement as the COM type this class wraps.
    /// </summary>
    [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.AlertManagement))]
    internal class AlertManagementSap : CylaLia.SAP.BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.AlertManagement
    {
        /// <summary>
        /// Every member below reads this field directly, so it must be non-null whenever a member
        /// is used. DisposeImp sets it to null.
        /// </summary>
        private SAPbobsCOM.AlertManagement alertmanagement;
        /// <summary>
        /// The setter is private, and DisposeImp uses it to clear the reference after release. The
        /// getter returns the same field that GetOriginalSapObject returns.
        /// </summary>
        public SAPbobsCOM.AlertManagement OriginalSapObject
        {
            get
            {
                return alertmanagement;
            }
            private set
            {
                alertmanagement = value;
            }
        }

        /// <summary>
        /// The constructor stores the given COM object without a null check. From then on,
        /// releasing it is done by DisposeImp.
        /// </summary>
        public AlertManagementSap(SAPbobsCOM.AlertManagement __alertmanagement)
        {
            alertmanagement = __alertmanagement;
        }
        /// <summary>
        /// The token is only stored and returned here. No member of this class passes it to the COM
        /// object.
        /// </summary>
        private string token;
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
        /// Code has only a getter, so this wrapper can read it but not assign it.
        /// </summary>
        public int Code
        {
            get
            {
                return alertmanagement.Code;
            }
        }

        public string Name
        {
            get
            {
                return alertmanagement.Name;
            }
            set
            {
                alertmanagement.Name = value;
            }
        }

        /// <summary>
        /// Type is read-only here. The COM enum value is converted into the CylaLia enum type
        /// before it is returned.
        /// </summary>
        public CylaLia.BaseLayer.DI.AlertManagementTypeEnum Type
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.AlertManagementTypeEnum>(alertmanagement.Type);
            }
        }

        public CylaLia.BaseLayer.DI.AlertManagementPriorityEnum Priority
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.AlertManagementPriorityEnum>(alertmanagement.Priority);
            }
            set
            {
                // Writes convert the other way, from the CylaLia enum type into
                // SAPbobsCOM.AlertManagementPriorityEnum, before assigning to the COM object.
                alertmanagement.Priority = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.AlertManagementPriorityEnum>(value);
            }
        }

        public CylaLia.BaseLayer.DI.BoYesNoEnum Active
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>(alertmanagement.Active);
            }
            set
            {
                alertmanagement.Active = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }

        public string Param
        {
            get
            {
                return alertmanagement.Param;
            }
            set
            {
                alertmanagement.Param = value;
            }
        }

        public int QueryID
        {
            get
            {
                return alertmanagement.QueryID;
            }
            set
            {
                alertmanagement.QueryID = value;
            }
        }

        public CylaLia.BaseLayer.DI.AlertManagementFrequencyType FrequencyType
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.AlertManagementFrequencyType>(alertmanagement.FrequencyType);
            }
            set
            {
                alertmanagement.FrequencyType = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.AlertManagementFrequencyType>(value);
            }
        }

        public int DayOfExecution
        {
            get
            {
                return alertmanagement.DayOfExecution;
            }
            set
            {
                alertmanagement.DayOfExecution = value;
            }
        }

        public DateTime ExecutionTime
        {
            get
            {
                return alertmanagement.ExecutionTime;
            }
            set
            {
                alertmanagement.ExecutionTime = value;
            }
        }

        /// <summary>
        /// The last and next execution values have only getters in this wrapper. Callers can read
        /// them but not set them.
        /// </summary>
        public DateTime LastExecutionDate
        {
            get
            {
                return alertmanagement.LastExecutionDate;
            }
        }

        public int LastExecutionTime
        {
            get
            {
                return alertmanagement.LastExecutionTime;
            }
        }

        public DateTime NextExecutionDate
        {
            get
            {
                return alertmanagement.NextExecutionDate;
            }
        }

        public DateTime NextExecutionTime
        {
            get
            {
                return alertmanagement.NextExecutionTime;
            }
        }

        public CylaLia.BaseLayer.DI.BoYesNoEnum SaveHistory
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>(alertmanagement.SaveHistory);
            }
            set
            {
                alertmanagement.SaveHistory = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }
        /// <summary>
        /// The field stays null until the first call to the property below. After that it holds the
        /// single wrapper returned on every later access.
        /// </summary>
        private CylaLia.BaseLayer.DI.AlertManagementRecipients alertmanagementrecipients;
        public CylaLia.BaseLayer.DI.AlertManagementRecipients AlertManagementRecipients
        {
            get
            {
                // The null check makes GetWrapper and the disposables registration run once per
                // instance. Without it, each access would add another wrapper and another
                // descriptor.
                if (alertmanagementrecipients == null)
                {
                    alertmanagementrecipients = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.AlertManagementRecipients>(alertmanagement.AlertManagementRecipients, this);
                    // The descriptor stores the wrapper, the property name, and a lambda. The
                    // lambda reads alertmanagement.AlertManagementRecipients when it is invoked,
                    // not when it is created, so it reflects whatever COM object the field holds
                    // at that moment.
                    disposables.Add(new CylaLia.SAP.BaseCom.DisposeDecriptor() { BaseObject = alertmanagementrecipients, GetOriginSAPValueMethod = () => { return alertmanagement.AlertManagementRecipients; }, NameProperty = "AlertManagementRecipients" });
                }
                return alertmanagementrecipients;
            }
        }

        private CylaLia.BaseLayer.DI.AlertManagementDocuments alertmanagementdocuments;
        public CylaLia.BaseLayer.DI.AlertManagementDocuments AlertManagementDocuments
        {
            get
            {
                if (alertmanagementdocuments == null)
                {
                    alertmanagementdocuments = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.AlertManagementDocuments>(alertmanagement.AlertManagementDocuments, this);
                    disposables.Add(new CylaLia.SAP.BaseCom.DisposeDecriptor() { BaseObject = alertmanagementdocuments, GetOriginSAPValueMethod = () => { return alertmanagement.AlertManagementDocuments; }, NameProperty = "AlertManagementDocuments" });
                }
                return alertmanagementdocuments;
            }
        }

        public int FrequencyInterval
        {
            get
            {
                return alertmanagement.FrequencyInterval;
            }
            set
            {
                alertmanagement.FrequencyInterval = value;
            }
        }
        /// <summary>
        /// This follows the same lazy wrap-and-register pattern as the recipients and documents
        /// properties, this time for the COM UserFields collection.
        /// </summary>
        CylaLia.BaseLayer.DI.Fields userfields;
        public CylaLia.BaseLayer.DI.Fields UserFields
        {
            get
            {
                if (userfields == null)
                {
                    userfields = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.Fields>(alertmanagement.UserFields, this);
                    disposables.Add(new CylaLia.SAP.BaseCom.DisposeDecriptor() { BaseObject = userfields, GetOriginSAPValueMethod = () => { return alertmanagement.UserFields; }, NameProperty = "UserFields" });
                }
                return userfields;
            }
        }

        public void ToXMLFile(string bstrFileName)
        {
            alertmanagement.ToXMLFile(bstrFileName);
            // Execute runs only after the COM call returns. If ToXMLFile throws, Execute is
            // skipped.
            Execute(this.OriginalSapObject, "ToXMLFile");
        }

        /// <summary>
        /// Unlike the file and import methods, this one and GetXMLSchema do not call Execute. They
        /// return the COM string unchanged.
        /// </summary>
        public string ToXMLString()
        {
            var result = alertmanagement.ToXMLString();
            return result;
        }

        public string GetXMLSchema()
        {
            var result = alertmanagement.GetXMLSchema();
            return result;
        }

        public void FromXMLFile(string bstrFileName)
        {
            alertmanagement.FromXMLFile(bstrFileName);
            // The import changes the COM object's state before Execute is called with the
            // operation name.
            Execute(this.OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(string bstrXML)
        {
            alertmanagement.FromXMLString(bstrXML);
            Execute(this.OriginalSapObject, "FromXMLString");
        }

        public override void DisposeImp()
        {
            // Memory.ReleaseCOMObject receives the current COM reference. The field is then
            // nulled, so later members see null and do not reach the released object.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return alertmanagement;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast is checked at run time, so an object that is not a
            // SAPbobsCOM.AlertManagement fails here. Cached child wrappers are not reset by this
            // method.
            alertmanagement = (dynamic)newObject;
        }
    }
}
