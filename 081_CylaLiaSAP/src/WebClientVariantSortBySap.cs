/*
 * Adapts an SAP Business One DI API sort-by object to the CylaLia WebClientVariantSortBy interface
 * by holding the COM object and forwarding property reads, writes and XML calls to it. The wrapped
 * instance comes in through the constructor or SetOriginalSapObject and is released by DisposeImp,
 * after which the members that reach through it can no longer be used. Token is the one value kept
 * on the wrapper itself.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;
using SAPbobsCOM;
namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.WebClientVariantSortBy))]
    [Log("detailed")]
    internal class WebClientVariantSortBySap : BaseCOMBridge, CylaLia.BaseLayer.DI.WebClientVariantSortBy
    {
 
        /// <summary>
        /// Every forwarding member reads this field; it is null after DisposeImp, so a call made
        /// then throws NullReferenceException.
        /// </summary>
        private SAPbobsCOM.WebClientVariantSortBy webclientvariantsortby;
        /// <summary>
        /// Holds Token's value on the wrapper; nothing here passes it to the COM object.
        /// </summary>
        private string thh;

        /// <summary>
        /// Backs the same field that GetOriginalSapObject returns; the private setter lets
        /// DisposeImp clear it.
        /// </summary>
        public SAPbobsCOM.WebClientVariantSortBy OriginalSapObject { get
            {
                return webclientvariantsortby;
            } private set
            {
                webclientvariantsortby = value;
            }
        }

        /// <summary>
        /// There is no null check, so a null argument only surfaces on the first member access.
        /// </summary>
        public WebClientVariantSortBySap(SAPbobsCOM.WebClientVariantSortBy __webclientvariantsortby)
        {
            webclientvariantsortby = __webclientvariantsortby;
        }

        public string Token
        {
            get
            {
                return thh;
            }
            set
            {
                thh = value;
            }
        }
 


        public string Guid
        {
            get
            {
                return webclientvariantsortby.Guid;
            }
            set
            {
                webclientvariantsortby.Guid = value;
            }
        }
 


        public int Order
        {
            get
            {
                return webclientvariantsortby.Order;
            }
            set
            {
                webclientvariantsortby.Order = value;
            }
        }
 


        public string ColumnName
        {
            get
            {
                return webclientvariantsortby.ColumnName;
            }
            set
            {
                webclientvariantsortby.ColumnName = value;
            }
        }
 


        public string Direction
        {
            get
            {
                return webclientvariantsortby.Direction;
            }
            set
            {
                webclientvariantsortby.Direction = value;
            }
        }
 

        /// <summary>
        /// Execute gets the COM object and the operation name only after the SAP call returns, so
        /// an exception from the COM call skips it; ToXMLString and GetXMLSchema make no Execute
        /// call.
        /// </summary>
        public void ToXMLFile(string bstrFileName)
        {
            webclientvariantsortby.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            return webclientvariantsortby.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return webclientvariantsortby.GetXMLSchema();
        }

        public void FromXMLFile(string bstrFileName)
        {
            webclientvariantsortby.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(string bstrXML)
        {
            webclientvariantsortby.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }



        /// <summary>
        /// Releases the COM reference through the shared helper before clearing the field, so later
        /// accessors fail rather than touch a released object.
        /// </summary>
        public override void DisposeImp()
        {
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return webclientvariantsortby;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast defers the conversion to runtime, so an object that does not
            // implement the SAP interface throws at this assignment instead of failing to compile.
            webclientvariantsortby = (dynamic)newObject;
        }
    }
}
