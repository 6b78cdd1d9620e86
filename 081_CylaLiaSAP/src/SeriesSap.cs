/*
 * Wraps an SAPbobsCOM.Series COM object behind the Series interface, passing nearly every property
 * straight to the wrapped object and converting enum values between the SAPbobsCOM and
 * CylaLia.BaseLayer.DI enum types in both directions. The wrapped object sits in one field,
 * reached through OriginalSapObject and through the base-class GetOriginalSapObject and
 * SetOriginalSapObject overrides, so replacing it changes what every property reads and writes.
 * UserFields builds its wrapper once, on first read, and registers it with the base class's
 * disposables list. ToXMLFile, FromXMLFile and FromXMLString call the COM method first and then
 * hand the object to Execute. DisposeImp releases the COM object and clears the field, so
 * forwarding members must not be used after disposal.
 */
using CylaLia.BaseLayer.DI;

namespace CylaLia.SAP
{
    using CylaLia.SAP.BaseCom;
    using CylaLia.SAP.Wrapper;

    [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.Series))]
    internal class SeriesSap : BaseCOMBridge, Series
    {
        /// <summary>
        /// This is the single storage for the wrapped object: OriginalSapObject,
        /// GetOriginalSapObject and SetOriginalSapObject all read or write this field.
        /// </summary>
        private SAPbobsCOM.Series series;

        public SAPbobsCOM.Series OriginalSapObject { get => this.series; private set => this.series = value; }

        /// <summary>
        /// Unlike the other properties, Token lives only in this wrapper; nothing here passes it to
        /// the COM object.
        /// </summary>
        private string token;

        /// <summary>
        /// The argument is stored without a null check, so a null object only shows up when a
        /// forwarding member is first used.
        /// </summary>
        public SeriesSap(SAPbobsCOM.Series __series)
        {
            this.OriginalSapObject = __series;
        }

        public string Token
        {
            get => this.token;
            set => this.token = value;
        }

        public string Document
        {
            get => this.OriginalSapObject.Document;
            set => this.OriginalSapObject.Document = value;
        }

        /// <summary>
        /// Read-only here, because no setter is forwarded for the series number; IsManual below is
        /// read-only in the same way.
        /// </summary>
        public int Series
        {
            get => this.OriginalSapObject.Series;
        }

        public string Name
        {
            get => this.OriginalSapObject.Name;
            set => this.OriginalSapObject.Name = value;
        }

        public int InitialNumber
        {
            get => this.OriginalSapObject.InitialNumber;
            set => this.OriginalSapObject.InitialNumber = value;
        }

        public int LastNumber
        {
            get => this.OriginalSapObject.LastNumber;
            set => this.OriginalSapObject.LastNumber = value;
        }

        public int NextNumber
        {
            get => this.OriginalSapObject.NextNumber;
            set => this.OriginalSapObject.NextNumber = value;
        }

        public string Prefix
        {
            get => this.OriginalSapObject.Prefix;
            set => this.OriginalSapObject.Prefix = value;
        }

        public string Suffix
        {
            get => this.OriginalSapObject.Suffix;
            set => this.OriginalSapObject.Suffix = value;
        }

        public string Remarks
        {
            get => this.OriginalSapObject.Remarks;
            set => this.OriginalSapObject.Remarks = value;
        }

        public CylaLia.BaseLayer.DI.BoSeriesGroupEnum GroupCode
        {
            // The getter converts the SAPbobsCOM enum into the BaseLayer enum, and the setter
            // converts the other way before writing, so callers only ever see BaseLayer enum
            // types.
            get => Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoSeriesGroupEnum>(this.OriginalSapObject.GroupCode);
            set => this.OriginalSapObject.GroupCode = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoSeriesGroupEnum>(value);
        }

        public CylaLia.BaseLayer.DI.BoYesNoEnum Locked
        {
            get => Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>(this.OriginalSapObject.Locked);
            set => this.OriginalSapObject.Locked = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
        }

        public string PeriodIndicator
        {
            get => this.OriginalSapObject.PeriodIndicator;
            set => this.OriginalSapObject.PeriodIndicator = value;
        }

        public string DocumentSubType
        {
            get => this.OriginalSapObject.DocumentSubType;
            set => this.OriginalSapObject.DocumentSubType = value;
        }

        public CylaLia.BaseLayer.DI.BoYesNoEnum IsDigitalSeries
        {
            get => Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>(this.OriginalSapObject.IsDigitalSeries);
            set => this.OriginalSapObject.IsDigitalSeries = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
        }

        public int DigitNumber
        {
            get => this.OriginalSapObject.DigitNumber;
            set => this.OriginalSapObject.DigitNumber = value;
        }

        public CylaLia.BaseLayer.DI.BoSeriesTypeEnum SeriesType
        {
            get => Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoSeriesTypeEnum>(this.OriginalSapObject.SeriesType);
            set => this.OriginalSapObject.SeriesType = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoSeriesTypeEnum>(value);
        }

        public int BPLID
        {
            get => this.OriginalSapObject.BPLID;
            set => this.OriginalSapObject.BPLID = value;
        }

        public string ATDocumentType
        {
            get => this.OriginalSapObject.ATDocumentType;
            set => this.OriginalSapObject.ATDocumentType = value;
        }

        public CylaLia.BaseLayer.DI.BoYesNoEnum IsElectronicCommEnabled
        {
            get => Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>(this.OriginalSapObject.IsElectronicCommEnabled);
            set => this.OriginalSapObject.IsElectronicCommEnabled = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
        }

        public CylaLia.BaseLayer.DI.BoYesNoEnum IsManual
        {
            get => Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>(this.OriginalSapObject.IsManual);
        }

        public CylaLia.BaseLayer.DI.BoYesNoEnum CostAccountOnly
        {
            get => Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>(this.OriginalSapObject.CostAccountOnly);
            set => this.OriginalSapObject.CostAccountOnly = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
        }

        /// <summary>
        /// Specifies user fields.
        /// </summary>
        public CylaLia.BaseLayer.DI.Fields UserFields
        {
            get
            {
                // The wrapper is cached in userfields, so only the first read creates it and adds
                // a dispose descriptor, and later reads return that same instance.
                if (this.userfields is null)
                {
                    this.userfields = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.Fields>(this.OriginalSapObject.UserFields, this);
                    // The descriptor's delegate reads UserFields from OriginalSapObject when it is
                    // called, not when it is created, so it follows the wrapped object even after
                    // SetOriginalSapObject replaces it.
                    this.disposables.Add(new DisposeDecriptor()
                    {
                        BaseObject = this.userfields,
                        GetOriginSAPValueMethod = () => { return this.OriginalSapObject.UserFields; },
                        NameProperty = "UserFields",
                    });
                }

                return this.userfields;
            }
        }

        private CylaLia.BaseLayer.DI.Fields userfields;
        public void ToXMLFile(string bstrFileName)
        {
            this.OriginalSapObject.ToXMLFile(bstrFileName);
            // Execute runs only after the COM call returns; if ToXMLFile throws, Execute is
            // skipped. The two FromXML methods below follow the same order.
            this.Execute(this.OriginalSapObject, nameof(ToXMLFile));
        }
        public string ToXMLString()
        {
            // ToXMLString and GetXMLSchema return the COM result directly and, unlike the file and
            // load methods, do not go through Execute.
            return this.OriginalSapObject.ToXMLString();
        }
        public string GetXMLSchema()
        {
            return this.OriginalSapObject.GetXMLSchema();
        }
        public void FromXMLFile(string bstrFileName)
        {
            this.OriginalSapObject.FromXMLFile(bstrFileName);
            this.Execute(this.OriginalSapObject, nameof(FromXMLFile));
        }
        public void FromXMLString(string bstrXML)
        {
            this.OriginalSapObject.FromXMLString(bstrXML);
            this.Execute(this.OriginalSapObject, nameof(FromXMLString));
        }
        public override void DisposeImp()
        {
            // The COM object is released first and the field is cleared afterwards, so
            // GetOriginalSapObject returns null once disposal has run.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(this.OriginalSapObject);
            this.OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return this.series;
        }
        public override void SetOriginalSapObject(object newObject)
        {
            // A non-null object that is not an SAPbobsCOM.Series throws InvalidCastException here,
            // while null is accepted and clears the field.
            this.series = (SAPbobsCOM.Series)newObject;
        }
    }
}
