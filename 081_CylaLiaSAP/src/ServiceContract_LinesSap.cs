using System;

namespace CylaLia.SAP
{
    /// <summary>
    /// Adapter that puts the SAPbobsCOM.ServiceContract_Lines collection behind the
    /// BaseLayer.DI.ServiceContract_Lines interface. Every item property reads or writes whichever
    /// line is current on the wrapped COM object, so call SetCurrentLine or Add before touching
    /// them.
    /// </summary>
    [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.ServiceContract_Lines))]
    internal class ServiceContract_LinesSap : BaseCom.BaseCOMBridge, BaseLayer.DI.ServiceContract_Lines, System.IDisposable, BaseLayer.IBaseSap
    {
      
        /// <summary>
        /// This is the only reference to the COM collection. OriginalSapObject,
        /// GetOriginalSapObject and SetOriginalSapObject all read or replace this same field.
        /// </summary>
        private SAPbobsCOM.ServiceContract_Lines servicecontract_lines;

        public ServiceContract_LinesSap(SAPbobsCOM.ServiceContract_Lines __servicecontract_lines)
        {
            servicecontract_lines = __servicecontract_lines;
        }
        public SAPbobsCOM.ServiceContract_Lines OriginalSapObject { get { return servicecontract_lines; } private set { servicecontract_lines = value; } }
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

        private CylaLia.BaseLayer.DI.UserFields userfields;
        /// <summary>
        /// Gets the associated <see cref="UserFields" /> object.
        /// </summary>
        /// <value>Type <see cref="UserFields" />.</value>
        public  CylaLia.BaseLayer.DI.UserFields UserFields
        {
            get
            {
                // The wrapper is built once and cached. Later calls return the same instance, so
                // it is registered in disposables only once.
                if (userfields == null)
                {
                    userfields = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.UserFields>(servicecontract_lines.UserFields, this);
                    // The descriptor keeps a delegate that reads UserFields from the current COM
                    // object rather than the captured one, so it still resolves after
                    // SetOriginalSapObject swaps the underlying object.
                    disposables.Add(new BaseCom.DisposeDecriptor { BaseObject = userfields, GetOriginSAPValueMethod = new System.Func<object>(() => { return servicecontract_lines.UserFields; }), NameProperty = "UserFields" });
                }
                return userfields;
            }
        }
        /// <summary>
        /// Gets the number of service contract items contained in the SAPbobsCOM.ServiceContract_Lines object.
        /// </summary>
        /// <value>Type <see cref="int" />.</value>
        public  int Count
        {
            get
            {
                // Read live from COM on each call, so the value reflects lines added through Add.
                return servicecontract_lines.Count;
            }
        }
        /// <summary>
        /// Gets the number of the current line in the SAPbobsCOM.ServiceContract_Lines object.
        /// </summary>
        /// <value>Type <see cref="int" />.</value>
        public  int LineNum
        {
            get
            {
                return servicecontract_lines.LineNum;
            }
        }
        /// <summary>
        /// Gets or sets the manufacturer serial number of the item in the current line in the SAPbobsCOM.ServiceContract_Lines object.
        /// </summary>
        /// <value>Type <see cref="string" />.</value>
        public  string ManufacturerSerialNum
        {
            get
            {
                return servicecontract_lines.ManufacturerSerialNum;
            }
            set
            {
                servicecontract_lines.ManufacturerSerialNum = value;
            }
        }
        /// <summary>
        /// Gets or sets the internal serial number of the item in the current line in the SAPbobsCOM.ServiceContract_Lines object.
        /// </summary>
        /// <value>Type <see cref="string" />.</value>
        public  string InternalSerialNum
        {
            get
            {
                return servicecontract_lines.InternalSerialNum;
            }
            set
            {
                servicecontract_lines.InternalSerialNum = value;
            }
        }
        /// <summary>
        /// Gets or sets the code of the item in the current line in the SAPbobsCOM.ServiceContract_Lines object.
        /// </summary>
        /// <value>Type <see cref="string" />.</value>
        public  string ItemCode
        {
            get
            {
                return servicecontract_lines.ItemCode;
            }
            set
            {
                servicecontract_lines.ItemCode = value;
            }
        }
        /// <summary>
        /// Gets or sets the name of the item in the current line in the SAPbobsCOM.ServiceContract_Lines object.
        /// </summary>
        /// <value>Type <see cref="string" />.</value>
        public  string ItemName
        {
            get
            {
                return servicecontract_lines.ItemName;
            }
            set
            {
                servicecontract_lines.ItemName = value;
            }
        }
        /// <summary>
        /// Gets or sets the item group ID of the item in the current line in the SAPbobsCOM.ServiceContract_Lines object.
        /// </summary>
        /// <value>Type <see cref="int" />.</value>
        public  int ItemGroup
        {
            get
            {
                return servicecontract_lines.ItemGroup;
            }
            set
            {
                servicecontract_lines.ItemGroup = value;
            }
        }
        /// <summary>
        /// Gets or sets the contract start date of the item in the current line in the SAPbobsCOM.ServiceContract_Lines object.
        /// </summary>
        /// <value>Type <see cref="DateTime" />.</value>
        public  DateTime StartDate
        {
            get
            {
                return servicecontract_lines.StartDate;
            }
            set
            {
                servicecontract_lines.StartDate = value;
            }
        }
        /// <summary>
        /// Gets or sets the date of the end of the service contract of the item in the current line in the SAPbobsCOM.ServiceContract_Lines object.
        /// </summary>
        /// <value>Type <see cref="DateTime" />.</value>
        public  DateTime EndDate
        {
            get
            {
                return servicecontract_lines.EndDate;
            }
            set
            {
                servicecontract_lines.EndDate = value;
            }
        }
        /// <summary>
        /// Gets the item group of the item in the current line in the SAPbobsCOM.ServiceContract_Lines object.
        /// </summary>
        /// <value>Type <see cref="string" />.</value>
        public  string ItemGroupName
        {
            get
            {
                // Read-only here, unlike ItemGroup, which can be set.
                return servicecontract_lines.ItemGroupName;
            }
        }
        /// <summary>
        /// Gets or sets the date of the termination of the service contract of the item in the current line in the SAPbobsCOM.ServiceContract_Lines object.
        /// </summary>
        /// <value>Type <see cref="DateTime" />.</value>
        public  DateTime TerminationDate
        {
            get
            {
                return servicecontract_lines.TerminationDate;
            }
            set
            {
                servicecontract_lines.TerminationDate = value;
            }
        }


        /// <summary>
        /// Returns the SAPbobsCOM.ServiceContract_Lines object to the specified row in the collection.
        /// </summary>
        /// <param name="LineNum">The row number of the row to be used as the current row.</param>
        public  void SetCurrentLine(int LineNum)
        {
            // The COM call moves the cursor first. Execute then runs on the same object, so it
            // sees the new current line.
            servicecontract_lines.SetCurrentLine(LineNum);
            // Passing OriginalSapObject, not a captured copy, means Execute works on whatever
            // object SetOriginalSapObject last installed.
            Execute(OriginalSapObject, "SetCurrentLine");
        }

        /// <summary>
        /// Adds the collection that references the line (service contract item) that was added.
        /// </summary>
        public  void Add()
        {
            // The new line is appended and becomes the line the item properties act on. Execute
            // follows under the "Add" name, in the same order as SetCurrentLine.
            servicecontract_lines.Add();
            Execute(OriginalSapObject, "Add");
        }

        public override void DisposeImp()
        {
            // Releases the COM reference explicitly instead of waiting for finalization. After
            // this the field is null, so any property access or method call on this wrapper throws
            // NullReferenceException.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }
        public override object GetOriginalSapObject()
        {
            return servicecontract_lines;
        }

        public override void SetOriginalSapObject(object newObject)
        {

            // The dynamic conversion is checked only at run time. An object that is not a
            // ServiceContract_Lines fails here with a runtime binder exception rather than at
            // compile time.
            servicecontract_lines = (dynamic)newObject;
        }

    }
}
