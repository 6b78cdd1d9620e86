/*
 * Wraps a SAPbobsCOM WebClientNotification COM object. Each property except Token reads and writes
 * straight through to that object. ToXMLFile, FromXMLFile and FromXMLString call the object, then
 * pass it and the method name to the inherited Execute. DisposeImp releases the object.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using System;

namespace CylaLia.SAP
{
    [CylaLia.SAP.Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.WebClientNotification))]
    class WebClientNotificationSap : BaseCOMBridge, WebClientNotification, IDisposable, IBaseSap
    {
        /// <summary>
        /// Every pass-through member reads this field, so none of them can be used once DisposeImp
        /// has cleared it.
        /// </summary>
        private SAPbobsCOM.WebClientNotification webclientnotification;

        public SAPbobsCOM.WebClientNotification OriginalSapObject { get => webclientnotification; private set => webclientnotification = value; }
        public WebClientNotificationSap(SAPbobsCOM.WebClientNotification __webclientnotification)
        {
            webclientnotification = __webclientnotification;
        }

        /// <summary>
        /// Token lives only in this wrapper and is never sent to the COM object.
        /// </summary>
        private string token;

        public string Token
        {
            get { return token; }
            set { token = value; }
        }
        

        public string Guid
        { get => webclientnotification.Guid;
          set => webclientnotification.Guid = value;
        }

        public int UserID
        { get => webclientnotification.UserID;
          set => webclientnotification.UserID = value;
        }

        public DateTime ActivityDate
        { get => webclientnotification.ActivityDate;
          set => webclientnotification.ActivityDate = value;
        }

        public string ReadStatus
        { get => webclientnotification.ReadStatus;
          set => webclientnotification.ReadStatus = value;
        }

        public string IsDismissed
        { get => webclientnotification.IsDismissed;
          set => webclientnotification.IsDismissed = value;
        }

        public void ToXMLFile(string bstrFileName)
        { webclientnotification.ToXMLFile(bstrFileName);
            // Execute receives the wrapped object and the method name only after the COM call has
            // returned. ToXMLString and GetXMLSchema skip this step.
            Execute(OriginalSapObject, "ToXMLFile");
            
        }

        public string ToXMLString()
        { return webclientnotification.ToXMLString(); }

        public string GetXMLSchema()
        { return webclientnotification.GetXMLSchema(); }

        public void FromXMLFile(string bstrFileName)
        { webclientnotification.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
            
        }

        public void FromXMLString(string bstrXML)
        { webclientnotification.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
            
        }
        public override void DisposeImp()
        {
            // Releases the COM object before clearing the reference, so afterwards
            // GetOriginalSapObject returns null.
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return webclientnotification;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic conversion is checked at run time, so an object of another type fails
            // here rather than at compile time.
            webclientnotification = (dynamic)newObject;
        }
    }
}
