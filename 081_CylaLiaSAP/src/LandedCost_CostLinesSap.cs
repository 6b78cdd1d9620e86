/*
 * Adapts a native SAP DI LandedCost_CostLines collection to the base-layer LandedCost_CostLines
 * interface. Item and Add first get a native cost line and wrap it through Wrapper.GetWrapper,
 * with this object as owner. They then record a DisposeDecriptor in the inherited disposables list
 * and pass the call name to base.Execute. The XML members forward straight to the native object.
 * After DisposeImp the native reference is null, so no member may be called on this wrapper again.
 */
namespace CylaLia.SAP
{
    using CylaLia.BaseLayer;
    using CylaLia.SAP.BaseCom;
    using CylaLia.SAP.Common;
    using CylaLia.SAP.Wrapper;
    using PostSharp.Patterns.Diagnostics;
    using System;

    [Wraps(WrapperType = typeof(SAPbobsCOM.LandedCost_CostLines))]
    [Log]
    internal class LandedCost_CostLinesSap : BaseCOMBridge, CylaLia.BaseLayer.DI.LandedCost_CostLines, IDisposable, IBaseSap
    {
        /// <summary>
        /// Native collection that every member forwards to. SetOriginalSapObject replaces it, and
        /// DisposeImp sets it to null.
        /// </summary>
        private SAPbobsCOM.LandedCost_CostLines landedcost_costlines;
        private string token;

        public SAPbobsCOM.LandedCost_CostLines OriginalSapObject
        {
            get => 
                this.landedcost_costlines;
            private set => 
                this.landedcost_costlines = value;
        }

        public LandedCost_CostLinesSap(SAPbobsCOM.LandedCost_CostLines __landedcost_costlines)
        {
            this.landedcost_costlines = __landedcost_costlines;
        }

        public string Token
        {
            get => 
                this.token;
            set => 
                this.token = value;
        }

        public int Count =>
            this.landedcost_costlines.Count;

        public CylaLia.BaseLayer.DI.LandedCost_CostLine Item(object vtIndex)
        {
            // Held in a local so the descriptor's delegate repeats the lookup with the same index.
            object index = vtIndex;
            object obj2 = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.LandedCost_CostLine>(this.landedcost_costlines.Item(index), this);
            // Pairs the returned wrapper with a delegate that fetches the native line for this
            // index again, registered under the name Item.
            this.disposables.Add(new DisposeDecriptor {
                BaseObject = obj2,
                GetOriginSAPValueMethod = new Func<object>(() => this.landedcost_costlines.Item(index)),
                NameMethod = "Item"
            });
            base.Execute(this.OriginalSapObject, "Item");
            // GetWrapper returns object, so this cast throws InvalidCastException if the wrapper
            // lacks the base-layer interface.
            CylaLia.BaseLayer.DI.LandedCost_CostLine landedCost_Cost = (CylaLia.BaseLayer.DI.LandedCost_CostLine) obj2;
            return landedCost_Cost;
        }

        public CylaLia.BaseLayer.DI.LandedCost_CostLine Add()
        {
            object obj2 = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.LandedCost_CostLine>(this.landedcost_costlines.Add(), this);
            this.disposables.Add(new DisposeDecriptor {
                BaseObject = obj2,
                GetOriginSAPValueMethod = new Func<object>(() => this.landedcost_costlines.Add()),
                NameMethod = "Add"
            });
            base.Execute(this.OriginalSapObject, "Add");
            CylaLia.BaseLayer.DI.LandedCost_CostLine landedCost_Cost = (CylaLia.BaseLayer.DI.LandedCost_CostLine) obj2;
            return landedCost_Cost;
        }

        public void ToXMLFile(string bstrFileName)
        {
            this.landedcost_costlines.ToXMLFile(bstrFileName);
            base.Execute(this.OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            return this.landedcost_costlines.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return this.landedcost_costlines.GetXMLSchema();
        }

        public override void DisposeImp()
        {
            // Clearing the field after release makes any later call throw NullReferenceException.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(this.OriginalSapObject);
            this.OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return this.landedcost_costlines;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // Throws InvalidCastException when newObject is not a LandedCost_CostLines.
            this.landedcost_costlines = (SAPbobsCOM.LandedCost_CostLines) newObject;
        }

        public System.Collections.IEnumerator GetEnumerator()
        {
            // Foreach over this wrapper always throws, so walk the lines with Count and Item
            // instead.
            throw new System.NotSupportedException();
        }
    }
}
