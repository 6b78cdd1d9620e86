/*
 * Adapts an SAPbobsCOM IntrastatConfiguration COM object to the program's own
 * IntrastatConfiguration interface by forwarding members to one wrapped instance held in a private
 * field. Enum properties are translated in both directions with ConvertEnum, while strings,
 * numbers and dates pass through unchanged. The XML import and export calls run on the COM object,
 * and three of them then also hand the object and the method name to the base class's Execute.
 * DisposeImp releases the COM object and nulls the field, so every forwarding member loses its
 * target afterwards.
 */
using System;
using CylaLia.SAP.Wrapper;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Common;
using CylaLia.SAP.BaseCom;

namespace CylaLia.SAP
{
    /// <summary>
    /// The Wraps attribute ties this adapter to the COM type it forwards to.
    /// </summary>
    [Wraps(WrapperType = typeof(SAPbobsCOM.IntrastatConfiguration))]
    class IntrastatConfigurationSap : BaseCOMBridge,IntrastatConfiguration
    {
        /// <summary>
        /// Hides the base member with a typed version; the private setter exists so DisposeImp can
        /// clear the reference.
        /// </summary>
        public new SAPbobsCOM.IntrastatConfiguration OriginalSapObject
        {
            get { return  this.intrastatconfiguration; }
            private set
            {
                this.intrastatconfiguration = value;
            }
        }

        /// <summary>
        /// Shared target of every forwarding member; only the constructor, SetOriginalSapObject and
        /// DisposeImp assign it.
        /// </summary>
        private SAPbobsCOM.IntrastatConfiguration intrastatconfiguration;
        public IntrastatConfigurationSap(SAPbobsCOM.IntrastatConfiguration __intrastatconfiguration)
        {
            this.intrastatconfiguration = __intrastatconfiguration;
        }
        #region IntrastatConfiguration Members

        /// <summary>
        /// Token lives only on the wrapper and is never copied to or read from the COM object, so
        /// swapping the wrapped object keeps it.
        /// </summary>
        private string token;
        public string Token
        {
            get
            {
                return this.token;
            }
            set
            {
                this.token = value;
            }
        }


        /// <summary>
        /// AbsEntry and ConfID have getters only, because the wrapped object supplies them and the
        /// interface does not let callers write them.
        /// </summary>
        public int AbsEntry
        {
            get
            {
                return this.intrastatconfiguration.AbsEntry;
            }
        }

        public IntrastatConfigurationEnum ConfType
        {
            get
            {
                // ConvertEnum maps the COM enum to the program's enum of the same name, and the
                // setter maps back, so callers never see SAPbobsCOM enum types.
                return intrastatconfiguration.ConfType.ConvertEnum<IntrastatConfigurationEnum>();
            }
            set
            {
                this.intrastatconfiguration.ConfType = value.ConvertEnum<SAPbobsCOM.IntrastatConfigurationEnum>();
            }
        }

        public string Code
        {
            get
            {
                return this.intrastatconfiguration.Code;
            }
            set
            {
                this.intrastatconfiguration.Code = value;
            }
        }

        public string Description
        {
            get
            {
                return this.intrastatconfiguration.Description;
            }
            set
            {
                this.intrastatconfiguration.Description = value;
            }
        }

        public double PercentageValue
        {
            get
            {
                return this.intrastatconfiguration.PercentageValue;
            }
            set
            {
                this.intrastatconfiguration.PercentageValue = value;
            }
        }

        public int SupplementaryUnit
        {
            get
            {
                return this.intrastatconfiguration.SupplementaryUnit;
            }
            set
            {
                this.intrastatconfiguration.SupplementaryUnit = value;
            }
        }

        public BoYesNoEnum ValidExport
        {
            get
            {
                return intrastatconfiguration.ValidExport.ConvertEnum<BoYesNoEnum>();
            }
            set
            {
                this.intrastatconfiguration.ValidExport = value.ConvertEnum<SAPbobsCOM.BoYesNoEnum>();
            }
        }

        public BoYesNoEnum ValidImport
        {
            get
            {
                return intrastatconfiguration.ValidImport.ConvertEnum<BoYesNoEnum>();
            }
            set
            {
                this.intrastatconfiguration.ValidImport = value.ConvertEnum<SAPbobsCOM.BoYesNoEnum>();
            }
        }

        public string StatisticalCode
        {
            get
            {
                return this.intrastatconfiguration.StatisticalCode;
            }
            set
            {
                this.intrastatconfiguration.StatisticalCode = value;
            }
        }

        public DateTime ValidFrom
        {
            get
            {
                return this.intrastatconfiguration.ValidFrom;
            }
            set
            {
                this.intrastatconfiguration.ValidFrom = value;
            }
        }

        public DateTime ValidTo
        {
            get
            {
                return this.intrastatconfiguration.ValidTo;
            }
            set
            {
                this.intrastatconfiguration.ValidTo = value;
            }
        }

        public string Country
        {
            get
            {
                return this.intrastatconfiguration.Country;
            }
            set
            {
                this.intrastatconfiguration.Country = value;
            }
        }

        public string ConfID
        {
            get
            {
                return this.intrastatconfiguration.ConfID;
            }
        }

        public void ToXMLFile(string bstrFileName)
        {
            this.intrastatconfiguration.ToXMLFile(bstrFileName);
            // Execute runs only after the COM call has finished, receiving the typed object and
            // the method name as a string.
            Execute(this.OriginalSapObject, "ToXMLFile" );
        }

        public string ToXMLString()
        {
            // ToXMLString and GetXMLSchema return the COM result directly, without the Execute
            // step the file-based and string-import calls take.
            return this.intrastatconfiguration.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return this.intrastatconfiguration.GetXMLSchema();
        }

        public void FromXMLFile(string bstrFileName)
        {
            this.intrastatconfiguration.FromXMLFile(bstrFileName);
            Execute(this.OriginalSapObject, "FromXMLFile" );
        }

        public void FromXMLString(string bstrXML)
        {
            this.intrastatconfiguration.FromXMLString(bstrXML);
            Execute(this.OriginalSapObject, "FromXMLString" );
        }

        #endregion

        /// <summary>
        /// Releases the COM object first, then nulls the reference through the private setter.
        /// </summary>
        public override void DisposeImp()
        {
            Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }


        public override object GetOriginalSapObject()
        {
            return intrastatconfiguration;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast defers the type check to runtime, so an object that does not
            // implement the COM interface fails here rather than at compile time.
            intrastatconfiguration = (dynamic)newObject;
        }
    }
}
