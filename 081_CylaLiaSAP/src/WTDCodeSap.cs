/*
 * Exposes a SAPbobsCOM WTDCode (withholding tax code) COM object through the layer's own
 * DI.WTDCode interface. Each scalar property is forwarded straight to the wrapped object.
 * Enum-typed properties are translated between the layer's enums and the SAPbobsCOM enums by
 * Wrapper.ConvertEnum, in both directions. The child collections and UserFields are wrapped lazily
 * on first read and added to the inherited disposables list, together with a way to re-read the
 * matching COM value. DisposeImp releases the underlying COM object, after which any member that
 * reads wtdcode fails with a null reference.
 */
using SAPbobsCOM;
using System;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using CylaLia.SAP.BaseCom;

namespace CylaLia.SAP
{
    [CylaLia.SAP.Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.WTDCode))]
    class WTDCodeSap : BaseCOMBridge, CylaLia.BaseLayer.DI.WTDCode
    {
        /// <summary>
        /// The single COM object that every property and method forwards to. OriginalSapObject,
        /// GetOriginalSapObject and SetOriginalSapObject all read or replace this same field.
        /// </summary>
        private SAPbobsCOM.WTDCode wtdcode;
        public SAPbobsCOM.WTDCode OriginalSapObject { get { return wtdcode; } private set { wtdcode = value; } }
        /// <summary>
        /// Backing store for Token. It lives only in this wrapper and is never written to the COM
        /// object, so replacing the COM object through SetOriginalSapObject leaves it unchanged.
        /// </summary>
        private string tog;
        public WTDCodeSap(SAPbobsCOM.WTDCode __wtdcode)
        {
            wtdcode = __wtdcode;
        }

        public string Token
        {
            get
            {
                return tog;
            }
            set
            {
                tog = value;
            }
        }

        /// <summary>
        /// The key is only read from the COM object; there is no setter here to change it.
        /// </summary>
        public int AbsEntry
        {
            get
            {
                return wtdcode.AbsEntry;
            }
        }

        public string WTaxCode
        {
            get
            {
                return wtdcode.WTaxCode;
            }
            set
            {
                wtdcode.WTaxCode = value;
            }

        }
        public string WTaxName
        {
            get
            {
                return wtdcode.WTaxName;
            }
            set
            {
                wtdcode.WTaxName = value;
            }

        }
        public int FormulaId
        {
            get
            {
                return wtdcode.FormulaId;
            }
            set
            {
                wtdcode.FormulaId = value;
            }

        }
        /// <summary>
        /// The getter converts the COM BoYesNoEnum to the layer's enum and the setter converts
        /// back, so callers never handle SAPbobsCOM types. Category, BaseType and
        /// SlidingScaleProgressiveTax use the same pairing.
        /// </summary>
        public CylaLia.BaseLayer.DI.BoYesNoEnum Inactive
        {
            get
            {
                return CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>(wtdcode.Inactive);
            }
            set
            {
                wtdcode.Inactive = CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }

        }
        public string OfficialCode
        {
            get
            {
                return wtdcode.OfficialCode;
            }
            set
            {
                wtdcode.OfficialCode = value;
            }

        }
        public CylaLia.BaseLayer.DI.WithholdingTaxCodeCategoryEnum Category
        {
            get
            {
                return CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.WithholdingTaxCodeCategoryEnum>(wtdcode.Category);
            }
            set
            {
                wtdcode.Category = CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.WithholdingTaxCodeCategoryEnum>(value);
            }

        }
        public CylaLia.BaseLayer.DI.WithholdingTaxCodeBaseTypeEnum BaseType
        {
            get
            {
                return CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.WithholdingTaxCodeBaseTypeEnum>(wtdcode.BaseType);
            }
            set
            {
                wtdcode.BaseType = CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.WithholdingTaxCodeBaseTypeEnum>(value);
            }

        }
        /// <summary>
        /// Type is a plain int passed through unchanged, unlike Category and BaseType, which go
        /// through enum conversion.
        /// </summary>
        public int Type
        {
            get
            {
                return wtdcode.Type;
            }
            set
            {
                wtdcode.Type = value;
            }

        }
        public double MinAmount
        {
            get
            {
                return wtdcode.MinAmount;
            }
            set
            {
                wtdcode.MinAmount = value;
            }

        }
        public double BaseAmountPrct
        {
            get
            {
                return wtdcode.BaseAmountPrct;
            }
            set
            {
                wtdcode.BaseAmountPrct = value;
            }

        }
        public CylaLia.BaseLayer.DI.BoYesNoEnum SlidingScaleProgressiveTax
        {
            get
            {
                return CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>(wtdcode.SlidingScaleProgressiveTax);
            }
            set
            {
                wtdcode.SlidingScaleProgressiveTax = CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }

        }
        /// <summary>
        /// Cached wrapper that stays null until the first read of WTDEffectiveDateCollection. The
        /// same lazy pattern backs the other three collections and UserFields.
        /// </summary>
        private CylaLia.BaseLayer.DI.WTDEffectiveDateCollection wtdeffectivedatecollection;
        public CylaLia.BaseLayer.DI.WTDEffectiveDateCollection WTDEffectiveDateCollection
        {
            get
            {
                // Only the first read creates and registers the wrapper; later reads return the
                // cached instance. Every caller therefore shares one wrapper object, and only one
                // descriptor is added per property.
                if (wtdeffectivedatecollection == null)
                {
                    // GetWrapper receives this as its second argument, which links the child
                    // wrapper to this bridge.
                    wtdeffectivedatecollection = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.WTDEffectiveDateCollection>(wtdcode.WTDEffectiveDateCollection, this);
                    // The descriptor pairs the cached wrapper with its property name and a lambda
                    // that re-reads the property from wtdcode at call time. Because the lambda
                    // reads the field rather than a captured COM reference, it sees whatever
                    // object SetOriginalSapObject last stored.
                    disposables.Add(new DisposeDecriptor()
                    {
                        BaseObject = wtdeffectivedatecollection,
                        GetOriginSAPValueMethod = () => wtdcode.WTDEffectiveDateCollection,
                        NameProperty = "WTDEffectiveDateCollection"
                    });
                }
                return wtdeffectivedatecollection;
            }
        }
        private CylaLia.BaseLayer.DI.WTDBPCollection wtdbpcollection;
        public CylaLia.BaseLayer.DI.WTDBPCollection WTDBPCollection
        {
            get
            {
                if (wtdbpcollection == null)
                {
                    wtdbpcollection = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.WTDBPCollection>(wtdcode.WTDBPCollection, this);
                    disposables.Add(new DisposeDecriptor()
                    {
                        BaseObject = wtdbpcollection,
                        GetOriginSAPValueMethod = () => wtdcode.WTDBPCollection,
                        NameProperty = "WTDBPCollection"
                    });
                }
                return wtdbpcollection;
            }
        }
        private CylaLia.BaseLayer.DI.WTDItemCollection wtditemcollection;
        public CylaLia.BaseLayer.DI.WTDItemCollection WTDItemCollection
        {
            get
            {
                if (wtditemcollection == null)
                {
                    wtditemcollection = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.WTDItemCollection>(wtdcode.WTDItemCollection, this);
                    disposables.Add(new DisposeDecriptor()
                    {
                        BaseObject = wtditemcollection,
                        GetOriginSAPValueMethod = () => wtdcode.WTDItemCollection,
                        NameProperty = "WTDItemCollection"
                    });
                }
                return wtditemcollection;
            }
        }
        private CylaLia.BaseLayer.DI.WTDFreightCollection wtdfreightcollection;
        public CylaLia.BaseLayer.DI.WTDFreightCollection WTDFreightCollection
        {
            get
            {
                if (wtdfreightcollection == null)
                {
                    wtdfreightcollection = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.WTDFreightCollection>(wtdcode.WTDFreightCollection, this);
                    disposables.Add(new DisposeDecriptor()
                    {
                        BaseObject = wtdfreightcollection,
                        GetOriginSAPValueMethod = () => wtdcode.WTDFreightCollection,
                        NameProperty = "WTDFreightCollection"
                    });
                }
                return wtdfreightcollection;
            }
        }
        private CylaLia.BaseLayer.DI.Fields userfields;
        public CylaLia.BaseLayer.DI.Fields UserFields
        {
            get
            {
                if (userfields == null)
                {
                    userfields = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.Fields>(wtdcode.UserFields, this);
                    disposables.Add(new DisposeDecriptor()
                    {
                        BaseObject = userfields,
                        GetOriginSAPValueMethod = () => wtdcode.UserFields,
                        NameProperty = "UserFields"
                    });
                }
                return userfields;
            }
        }
        /// <summary>
        /// The export runs on the COM object first. Execute is then called with the same object and
        /// the method name, and it is not reached if the COM call throws. FromXMLFile and
        /// FromXMLString follow the same order.
        /// </summary>
        public void ToXMLFile(string bstrFileName)
        {
            wtdcode.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, "ToXMLFile");
        }
        /// <summary>
        /// Returns the COM object's XML string directly, with no Execute call afterwards;
        /// GetXMLSchema does the same.
        /// </summary>
        public string ToXMLString()
        {

            return wtdcode.ToXMLString();
        }
        public string GetXMLSchema()
        {

            return wtdcode.GetXMLSchema();
        }
        public void FromXMLFile(string bstrFileName)
        {
            // Loading changes the COM object's values in place, so the wrapper and its cached
            // child wrappers still point at the same object.
            wtdcode.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
        }
        public void FromXMLString(string bstrXML)
        {
            wtdcode.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }

        /// <summary>
        /// Releases the wrapped COM object through Memory.ReleaseCOMObject, then clears the field
        /// through the private setter. Once the field is cleared, any property or method here that
        /// dereferences wtdcode throws NullReferenceException, so nothing should use this wrapper
        /// after disposal.
        /// </summary>
        public override void DisposeImp()
        {

            Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;

        }

        /// <summary>
        /// Returns the same object held in wtdcode, typed as object for callers in the base bridge.
        /// </summary>
        public override object GetOriginalSapObject()
        {

            return wtdcode;
        }
        public override void SetOriginalSapObject(object newObject)
        {

            // Uses a direct cast, so an argument that is not a WTDCode throws InvalidCastException
            // and leaves the field unchanged. A null argument passes the cast and sets the field
            // to null. Token and the cached child wrappers are not touched.
            wtdcode = (SAPbobsCOM.WTDCode)newObject;
        }
    }
}
