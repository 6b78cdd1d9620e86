/*
 * Wraps an SAP Business One DI API sales-opportunity interests collection behind the
 * CylaLia.BaseLayer.DI interface, forwarding each property and method to the held COM object.
 * PrimaryInterest converts between the two libraries' BoYesNoEnum types through
 * Wrapper.ConvertEnum in both directions. The UserFields wrapper is built on first read and
 * recorded in the inherited disposables list. Add and SetCurrentLine call the COM method first and
 * then hand the object and the method name to the inherited Execute.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using SAPbobsCOM;

namespace CylaLia.SAP
{
    [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.SalesOpportunitiesInterests))]
    class SalesOpportunitiesInterestsSap : BaseCOMBridge, CylaLia.BaseLayer.DI.SalesOpportunitiesInterests
    {
        private SAPbobsCOM.SalesOpportunitiesInterests salesopportunitiesinterests;
        private string token;
        /// <summary>
        /// Cached wrapper for the COM UserFields; stays null until the UserFields property is first
        /// read.
        /// </summary>
        private CylaLia.BaseLayer.DI.UserFields userfields;

        public SAPbobsCOM.SalesOpportunitiesInterests OriginalSapObject
        {
            get
            {
                return salesopportunitiesinterests;
            }

            private set
            {
                salesopportunitiesinterests = value;
            }
        }

        public SalesOpportunitiesInterestsSap(
            SAPbobsCOM.SalesOpportunitiesInterests __salesopportunitiesinterests)

        {
            salesopportunitiesinterests = __salesopportunitiesinterests;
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

        public int RowNo
        {
            get
            {
                return salesopportunitiesinterests.RowNo;
            }
        }

        public int SequenceNo
        {
            get
            {
                return salesopportunitiesinterests.SequenceNo;
            }
        }

        public CylaLia.BaseLayer.DI.BoYesNoEnum PrimaryInterest
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<BaseLayer.DI.BoYesNoEnum>(salesopportunitiesinterests.PrimaryInterest);
            }
            set
            {
                salesopportunitiesinterests.PrimaryInterest = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }

        public int InterestId
        {
            get
            {
                return salesopportunitiesinterests.InterestId;
            }
            set
            {
                salesopportunitiesinterests.InterestId = value;
            }
        }

        public CylaLia.BaseLayer.DI.UserFields UserFields
        {
            get
            {
                // Only the first read builds the wrapper and adds a descriptor, so repeated reads
                // return the same instance and do not add duplicate descriptors.
                if (userfields == null)
                {
                    userfields = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.UserFields>(salesopportunitiesinterests.UserFields, this);
                    // The descriptor holds a delegate that reads the COM UserFields property when
                    // it is invoked, rather than the value captured now, together with the
                    // property name.
                    disposables.Add(new DisposeDecriptor() { BaseObject = userfields, GetOriginSAPValueMethod = () => salesopportunitiesinterests.UserFields, NameProperty = "UserFields" });
                }
                return userfields;
            }
        }

        public int Count
        {
            get
            {
                return salesopportunitiesinterests.Count;
            }
        }

        public void SetCurrentLine(int LineNum)
        {
            salesopportunitiesinterests.SetCurrentLine(LineNum);
            // Execute receives the COM object only after the COM call has returned, and the method
            // name tells it which operation ran.
            Execute(OriginalSapObject, "SetCurrentLine");
        }

        public void Add()
        {
            salesopportunitiesinterests.Add();
            Execute(OriginalSapObject, "Add");
        }

        /// <summary>
        /// Releases the COM object and clears the reference through the private setter, so members
        /// that forward to the COM object must not be used afterwards.
        /// </summary>
        public override void DisposeImp()
        {
            Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }
        public override object GetOriginalSapObject()
        {
            return salesopportunitiesinterests;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The direct cast throws InvalidCastException when newObject is not a
            // SAPbobsCOM.SalesOpportunitiesInterests.
            this.salesopportunitiesinterests = ((SAPbobsCOM.SalesOpportunitiesInterests)(newObject));
        }
    }
}
