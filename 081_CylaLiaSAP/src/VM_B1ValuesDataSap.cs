/*
 * Wraps an SAPbobsCOM VM_B1ValuesData COM object behind the BaseLayer.DI interface, forwarding
 * most members straight to it. The child third-party values collection is wrapped on first read
 * and registered in the inherited disposables list. The XML load methods and ToXMLFile pass the
 * wrapped object and the method name to Execute after the COM call returns. DisposeImp and
 * SetOriginalSapObject release or replace the object that every other member reads.
 */
namespace CylaLia.SAP
{
    using Wrapper;

    [Wraps(WrapperType = typeof(SAPbobsCOM.VM_B1ValuesData))]
    class VM_B1ValuesDataSap : BaseCom.BaseCOMBridge, BaseLayer.DI.VM_B1ValuesData, CylaLia.BaseLayer.IBaseSap
    {
        private SAPbobsCOM.VM_B1ValuesData vm_b1valuesdata;

        public SAPbobsCOM.VM_B1ValuesData OriginalSapObject { get => vm_b1valuesdata; private set => vm_b1valuesdata = value; }
        /// <summary>
        /// Backing field for Token; the value is kept only in the wrapper and is never written to
        /// the COM object.
        /// </summary>
        private string spd;

        public VM_B1ValuesDataSap(SAPbobsCOM.VM_B1ValuesData __vm_b1valuesdata)
        {
            this.vm_b1valuesdata = __vm_b1valuesdata;
        }

        public string Token
        {
            get
            {
                return spd;
            }
            set
            {
                spd = value;
            }
        }

        public int AbsEntry
        {
            get
            {
                return vm_b1valuesdata.AbsEntry;
            }
        }

        public int ObjectID
        {
            get
            {
                return vm_b1valuesdata.ObjectID;
            }
            set
            {
                vm_b1valuesdata.ObjectID = value;
            }
        }

        public string ObjectAbsEntry
        {
            get
            {
                return vm_b1valuesdata.ObjectAbsEntry;
            }
            set
            {
                vm_b1valuesdata.ObjectAbsEntry = value;
            }
        }

        private BaseLayer.DI.VM_ThirdPartyValuesCollection vm_thirdpartyvaluescollection;

        public BaseLayer.DI.VM_ThirdPartyValuesCollection VM_ThirdPartyValuesCollection
        {
            get
            {
                // The wrapper is built on the first read and cached, so later reads return the
                // same instance.
                if (vm_thirdpartyvaluescollection == null)
                {
                    vm_thirdpartyvaluescollection = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.VM_ThirdPartyValuesCollection>(vm_b1valuesdata.VM_ThirdPartyValuesCollection, this);
                    // The lambda reads the collection from the current vm_b1valuesdata field
                    // rather than a captured object, so it sees whatever SetOriginalSapObject last
                    // installed.
                    disposables.Add(new BaseCom.DisposeDecriptor() { BaseObject = vm_thirdpartyvaluescollection, GetOriginSAPValueMethod = () => { return vm_b1valuesdata.VM_ThirdPartyValuesCollection; }, NameProperty = "VM_ThirdPartyValuesCollection" });
                }

                return vm_thirdpartyvaluescollection;
            }
        }

        public void ToXMLFile(string bstrFileName)
        {
            vm_b1valuesdata.ToXMLFile(bstrFileName);
            // Execute runs only after the COM call returns, so an exception from the COM call
            // skips it.
            Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            return vm_b1valuesdata.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return vm_b1valuesdata.GetXMLSchema();
        }

        public void FromXMLFile(string bstrFileName)
        {
            vm_b1valuesdata.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(string bstrXML)
        {
            vm_b1valuesdata.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }

        public override void DisposeImp()
        {
            // After release the field is null, so no forwarding member may be used on this wrapper
            // afterwards.
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return vm_b1valuesdata;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic conversion is checked at run time, so an object that cannot convert to
            // VM_B1ValuesData throws here rather than at compile time.
            vm_b1valuesdata = (dynamic)newObject;
        }
    }
}
