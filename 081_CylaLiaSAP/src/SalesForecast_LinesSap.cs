/*
 * Wraps a SAP Business One COM sales forecast lines object and forwards the item, warehouse, day
 * and quantity properties and the line methods to it. SetCurrentLine, Add and Delete call the COM
 * method first and then pass the underlying object and the method name to the base Execute.
 * UserFields is wrapped on first use and recorded in the base disposables list. DisposeImp
 * releases the COM object, and the base class can read or replace it through
 * Get/SetOriginalSapObject.
 */
using System;
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{

    [Wraps(WrapperType = typeof (SAPbobsCOM.SalesForecast_Lines))]
    internal class SalesForecast_LinesSap : BaseCOMBridge, SalesForecast_Lines, IDisposable, IBaseSap
    {
        /// <summary>
        /// The wrapped COM object. The constructor or SetOriginalSapObject sets it, and DisposeImp
        /// clears it.
        /// </summary>
        private SAPbobsCOM.SalesForecast_Lines salesforecast_lines;

        public SAPbobsCOM.SalesForecast_Lines OriginalSapObject
        {
            get
            {
                return this.salesforecast_lines;
            }
            private set
            {
                this.salesforecast_lines = value;
            }
        }

        public SalesForecast_LinesSap(SAPbobsCOM.SalesForecast_Lines __salesforecast_lines)
        {
            this.salesforecast_lines = __salesforecast_lines;
        }

        /// <summary>
        /// Token is kept only on this wrapper and is never passed to the COM object.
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

        public double Quantity
        {
            get
            {
                return this.salesforecast_lines.Quantity;
            }
            set
            {
                this.salesforecast_lines.Quantity = value;
            }
        }

        public DateTime ForecastedDay
        {
            get
            {
                return this.salesforecast_lines.ForecastedDay;
            }
            set
            {
                this.salesforecast_lines.ForecastedDay = value;
            }
        }

        public string ItemNo
        {
            get
            {
                return this.salesforecast_lines.ItemNo;
            }
            set
            {
                this.salesforecast_lines.ItemNo = value;
            }
        }

        private UserFields userfields;
        public UserFields UserFields
        {
            get
            {
                // The wrapper is created once and cached, so later reads return the same instance.
                // Its descriptor holds a delegate that reads UserFields again from whichever COM
                // object is current, so a swapped object is read rather than the one captured at
                // creation.
                if (this.userfields == null)
                {
                    var p = this;
                p.userfields = Wrapper.Wrapper.GetWrapper(this.salesforecast_lines.UserFields, (IBaseSap) this);
                this.disposables.Add(new DisposeDecriptor()
                {
                    BaseObject = this.userfields,
                    GetOriginSAPValueMethod = (Func<object>) (() => this.salesforecast_lines.UserFields),
                    NameProperty = "UserFields"
                });
                }
                return this.userfields;
            }
        }

        /// <summary>
        /// Count is read-only and comes straight from the COM object.
        /// </summary>
        public int Count
        {
            get
            {
                return this.salesforecast_lines.Count;
            }
        }

        public string Warehouse
        {
            get
            {
                return this.salesforecast_lines.Warehouse;
            }
            set
            {
                this.salesforecast_lines.Warehouse = value;
            }
        }

        public void SetCurrentLine(int LineNum)
        {
            this.salesforecast_lines.SetCurrentLine(LineNum);
            // Execute runs only when the COM call returns normally. If the COM call throws, the
            // exception propagates and Execute is skipped.
            this.Execute(this.OriginalSapObject, nameof (SetCurrentLine));
        }

        public void Add()
        {
            this.salesforecast_lines.Add();
            this.Execute(this.OriginalSapObject, "Add");
        }

        public void Delete()
        {
            this.salesforecast_lines.Delete();
            this.Execute(this.OriginalSapObject, nameof (Delete));
        }

        public override void DisposeImp()
        {
            // The COM object is released before the reference is nulled, because nulling it first
            // would leave nothing to release.
            Memory.ReleaseCOMObject(this.OriginalSapObject);
            this.OriginalSapObject = (SAPbobsCOM.SalesForecast_Lines) null;
        }

        public override object GetOriginalSapObject()
        {
            return this.salesforecast_lines;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            SalesForecast_LinesSap forecastLinesSap = this;
            // The dynamic assignment is converted at run time, so an object that is not a
            // SalesForecast_Lines fails only at this point.
            forecastLinesSap.salesforecast_lines = (dynamic) newObject;
        }
    }
}
