/*
 * Wraps an SAPbobsCOM PMS_StagesCollection COM object behind the PMS_StagesCollection interface
 * and forwards each call to it. Item and Add wrap each returned stage with Wrapper.GetWrapper,
 * with this collection as parent. They then record a descriptor in the inherited disposables list
 * and call Execute with the member name. DisposeImp releases the held COM object and clears the
 * reference.
 */
namespace CylaLia.SAP
{
    using CylaLia.BaseLayer;
    using CylaLia.BaseLayer.DI;
    using CylaLia.SAP.BaseCom;
    using CylaLia.SAP.Common;
    using CylaLia.SAP.Wrapper;
    using System;
    using System.Runtime.CompilerServices;

    [Wraps(WrapperType = typeof(SAPbobsCOM.PMS_StagesCollection))]
    internal class PMS_StagesCollectionSap : BaseCOMBridge, PMS_StagesCollection, IBaseSap
    {
        private SAPbobsCOM.PMS_StagesCollection pms_stagescollection;
        /// <summary>
        /// Backs Token. It is stored and returned unchanged, and no other member here reads it.
        /// </summary>
        private string pax;

        public SAPbobsCOM.PMS_StagesCollection OriginalSapObject
        {
            get => this.pms_stagescollection;

            private set
            {
                this.pms_stagescollection = value;
            }
        }

        public PMS_StagesCollectionSap(SAPbobsCOM.PMS_StagesCollection __pms_stagescollection)
        {
            this.pms_stagescollection = __pms_stagescollection;
        }

        public string Token
        {
            get => this.pax;

            set
            {
                this.pax = value;
            }
        }

        public int Count => this.pms_stagescollection.Count;

        public PMS_StageData Item(object vtIndex)
        {
            // vtIndex is passed unchanged to the COM Item call. The descriptor's lambda repeats
            // that call with the same index.
            dynamic pms_StageData = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.PMS_StageData>(this.pms_stagescollection.Item(vtIndex), this);

            this.disposables.Add(new DisposeDecriptor()
            {
                BaseObject = pms_StageData,
                GetOriginSAPValueMethod = () => { return this.pms_stagescollection.Item(vtIndex); },
                NameMethod = "Item"
            });

            // Execute runs only after the wrapper is built and registered.
            this.Execute(OriginalSapObject, "Item");
            return pms_StageData;
        }

        public PMS_StageData Add()
        {
            // The same order as Item applies: wrap the new stage, register a descriptor whose
            // lambda repeats Add, then call Execute.
            dynamic __newObject = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.PMS_StageData>(this.pms_stagescollection.Add(), this);

            this.disposables.Add(new DisposeDecriptor()
            {
                BaseObject = __newObject,
                GetOriginSAPValueMethod = () => { return this.pms_stagescollection.Add(); },
                NameMethod = "Add"
            });

            this.Execute(OriginalSapObject, "Add");
            return __newObject;
        }

        public void ToXMLFile(string bstrFileName)
        {
            this.pms_stagescollection.ToXMLFile(bstrFileName);
            this.Execute(OriginalSapObject, "ToXMLFile");
        }

        /// <summary>
        /// Unlike ToXMLFile, this and GetXMLSchema return the COM result directly without calling
        /// Execute.
        /// </summary>
        public string ToXMLString()
        {
            string result = this.pms_stagescollection.ToXMLString();
            return result;
        }

        public string GetXMLSchema()
        {
            string result = this.pms_stagescollection.GetXMLSchema();
            return result;
        }

        public override void DisposeImp()
        {
            // After this, Count and the other forwarding members would dereference null.
            Memory.ReleaseCOMObject(this.OriginalSapObject);
            this.OriginalSapObject = null;
        }

        public override object GetOriginalSapObject() => this.pms_stagescollection;

        public override void SetOriginalSapObject(object newObject)
        {
            // A cast failure throws InvalidCastException if newObject is not a
            // PMS_StagesCollection.
            this.pms_stagescollection = (SAPbobsCOM.PMS_StagesCollection)newObject;
        }

        public System.Collections.IEnumerator GetEnumerator()
        {
            // Enumeration always throws, so callers must loop with Count and Item.
            throw new System.NotSupportedException();
        }
    }
}
