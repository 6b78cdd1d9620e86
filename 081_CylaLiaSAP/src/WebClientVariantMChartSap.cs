/*
 * Wraps one SAPbobsCOM.WebClientVariantMChart COM object behind the CylaLia.BaseLayer.DI interface
 * of the same name. Scalar properties read and write straight through to the held COM object, and
 * the legend flag is converted between the two BoYesNoEnum types. The three child collections are
 * wrapped on first access and cached, and each is registered in the inherited disposables list
 * with a delegate that reads it again from the current COM object. The XML load and save methods
 * forward to the COM object and then pass the method name to the inherited Execute. DisposeImp
 * releases the COM object, after which members that reach it fail.
 */
using System;
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Wrapper;
using CylaLia.SAP.BaseCom;
using SAPbobsCOM;
using CylaLia.SAP.Common;

namespace CylaLia.SAP
{
		/// <summary>
		/// The Wraps attribute ties this class to the SAPbobsCOM type it forwards to.
		/// </summary>
		[Wraps(WrapperType = typeof (SAPbobsCOM.WebClientVariantMChart))]
		internal class WebClientVariantMChartSap : BaseCOMBridge, CylaLia.BaseLayer.DI.WebClientVariantMChart
    {
        /// <summary>
        /// Every forwarding member dereferences this field, so they throw NullReferenceException
        /// once DisposeImp or SetOriginalSapObject has set it to null.
        /// </summary>
        private SAPbobsCOM.WebClientVariantMChart webclientvariantmchart;
        public SAPbobsCOM.WebClientVariantMChart OriginalSapObject
        {
                get
                {
                    return webclientvariantmchart;
                }
                // The setter is private, so outside code can swap the wrapped object only through
                // SetOriginalSapObject.
                private set
                {
                    webclientvariantmchart = value;
                }

         }


        /// <summary>
        /// The argument is not checked for null; a null here only shows up at the first property or
        /// method call.
        /// </summary>
        public WebClientVariantMChartSap(SAPbobsCOM.WebClientVariantMChart __webclientvariantmchart)
        {
            OriginalSapObject = __webclientvariantmchart;
        }

        /// <summary>
        /// Token is held only in this wrapper and is never passed to the COM object.
        /// </summary>
        private string tea;
        public string Token
        {
            get
            {
                return tea;
            }
            set
            {
                tea = value;
            }
        }

        public string Guid
        {
            get
            {
                return webclientvariantmchart.Guid;
            }
            set 
            {
                webclientvariantmchart.Guid = value;
            }
        }

        public string ChartType
        {
            get
            {
                return webclientvariantmchart.ChartType;
            }
            set 
            {
                webclientvariantmchart.ChartType = value;
            }
        }

        /// <summary>
        /// Each read converts the COM enum to the BaseLayer enum and each write converts back;
        /// nothing is cached, so every access goes to the COM object.
        /// </summary>
        public CylaLia.BaseLayer.DI.BoYesNoEnum IsShowLegend
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>(webclientvariantmchart.IsShowLegend);
            }
            set 
            {
                webclientvariantmchart.IsShowLegend = CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }

        public string CategoryAxis1
        {
            get
            {
                return webclientvariantmchart.CategoryAxis1;
            }
            set 
            {
                webclientvariantmchart.CategoryAxis1 = value;
            }
        }

        public string CategoryAxis2
        {
            get
            {
                return webclientvariantmchart.CategoryAxis2;
            }
            set 
            {
                webclientvariantmchart.CategoryAxis2 = value;
            }
        }

        public string TimeAxis
        {
            get
            {
                return webclientvariantmchart.TimeAxis;
            }
            set 
            {
                webclientvariantmchart.TimeAxis = value;
            }
        }

        public string Color
        {
            get
            {
                return webclientvariantmchart.Color;
            }
            set 
            {
                webclientvariantmchart.Color = value;
            }
        }

        public string Shape
        {
            get
            {
                return webclientvariantmchart.Shape;
            }
            set 
            {
                webclientvariantmchart.Shape = value;
            }
        }

        public string BubbleWidth
        {
            get
            {
                return webclientvariantmchart.BubbleWidth;
            }
            set 
            {
                webclientvariantmchart.BubbleWidth = value;
            }
        }

        private 	CylaLia.BaseLayer.DI.WebClientVariantMChartValue1Collection	webclientvariantmchartvalue1collection;

        public 	CylaLia.BaseLayer.DI.WebClientVariantMChartValue1Collection	WebClientVariantMChartValue1Collection
        {
            get
            {
                // Lazy creation: the first get wraps the COM collection with this object as parent
                // and caches it, so later gets return the same wrapper instead of building a new
                // one.
                if(webclientvariantmchartvalue1collection == null)
                {
                    this.webclientvariantmchartvalue1collection = Wrapper.Wrapper.GetWrapper((SAPbobsCOM.WebClientVariantMChartValue1Collection)webclientvariantmchart.WebClientVariantMChartValue1Collection, this);
                    // The delegate reads the field when it is called, not now, so after
                    // SetOriginalSapObject it fetches the collection from the new COM object.
                    this.disposables.Add(new DisposeDecriptor {BaseObject = webclientvariantmchartvalue1collection, GetOriginSAPValueMethod = ()=> webclientvariantmchart.WebClientVariantMChartValue1Collection ,NameProperty ="WebClientVariantMChartValue1Collection"});
                }
                return webclientvariantmchartvalue1collection;
            }
        }

        private 	CylaLia.BaseLayer.DI.WebClientVariantMChartValue2Collection	webclientvariantmchartvalue2collection;

        public 	CylaLia.BaseLayer.DI.WebClientVariantMChartValue2Collection	WebClientVariantMChartValue2Collection
        {
            get
            {
                if(webclientvariantmchartvalue2collection == null)
                {
                    // Same cache-and-register steps as the Value1 collection, so each collection
                    // gets one wrapper and one descriptor while its field stays non-null.
                    this.webclientvariantmchartvalue2collection = Wrapper.Wrapper.GetWrapper((SAPbobsCOM.WebClientVariantMChartValue2Collection)webclientvariantmchart.WebClientVariantMChartValue2Collection, this);
                    this.disposables.Add(new DisposeDecriptor {BaseObject = webclientvariantmchartvalue2collection, GetOriginSAPValueMethod = ()=> webclientvariantmchart.WebClientVariantMChartValue2Collection ,NameProperty ="WebClientVariantMChartValue2Collection"});
                }
                return webclientvariantmchartvalue2collection;
            }
        }

        private 	CylaLia.BaseLayer.DI.WebClientVariantMChartSizeCollection	webclientvariantmchartsizecollection;

        public 	CylaLia.BaseLayer.DI.WebClientVariantMChartSizeCollection	WebClientVariantMChartSizeCollection
        {
            get
            {
                if(webclientvariantmchartsizecollection == null)
                {
                    // Same pattern again; the cached wrapper keeps pointing at the collection
                    // taken from the COM object that was current at first access.
                    this.webclientvariantmchartsizecollection = Wrapper.Wrapper.GetWrapper((SAPbobsCOM.WebClientVariantMChartSizeCollection)webclientvariantmchart.WebClientVariantMChartSizeCollection, this);
                    this.disposables.Add(new DisposeDecriptor {BaseObject = webclientvariantmchartsizecollection, GetOriginSAPValueMethod = ()=> webclientvariantmchart.WebClientVariantMChartSizeCollection ,NameProperty ="WebClientVariantMChartSizeCollection"});
                }
                return webclientvariantmchartsizecollection;
            }
        }

        public void ToXMLFile(string bstrFileName)
        {
            // The COM call runs first; Execute runs only if that call returns without throwing,
            // and it receives the method name.
            webclientvariantmchart.ToXMLFile(bstrFileName); Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            // The COM result is returned directly, with no Execute call afterwards, unlike the
            // file and string loaders.
            return webclientvariantmchart.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return webclientvariantmchart.GetXMLSchema();
        }

        public void FromXMLFile(string bstrFileName)
        {
            webclientvariantmchart.FromXMLFile(bstrFileName); Execute(OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(string bstrXML)
        {
            webclientvariantmchart.FromXMLString(bstrXML); Execute(OriginalSapObject, "FromXMLString");
        }

        /// <summary>
        /// After the release the field is null, so any later property or method call on this
        /// wrapper throws; the cached collection wrappers stay in their fields.
        /// </summary>
        public override void DisposeImp()
        {
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject); OriginalSapObject = null;
        }

        /// <summary>
        /// Returns the field directly, so after DisposeImp this yields null.
        /// </summary>
        public override object GetOriginalSapObject()
        {
            return webclientvariantmchart;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast moves the type check to run time, so an object of the wrong type
            // fails here rather than at compile time; cached collection wrappers are not rebuilt.
            this.webclientvariantmchart = (dynamic)newObject;
        }
    }
}
