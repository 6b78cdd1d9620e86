/*
 * Wraps an SAPbobsCOM Document_Installments COM object behind the Document_Installments interface,
 * and every property reads or writes the held COM object directly. The UserFields wrapper is built
 * on first access and recorded in the inherited disposables list. Add, Delete and SetCurrentLine
 * call the COM method first and then pass the same object and the method name to Execute.
 * DisposeImp releases the COM object and nulls the field, so no member may be used after it until
 * SetOriginalSapObject supplies a new object.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.Document_Installments))]
	internal class Document_InstallmentsSap : BaseCom.BaseCOMBridge, Document_Installments
	{
        /// <summary>
        /// The one COM reference that every member forwards to; OriginalSapObject and
        /// GetOriginalSapObject both return it, and SetOriginalSapObject can replace it.
        /// </summary>
        private SAPbobsCOM.Document_Installments document_installments;

        public SAPbobsCOM.Document_Installments OriginalSapObject
        {
            get { return this.document_installments;}
            private set { this.document_installments = value; }
        }

        public Document_InstallmentsSap(SAPbobsCOM.Document_Installments __document_installments)
        {
            this.document_installments = __document_installments;
        }
        /// <summary>
        /// Token is only stored and returned here; nothing else in this class reads it.
        /// </summary>
        private string token;

        public  string Token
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
	 
		private UserFields userfields;
        public  UserFields UserFields
        {
            get
            {
               
                // The wrapper is cached, so later reads return the same instance instead of
                // wrapping the COM UserFields again.
                if (userfields == null)
                {
                    userfields = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.UserFields>(this.document_installments.UserFields,this);
				    // The lambda reads the field when it is invoked, not now, so it sees any
				    // object set later through SetOriginalSapObject.
				    disposables.Add(new BaseCom.DisposeDecriptor() {BaseObject = userfields,NameProperty = "UserFields",
                            GetOriginSAPValueMethod = () => document_installments.UserFields} );
                }
               
                return userfields;
            }
        }


   
        /// <summary>
        /// The SAP collection counts its installment lines; SetCurrentLine picks which line the
        /// other properties act on.
        /// </summary>
        public  int Count
        {
            get
            {
              return this.document_installments.Count;
            }


        }
  
        public  System.DateTime DueDate
        {
            get
            {
              return this.document_installments.DueDate;
            }
        set
            {
            this.document_installments.DueDate = value;
            }

        }
  
        public  double Percentage
        {
            get
            {
              return this.document_installments.Percentage;
            }
        set
            {
            this.document_installments.Percentage = value;
            }

        }
  
        public  double Total
        {
            get
            {
              return this.document_installments.Total;
            }
        set
            {
            this.document_installments.Total = value;
            }

        }
  
        public  System.DateTime LastDunningDate
        {
            get
            {
              return this.document_installments.LastDunningDate;
            }


        }
  
        public  int DunningLevel
        {
            get
            {
              return this.document_installments.DunningLevel;
            }
        set
            {
            this.document_installments.DunningLevel = value;
            }

        }
  
        public  double TotalFC
        {
            get
            {
              return this.document_installments.TotalFC;
            }
        set
            {
            this.document_installments.TotalFC = value;
            }

        }
  
        public  int InstallmentId
        {
            get
            {
              return this.document_installments.InstallmentId;
            }


        }
  
        public  BoYesNoEnum PaymentOrdered
        {
            get
            {
              // The COM enum is converted to the library's own BoYesNoEnum, so callers never
              // handle the SAPbobsCOM type.
              return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(this.document_installments.PaymentOrdered);
            }


        }
  
        public  void Add()
        {
           this.document_installments.Add();
           // Execute runs only after the COM call has returned without throwing, and gets the
           // method name as a string.
           this.Execute(this.OriginalSapObject, "Add");
        }
  


        public  void Delete()
        {
           this.document_installments.Delete();
           this.Execute(this.OriginalSapObject, "Delete");
        }
        /// <summary>
        /// LineNum is a zero-based index into the Count lines; later property reads and writes
        /// apply to that line.
        /// </summary>
        public  void SetCurrentLine(int LineNum)
        {
             this.document_installments.SetCurrentLine(LineNum);
             this.Execute(this.OriginalSapObject, "SetCurrentLine");
        }
  

		
        public override void DisposeImp()
        {
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(this.OriginalSapObject);
            // Nulling the reference after release keeps GetOriginalSapObject from handing out a
            // released COM object.
            this.OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return this.document_installments;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The cast throws InvalidCastException if newObject is not an SAPbobsCOM
            // Document_Installments.
            this.document_installments = (SAPbobsCOM.Document_Installments)newObject;
        }
    }
}
