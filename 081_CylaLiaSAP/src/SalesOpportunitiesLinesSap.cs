using System;
using PostSharp.Patterns.Diagnostics;
using CylaLia.SAP.Wrapper;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Common;
using SAPbobsCOM;
using CylaLia.SAP.BaseCom;

namespace CylaLia.SAP
{
    /// <summary>
    /// PostSharp logs every member of this class in detail, so the Token property and each setter
    /// value pass through the log as well.
    /// </summary>
    [Log("detailed")]
    [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.SalesOpportunitiesLines))]
    internal class SalesOpportunitiesLinesSap : CylaLia.SAP.BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.SalesOpportunitiesLines
    {
        #region Private Fields
        /// <summary>
        /// This is the only store of the wrapped COM object. OriginalSapObject,
        /// GetOriginalSapObject and SetOriginalSapObject all read or write this same field.
        /// </summary>
        private SAPbobsCOM.SalesOpportunitiesLines salesopportunitieslines;
        #endregion Private Fields
        #region SapObject

        /// <summary>
        /// Gets the original sap object.
        /// </summary>
        /// <value>
        /// The original sap object.
        /// </value>
        public SAPbobsCOM.SalesOpportunitiesLines OriginalSapObject
        {
            get
            {
                return salesopportunitieslines;
            }
            // The setter is private, so from outside the class the object can only be replaced
            // through SetOriginalSapObject.
            private set
            {
                salesopportunitieslines = value;
            }
        }
        #endregion SapObject

        /// <summary>
        /// The argument must not be null. No check is made here, so a null only shows up later, as
        /// a NullReferenceException from the first member that touches the object.
        /// </summary>
        public SalesOpportunitiesLinesSap(SAPbobsCOM.SalesOpportunitiesLines __salesopportunitieslines)
        {
            OriginalSapObject = __salesopportunitieslines;
        }

        #region Token
        /// <summary>
        /// Gets or sets the token.
        /// </summary>
        public string Token { get; set; }
        #endregion Token

        #region UserFields Property
        private CylaLia.BaseLayer.DI.UserFields userfields;
        /// <summary>
        /// Gets or sets the UserFields.
        /// </summary>
        /// <value>UserFields</value>
        public CylaLia.BaseLayer.DI.UserFields UserFields
        {
            get
            {
                // The wrapper is built once and then cached. If SetOriginalSapObject later swaps
                // the COM object, this cached wrapper is not rebuilt here.
                if (userfields == null)
                {
                    // The current wrapper is passed as parent when the user fields wrapper is
                    // created.
                    userfields = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.UserFields>(salesopportunitieslines.UserFields, this);
                    // The descriptor gets a delegate instead of a fixed value. The delegate reads
                    // UserFields from the field at call time, so it follows any object set later
                    // with SetOriginalSapObject.
                    disposables.Add(new DisposeDecriptor() { BaseObject = userfields, GetOriginSAPValueMethod = () => salesopportunitieslines.UserFields, NameProperty = "UserFields" });
                }
                return userfields;
            }
        }
        #endregion UserFields Property
        #region Property
        /// <summary>
        /// This property used to get count of lines 
        /// will be return zero if no lines is in collection
        /// </summary>
        /// <value>count of av lines</value>
        /// <returns > Integer </returns>
        public int Count
        {
            get
            {
                // This is zero when the collection holds no lines.
                return salesopportunitieslines.Count;
            }
        }
        /// <summary>
        /// This property returns the line number of the current row in the SalesOpportunitiesLines object.
        /// </summary>
        /// <value>the line number of the current row in the object.</value>
        /// <returns > Integer </returns>
        public int LineNum
        {
            get
            {
                // LineNum is read-only. Use SetCurrentLine to move to another line.
                return salesopportunitieslines.LineNum;
            }
        }
        /// <summary>
        /// This property returns the employee responsible for the particular line. This employee can be the same as the primary sales employee, or it can be a team member.
        /// </summary>
        /// <value>The employee.</value>
        /// <returns > Integer </returns>
        public int SalesPerson
        {
            get
            {
                return salesopportunitieslines.SalesPerson;
            }
            set
            {
                salesopportunitieslines.SalesPerson = value;
            }
        }
        /// <summary>
        /// The start date for the opportunity stage.
        /// </summary>
        /// <value>Date Value</value>
        /// <returns > DateTime </returns>
        public DateTime StartDate
        {
            get
            {
                return salesopportunitieslines.StartDate;
            }
            set
            {
                salesopportunitieslines.StartDate = value;
            }
        }
        /// <summary>
        /// The closing date for the potential sales opportunity.
        /// </summary>
        /// <value>Date Value</value>
        /// <returns > DateTime </returns>
        public DateTime ClosingDate
        {
            get
            {
                return salesopportunitieslines.ClosingDate;
            }
            set
            {
                salesopportunitieslines.ClosingDate = value;
            }
        }
        /// <summary>
        /// The ID of the current sales stage.
        /// </summary>
        /// <value>The Id of the current sales.</value>
        /// <returns > Integer </returns>
        public int StageKey
        {
            get
            {
                return salesopportunitieslines.StageKey;
            }
            set
            {
                salesopportunitieslines.StageKey = value;
            }
        }
        /// <summary>
        /// The probability of winning the deal at the current stage, as a percentage.
        /// </summary>
        /// <value>PercentageRate</value>
        /// <returns > Double </returns>
        public double PercentageRate
        {
            get
            {
                return salesopportunitieslines.PercentageRate;
            }
            set
            {
                salesopportunitieslines.PercentageRate = value;
            }
        }
        /// <summary>
        /// The potential total of the sales opportunity, in local currency.
        /// </summary>
        /// <value>value of Max Local Total</value>
        /// <returns >Double</returns>
        public double MaxLocalTotal
        {
            get
            {
                return salesopportunitieslines.MaxLocalTotal;
            }
            set
            {
                salesopportunitieslines.MaxLocalTotal = value;
            }
        }
        /// <summary>
        /// The potential total of the sales opportunity, in system currency.
        /// </summary>
        /// <value>value of Max System Total.</value>
        /// <returns>Double</returns>
        public double MaxSystemTotal
        {
            get
            {
                // There is no setter here, so the system-currency total is read-only through this
                // interface, unlike MaxLocalTotal.
                return salesopportunitieslines.MaxSystemTotal;
            }
        }
        /// <summary>
        /// The remarks about the current sales opportunity stage.
        /// </summary>
        /// <value>value of Remarks.</value>
        /// <returns>String</returns>
        public string Remarks
        {
            get
            {
                return salesopportunitieslines.Remarks;
            }
            set
            {
                salesopportunitieslines.Remarks = value;
            }
        }
        /// <summary>
        /// Whether the primary contact within a business partner this is related to a document.
        /// </summary>
        /// <value>BoYesNo</value>
        /// <returns>BoYesNoEnum</returns>
        public CylaLia.BaseLayer.DI.BoYesNoEnum Contact
        {
            get
            {
                // ConvertEnum maps the SAP enum to the interface enum of the same name. Contact is
                // read-only here.
                return CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>(salesopportunitieslines.Contact);
            }
        }
        /// <summary>
        /// The status of the sales opportunity stage.
        /// </summary>
        /// <value>value of status</value>
        /// <returns > BoSoStatus </returns>
        public CylaLia.BaseLayer.DI.BoSoStatus Status
        {
            get
            {
                // Status is read-only through this interface.
                return CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoSoStatus>(salesopportunitieslines.Status);
            }
        }
        /// <summary>
        /// The total weighted by PercentageRate in local currency.
        /// </summary>
        /// <value>value of Weighted Amount Local</value>
        /// <returns > Double </returns>
        public double WeightedAmountLocal
        {
            get
            {
                // This value is read-only and comes straight from the COM object; nothing is
                // computed here.
                return salesopportunitieslines.WeightedAmountLocal;
            }
        }
        /// <summary>
        /// The total weighted by PercentageRate in system currency.
        /// </summary>
        /// <value>value of Weighted Amount System</value>
        /// <returns > Double </returns>
        public double WeightedAmountSystem
        {
            get
            {
                return salesopportunitieslines.WeightedAmountSystem;
            }
        }
        /// <summary>
        /// The document number of related document to the opportunity.
        /// </summary>
        /// <value>value of Document Number</value>
        /// <returns > Integer </returns>
        public int DocumentNumber
        {
            get
            {
                return salesopportunitieslines.DocumentNumber;
            }
            set
            {
                salesopportunitieslines.DocumentNumber = value;
            }
        }
        /// <summary>
        /// The type of related document to the sales opportunity.
        /// </summary>
        /// <value>value of Document Type</value>
        /// <returns > BoAPARDocumentTypes </returns>
        public CylaLia.BaseLayer.DI.BoAPARDocumentTypes DocumentType
        {
            get
            {
                return CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoAPARDocumentTypes>(salesopportunitieslines.DocumentType);
            }
            set
            {
                // The setter maps the other way, from the interface enum back to the SAPbobsCOM
                // enum, before it assigns.
                salesopportunitieslines.DocumentType = CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoAPARDocumentTypes>(value);
            }
        }
        /// <summary>
        /// Whether a document is related to the sales opportunity.
        /// </summary>
        /// <value>value of Document Checkbox</value>
        /// <returns>BoYesNoEnum</returns>
        public CylaLia.BaseLayer.DI.BoYesNoEnum DocumentCheckbox
        {
            get
            {
                return CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>(salesopportunitieslines.DocumentCheckbox);
            }
            set
            {
                // This mapping goes in the same direction as DocumentType, from the interface enum
                // to the SAP enum.
                salesopportunitieslines.DocumentCheckbox = CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }
        /// <summary>
        /// The related contact person code.
        /// </summary>
        /// <value>value of Contact Person</value>
        /// <returns > Integer </returns>
        public int ContactPerson
        {
            get
            {
                return salesopportunitieslines.ContactPerson;
            }
            set
            {
                salesopportunitieslines.ContactPerson = value;
            }
        }
        /// <summary>
        /// The related business partner channel name.
        /// </summary>
        /// <value>value of BP Chanel Name.</value>
        /// <returns>String</returns>
        public string BPChanelName
        {
            get
            {
                return salesopportunitieslines.BPChanelName;
            }
            set
            {
                salesopportunitieslines.BPChanelName = value;
            }
        }
        /// <summary>
        /// The channel code of the business partner this is related to a document.
        /// </summary>
        /// <value>value of BP Chanel Code</value>
        /// <returns>String</returns>
        public string BPChanelCode
        {
            get
            {
                return salesopportunitieslines.BPChanelCode;
            }
            set
            {
                salesopportunitieslines.BPChanelCode = value;
            }
        }
        /// <summary>
        /// The sequence number of the contact in relation to addresses and contacts.
        /// </summary>
        /// <value>This property returns sequence number of the current record in the object.</value>
        /// <returns >Integer</returns>
        public int SequenceNo
        {
            get
            {
                // SequenceNo is read-only.
                return salesopportunitieslines.SequenceNo;
            }
        }
        /// <summary>
        /// Reserved for internal purposes.
        /// </summary>
        /// <value>value of Data Ownershipfield</value>
        /// <returns > Integer </returns>
        public int DataOwnershipfield
        {
            get
            {
                return salesopportunitieslines.DataOwnershipfield;
            }
            set
            {
                salesopportunitieslines.DataOwnershipfield = value;
            }
        }
        /// <summary>
        /// The ID number of a contact person related to the contents of this object.
        /// </summary>
        /// <value>This property returns ID number of a contact person related to the contents of this object.</value>
        /// <returns > Integer</returns>
        public int BPChannelContact
        {
            get
            {
                return salesopportunitieslines.BPChannelContact;
            }
            set
            {
                salesopportunitieslines.BPChannelContact = value;
            }
        }
        #endregion Property
        #region Methods
        /// <summary>
        /// Use this method to set a line as the current row. You can change the values in the current line using the properties available for a object.
        /// </summary>
        /// <param name="LineNum">Line number).</param>
        public void SetCurrentLine(int LineNum)
        {
            // This moves the COM collection's cursor. After it, every property of this wrapper
            // reads and writes the chosen line.
            salesopportunitieslines.SetCurrentLine(LineNum);
            // This runs after the COM call and gets the wrapped object together with the method
            // name.
            Execute(OriginalSapObject, "SetCurrentLine");
        }
        #endregion Methods
        #region AddMehod

        /// <summary>
        /// Adds the current row to the object, use it when adding more than on row to the object
        /// </summary>
        public void Add()
        {
            // This call happens first, then Execute is passed the method name, in the same order
            // as in SetCurrentLine.
            salesopportunitieslines.Add();
            Execute(OriginalSapObject, "Add");
        }
        #endregion AddMehod
        #region DisposeMehod

        public override void DisposeImp()
        {
            // The COM object is released first and the reference cleared afterwards. Any member
            // used after dispose dereferences null and throws NullReferenceException.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            // Clearing the field also makes GetOriginalSapObject return null after dispose.
            OriginalSapObject = null;
        }
        #endregion DisposeMehod

        public override object GetOriginalSapObject()
        {
            // This returns the raw field, which is null after DisposeImp.
            return salesopportunitieslines;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The cast throws InvalidCastException for an object of another type. A null passes
            // the cast and clears the wrapped object.
            salesopportunitieslines = (SAPbobsCOM.SalesOpportunitiesLines)newObject;
        }
    }
}
