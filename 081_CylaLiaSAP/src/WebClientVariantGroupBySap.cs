/*
 * Wraps an SAPbobsCOM WebClientVariantGroupBy COM object so callers work with it through the
 * CylaLia interface. Properties and XML methods forward directly to the wrapped object. The file
 * and string imports and the file export then pass the object and the method name to the base
 * class's Execute. Dispose releases the COM object, and the base class can read or swap the
 * wrapped instance through the overrides.
 */
using System;
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using SAPbobsCOM;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.WebClientVariantGroupBy))]
    class WebClientVariantGroupBySap : BaseCOMBridge, CylaLia.BaseLayer.DI.WebClientVariantGroupBy, IBaseSap
    {
        private SAPbobsCOM.WebClientVariantGroupBy webclientvariantgroupby;
        /// <summary>
        /// Backing field for Token, held only in this wrapper and never passed to the COM object.
        /// </summary>
        string tct;

        public SAPbobsCOM.WebClientVariantGroupBy OriginalSapObject
        {
            get { return webclientvariantgroupby; }
            private set { webclientvariantgroupby = value; }
        }

        public WebClientVariantGroupBySap(SAPbobsCOM.WebClientVariantGroupBy __webclientvariantgroupby) { webclientvariantgroupby = __webclientvariantgroupby; }

        public string Token
        {
            get { return tct; }
            set { tct = value; }
        }

        /// <summary>
        /// Guid, Order and ColumnName keep no local copy, so each read reflects the wrapped
        /// object's current state.
        /// </summary>
        public string Guid{ 
				get{ 
					return webclientvariantgroupby.Guid; 
				}set { 
					webclientvariantgroupby.Guid = value;
				} 
			}

        public int Order{ 
				get{ 
					return webclientvariantgroupby.Order; 
				}set { 
					webclientvariantgroupby.Order = value;
				} 
			}

        public string ColumnName{ 
				get{ 
					return webclientvariantgroupby.ColumnName; 
				}set { 
					webclientvariantgroupby.ColumnName = value;
				} 
			}

        public void ToXMLFile(string bstrFileName)
        {
            webclientvariantgroupby.ToXMLFile(bstrFileName);
			// Runs only after the COM call returns; ToXMLString and GetXMLSchema skip this step.
			Execute(this.OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            return webclientvariantgroupby.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return webclientvariantgroupby.GetXMLSchema();
        }

        public void FromXMLFile(string bstrFileName)
        {
            webclientvariantgroupby.FromXMLFile(bstrFileName);
			Execute(this.OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(string bstrXML)
        {
            webclientvariantgroupby.FromXMLString(bstrXML);
			Execute(this.OriginalSapObject, "FromXMLString");
        }

		public override void DisposeImp()
		{
		    // The COM object is released first, then the reference is cleared, leaving nothing for
		    // later calls to forward to.
		    CylaLia.SAP.Common.Memory.ReleaseCOMObject(this.OriginalSapObject);
		    this.OriginalSapObject = null;
		}

        public override object GetOriginalSapObject()
        {
            return webclientvariantgroupby;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast is checked at run time, so an incompatible object fails here rather
            // than at compile time.
            this.webclientvariantgroupby = (dynamic)newObject;
        }
    }
    
}
