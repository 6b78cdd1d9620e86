/*
 * Wraps a SAP DI API unit-of-measurement parameters collection behind the CylaLia.BaseLayer.DI
 * interface and forwards each call to the held COM object. Item and Add wrap the returned SAP
 * element through Wrapper.GetWrapper, with this object as parent. They then record it in the
 * inherited disposables list, with a lambda that fetches the SAP value again, and pass the SAP
 * object to Execute. DisposeImp releases the COM reference, and SetOriginalSapObject can swap it,
 * so the forwarding members use whatever the field holds at call time.
 */
using System;

namespace CylaLia.SAP
{
    [CylaLia.SAP.Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.UnitOfMeasurementParamsCollection))]
    class UnitOfMeasurementParamsCollectionSap : CylaLia.SAP.BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.UnitOfMeasurementParamsCollection
    {


        /// <summary>
        /// The wrapped COM collection. Every forwarding member reads it directly, and it is null
        /// after DisposeImp.
        /// </summary>
        private SAPbobsCOM.UnitOfMeasurementParamsCollection unitofmeasurementparamscollection;
        /// <summary>
        /// Original SAP object
        /// </summary>
        public SAPbobsCOM.UnitOfMeasurementParamsCollection OriginalSapObject
        {
            get { return unitofmeasurementparamscollection; }
            private set { unitofmeasurementparamscollection = value; }
        }

        public UnitOfMeasurementParamsCollectionSap(SAPbobsCOM.UnitOfMeasurementParamsCollection __unitofmeasurementparamscollection)
        {
            unitofmeasurementparamscollection = __unitofmeasurementparamscollection;
        }
                           
        /// <summary>
        /// Backing field for Token. It is only stored and returned here.
        /// </summary>
        private string scv;

        public string Token
        {
                get
                {
                    return scv;
                }
                set
                {
                    scv = value;
                }
        }

        public int Count
        {

            // Read live from the COM collection on each access, so it throws
            // NullReferenceException once DisposeImp has cleared the field.
            get { return unitofmeasurementparamscollection.Count; }
            

        }

        public CylaLia.BaseLayer.DI.UnitOfMeasurementParams Item(object vtIndex)
        {

            CylaLia.BaseLayer.DI.UnitOfMeasurementParams rt = null;
            dynamic res = SAP.Wrapper.Wrapper.
                GetWrapper<SAPbobsCOM.UnitOfMeasurementParams>(unitofmeasurementparamscollection.Item(vtIndex), this);
            disposables.Add(new CylaLia.SAP.BaseCom.DisposeDecriptor
            {
                BaseObject = res,
                GetOriginSAPValueMethod = () => {
                    // Repeats the same indexed lookup with the captured vtIndex, so the descriptor
                    // can get the SAP element again later.
                    return unitofmeasurementparamscollection.Item(vtIndex);
                },
                NameMethod = "Item"
            });

            Execute(this.OriginalSapObject, "Item");
            rt = res; return rt;

        }

        public CylaLia.BaseLayer.DI.UnitOfMeasurementParams Add()
        {

            CylaLia.BaseLayer.DI.UnitOfMeasurementParams rt = null;
            dynamic res = SAP.Wrapper.Wrapper.
                GetWrapper<SAPbobsCOM.UnitOfMeasurementParams>(unitofmeasurementparamscollection.Add(), this);
            disposables.Add(new CylaLia.SAP.BaseCom.DisposeDecriptor
            {
                BaseObject = res,
                GetOriginSAPValueMethod = () => {
                    // Calls Add on the collection each time the descriptor invokes it, rather than
                    // returning the element created above.
                    return unitofmeasurementparamscollection.Add();
                },
                NameMethod = "Add"
            });

            Execute(this.OriginalSapObject, "Add");
            rt = res; return rt;

        }

        public void ToXMLFile(string bstrFileName)
        {

            unitofmeasurementparamscollection.ToXMLFile(bstrFileName);
            Execute(this.OriginalSapObject, "ToXMLFile");

        }

        public string ToXMLString()
        {

            var rt = unitofmeasurementparamscollection.ToXMLString();
            return rt;

        }

        public string GetXMLSchema()
        {

            var rt = unitofmeasurementparamscollection.GetXMLSchema();
            return rt;

        }

        public override void DisposeImp()
        {

            // Releases the COM reference and clears the field, so no forwarding member may be
            // called afterwards.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(this.OriginalSapObject);
            this.OriginalSapObject = null;

        }


        public override object GetOriginalSapObject()
        {

            var rt = unitofmeasurementparamscollection; return rt;

        }

        public override void SetOriginalSapObject(object newObject)
        {

            // The cast throws InvalidCastException for any other type. Null passes the cast and
            // leaves the wrapper empty.
            this.unitofmeasurementparamscollection = (SAPbobsCOM.UnitOfMeasurementParamsCollection)newObject;

        }

        public System.Collections.IEnumerator GetEnumerator()
        {
            // Enumeration is not supported here, so iterate with Count and Item instead.
            throw new System.NotSupportedException();
        }
    }
}
