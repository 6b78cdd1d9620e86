/*
 * Wraps a SAP Business One DI API CategoryGroupCollection COM object behind the
 * CylaLia.BaseLayer.DI.CategoryGroupCollection interface, forwarding each call to the held COM
 * object. Item and Add wrap the returned CategoryGroup through Wrapper.GetWrapper with this
 * instance as parent. Each such wrapper is recorded in the inherited disposables list along with a
 * lambda that fetches the raw value again and the method name. Most calls that act on the
 * collection then pass the raw object and the method name to the inherited Execute. DisposeImp
 * releases the COM object and clears the field, so the instance must not be used after disposal.
 */
namespace CylaLia.SAP
{
    [CylaLia.SAP.Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.CategoryGroupCollection))]
    internal class CategoryGroupCollectionSap : CylaLia.SAP.BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.CategoryGroupCollection, System.IDisposable, CylaLia.BaseLayer.IBaseSap
    {
        private SAPbobsCOM.CategoryGroupCollection categorygroupcollection;
        /// <summary>
        /// Stored and returned through Token; nothing in this class reads it.
        /// </summary>
        private string token;

        public SAPbobsCOM.CategoryGroupCollection OriginalSapObject
        {
            get
            {
                return categorygroupcollection;
            }
            private set
            {
                categorygroupcollection = value;
            }
        }

        public CategoryGroupCollectionSap(SAPbobsCOM.CategoryGroupCollection __categorygroupcollection)
        {
            categorygroupcollection = __categorygroupcollection;
        }

        public string Token
        {
            get
            {
                return token;
            }
            set
            {
                token = value;
            }
        }

        public int Count
        {
            get
            {
                return categorygroupcollection.Count;
            }
        }

        /// <summary>
        /// vtIndex is passed unchanged to the COM Item call both here and inside the stored lambda,
        /// so the lambda looks up the same index when it runs.
        /// </summary>
        public CylaLia.BaseLayer.DI.CategoryGroup Item(object vtIndex)
        {
            dynamic rawWrapped = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.CategoryGroup>(categorygroupcollection.Item(vtIndex), this);

            disposables.Add(new CylaLia.SAP.BaseCom.DisposeDecriptor()
            {
                BaseObject = rawWrapped,
                GetOriginSAPValueMethod = () =>
                {
                    return categorygroupcollection.Item(vtIndex);
                },
                NameMethod = "Item"
            });

            Execute(OriginalSapObject, "Item");

            return rawWrapped;
        }

        public CylaLia.BaseLayer.DI.CategoryGroup Add()
        {
            dynamic rawWrapped = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.CategoryGroup>(categorygroupcollection.Add(), this);

            disposables.Add(new CylaLia.SAP.BaseCom.DisposeDecriptor()
            {
                BaseObject = rawWrapped,
                GetOriginSAPValueMethod = () =>
                {
                    return categorygroupcollection.Add();
                },
                NameMethod = "Add"
            });

            Execute(OriginalSapObject, "Add");

            return rawWrapped;
        }

        public void ToXMLFile(string bstrFileName)
        {
            categorygroupcollection.ToXMLFile(bstrFileName);

            Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            // Returns the COM result directly, without an Execute call.
            return categorygroupcollection.ToXMLString();
        }

        public string GetXMLSchema()
        {
            // Passes straight through to the COM object, with no Execute call.
            return categorygroupcollection.GetXMLSchema();
        }

        public void Remove(object vtIndex)
        {
            categorygroupcollection.Remove(vtIndex);

            Execute(OriginalSapObject, "Remove");
        }

        public override void DisposeImp()
        {
            // Releases the COM reference, then clears the field through the private setter, so a
            // later call such as Count throws NullReferenceException.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return categorygroupcollection;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast defers the type conversion to runtime, so an object of the wrong
            // type fails at this assignment.
            categorygroupcollection = (dynamic)newObject;
        }

        public System.Collections.IEnumerator GetEnumerator()
        {
            // foreach over this wrapper throws; read elements by index through Count and Item
            // instead.
            throw new System.NotSupportedException();
        }
    }
}
