/*
 * Wraps an SAPbobsCOM EWBTransporter COM object behind the EWBTransporter interface by forwarding
 * transporter fields and XML calls to the held object. The lines collection is wrapped on first
 * access and registered in the base class's disposables list. DisposeImp releases the COM object
 * and clears the reference, so members that read it must not be used afterwards.
 */
namespace CylaLia.SAP
{
    using System;

    using CylaLia.BaseLayer;
    using CylaLia.BaseLayer.DI;
    using CylaLia.SAP.BaseCom;
    using CylaLia.SAP.Common;
    using CylaLia.SAP.Wrapper;

    [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.EWBTransporter))]
    internal class EWBTransporterSap : BaseCOMBridge, EWBTransporter, IDisposable, IBaseSap
    {
        #region Fields

        /// <summary>
        /// The wrapped COM object. It can be swapped through SetOriginalSapObject and is null after
        /// DisposeImp.
        /// </summary>
        private SAPbobsCOM.EWBTransporter ewbtransporter;
        /// <summary>
        /// Backs Token. The value stays in this wrapper and is never passed to the COM object.
        /// </summary>
        private string mgt;
        /// <summary>
        /// Cached lines wrapper. It stays null until EWBTransporter_Lines is first read.
        /// </summary>
        private EWBTransporter_Lines ewbtransporter_lines;

        #endregion Fields

        #region Properties

        public SAPbobsCOM.EWBTransporter OriginalSapObject
        {
            get
            {
                return this.ewbtransporter;
            }

            private set
            {
                this.ewbtransporter = value;
            }
        }

        #endregion Properties

        #region Constructors and Destructors

        /// <summary>
        /// The argument is stored without a null check, and every forwarding member dereferences
        /// it.
        /// </summary>
        public EWBTransporterSap(SAPbobsCOM.EWBTransporter __ewbtransporter)
        {
            this.ewbtransporter = __ewbtransporter;
        }

        #endregion Constructors and Destructors

        #region Public Properties

        public string Token
        {
            get
            {
                return this.mgt;
            }

            set
            {
                this.mgt = value;
            }
        }

        public int AbsEntry
        {
            get
            {
                return this.ewbtransporter.AbsEntry;
            }
        }

        public string TransporterCode
        {
            get
            {
                return this.ewbtransporter.TransporterCode;
            }

            set
            {
                this.ewbtransporter.TransporterCode = value;
            }
        }

        public string TransporterName
        {
            get
            {
                return this.ewbtransporter.TransporterName;
            }

            set
            {
                this.ewbtransporter.TransporterName = value;
            }
        }

        public string TransporterID
        {
            get
            {
                return this.ewbtransporter.TransporterID;
            }

            set
            {
                this.ewbtransporter.TransporterID = value;
            }
        }

        public EWBTransporter_Lines EWBTransporter_Lines
        {
            get
            {
                // Because of this check, only the first read creates and registers the wrapper.
                // Later reads return the same instance, so disposables gets no duplicate entry.
                if (this.ewbtransporter_lines == null)
                {
                    this.ewbtransporter_lines = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.EWBTransporter_Lines>(this.ewbtransporter.EWBTransporter_Lines, this);
                    // The lambda reads the property from the current field each time, so it
                    // follows a replacement made by SetOriginalSapObject.
                    this.disposables.Add(new DisposeDecriptor { BaseObject = this.ewbtransporter_lines, GetOriginSAPValueMethod = () => this.ewbtransporter.EWBTransporter_Lines, NameProperty = "EWBTransporter_Lines" });
                }
                return this.ewbtransporter_lines;
            }
        }

        #endregion Public Properties

        #region Public Methods and Operators

        /// <summary>
        /// Execute runs after the COM call and is given the operation name. If the COM call throws,
        /// Execute is not reached.
        /// </summary>
        public void ToXMLFile(string bstrFileName)
        {
            this.ewbtransporter.ToXMLFile(bstrFileName);
            this.Execute(this.OriginalSapObject, "ToXMLFile");
        }

        /// <summary>
        /// Unlike the file and import methods, this read-only export does not call Execute.
        /// </summary>
        public string ToXMLString()
        {
            return this.ewbtransporter.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return this.ewbtransporter.GetXMLSchema();
        }

        public void FromXMLFile(string bstrFileName)
        {
            this.ewbtransporter.FromXMLFile(bstrFileName);
            this.Execute(this.OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(string bstrXML)
        {
            this.ewbtransporter.FromXMLString(bstrXML);
            this.Execute(this.OriginalSapObject, "FromXMLString");
        }

        #endregion Public Methods and Operators

        #region Methods

        public override void DisposeImp()
        {
            // The cached lines wrapper is not released or cleared here.
            Common.Memory.ReleaseCOMObject(this.OriginalSapObject);
            this.OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return this.ewbtransporter;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The cast throws InvalidCastException for any other type. The cached lines wrapper is
            // kept.
            this.ewbtransporter = (SAPbobsCOM.EWBTransporter)newObject;
        }

        #endregion Methods
    }
}
