/*
 * Adapts an SAP Business One DI API CallMessage COM object to the CylaLia CallMessage interface by
 * forwarding each member to the wrapped object kept in callmessage. Enum values cross between the
 * two enum families through Wrapper.ConvertEnum. The argument collection is wrapped lazily and
 * registered in the inherited disposables list. XML import and export forward to SAP first, then
 * hand the wrapped object and the operation name to the inherited Execute. After DisposeImp the
 * reference is null, so further member calls fail.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using System;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.CallMessage))]
    class CallMessageSap : BaseCOMBridge, CylaLia.BaseLayer.DI.CallMessage
    {
        SAPbobsCOM.CallMessage callmessage;
        /// <summary>
        /// Held only in this wrapper and never passed to the SAP object.
        /// </summary>
        string token;
        CallMessageArguments callmessagearguments;
        /// <summary>
        /// Hides the base member with a typed version; the private setter lets DisposeImp clear the
        /// reference.
        /// </summary>
        public new SAPbobsCOM.CallMessage OriginalSapObject
        {
            get
            {
                return callmessage;
            }
            private set
            {
                callmessage = value;
            }
        }

        public CallMessageSap(SAPbobsCOM.CallMessage __callmessage)
        {
            callmessage = __callmessage;
        }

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

        public int ID
        {
            get
            {
                return callmessage.ID;
            }
        }

        public CallMessageTypeEnum Type
        {
            get
            {
                // Converts in both directions between the SAP enum and the CylaLia enum; Status
                // below offers only the read direction.
                return Wrapper.Wrapper.ConvertEnum<CallMessageTypeEnum>(callmessage.Type);
            }
            set
            {
                callmessage.Type = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.CallMessageTypeEnum>(value);
            }
        }

        public string ErrorCode
        {
            get
            {
                return callmessage.ErrorCode;
            }
            set
            {
                callmessage.ErrorCode = value;
            }
        }

        public string MessageBody
        {
            get
            {
                return callmessage.MessageBody;
            }
            set
            {
                callmessage.MessageBody = value;
            }
        }

        public CallMessageStatusEnum Status
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<CallMessageStatusEnum>(callmessage.Status);
            }
        }

        public DateTime CreationDate
        {
            get
            {
                return callmessage.CreationDate;
            }
            set
            {
                callmessage.CreationDate = value;
            }
        }

        public int CreationTime
        {
            get
            {
                return callmessage.CreationTime;
            }
            set
            {
                callmessage.CreationTime = value;
            }
        }

        public CallMessageArguments CallMessageArguments
        {
            get
            {
                // Built on first read and cached, so later reads return the same wrapper and only
                // one dispose entry is ever added.
                if (callmessagearguments == null)
                {
                    callmessagearguments = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.CallMessageArguments>(callmessage.CallMessageArguments, this);
                    // The entry stores the wrapper, a lambda that re-reads the current SAP
                    // collection from callmessage at call time, and the property name, for the
                    // base class to use.
                    disposables.Add(new DisposeDecriptor
                    {
                        BaseObject = callmessagearguments,
                        GetOriginSAPValueMethod = () => { return callmessage.CallMessageArguments; },
                        NameProperty = "CallMessageArguments"
                    });
                }
                return callmessagearguments;
            }
        }

        public void ToXMLFile(string bstrFileName)
        {
            callmessage.ToXMLFile(bstrFileName);
            // Execute runs only after the SAP call returns, with the operation name as its label.
            Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            // Unlike the XML file and import methods, this and GetXMLSchema return the SAP result
            // without calling Execute.
            return callmessage.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return callmessage.GetXMLSchema();
        }

        public void FromXMLFile(string bstrFileName)
        {
            callmessage.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(string bstrXML)
        {
            callmessage.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }

        public override void DisposeImp()
        {
            // Releases the COM object before clearing the field, since once it is null it can no
            // longer be released.
            Common.Memory.ReleaseCOMObject(this.OriginalSapObject);
            OriginalSapObject = null;
        }
        public override object GetOriginalSapObject()
        {
            return callmessage;
        }

        public override void SetOriginalSapObject(Object newObject)
        {
            // The dynamic conversion is checked at run time, so an object that is not a
            // CallMessage fails here rather than at compile time.
            callmessage = (dynamic)newObject;
        }

    }
}
