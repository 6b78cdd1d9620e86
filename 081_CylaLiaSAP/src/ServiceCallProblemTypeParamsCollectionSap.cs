/*
 * Exposes a SAP DI API COM collection of service call problem type parameters through the
 * CylaLia.BaseLayer.DI interface. Item and Add take a raw COM element and wrap it through
 * Wrapper.GetWrapper with this collection as parent. They record a descriptor in the inherited
 * disposables list and then call the inherited Execute with the method name. Count and the XML
 * members pass straight through to the COM object. DisposeImp releases that COM object and clears
 * the reference that every member reads.
 */
namespace CylaLia.SAP
{
    using System;

    using CylaLia.BaseLayer.DI;
    using CylaLia.SAP.BaseCom;
    using CylaLia.SAP.Wrapper;

    using SAPbobsCOM;

    /// <summary>
    /// Ties this wrapper to the SAPbobsCOM collection type named as WrapperType.
    /// </summary>
    [Wraps(WrapperType = typeof(SAPbobsCOM.ServiceCallProblemTypeParamsCollection))]
    internal class ServiceCallProblemTypeParamsCollectionSap : BaseCOMBridge, CylaLia.BaseLayer.DI.ServiceCallProblemTypeParamsCollection
    {
        #region Fields

        /// <summary>
        /// The wrapped COM collection; OriginalSapObject, GetOriginalSapObject and
        /// SetOriginalSapObject all read or replace this same reference.
        /// </summary>
        private SAPbobsCOM.ServiceCallProblemTypeParamsCollection servicecallproblemtypeparamscollection;
        /// <summary>
        /// Backing store for Token; within this class only the property touches it.
        /// </summary>
        private string _token;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        ///     Konstruktor klasy ServiceCallProblemTypeParamsCollectionSap.
        /// </summary>
        /// <param name="__servicecallproblemtypeparamscollection">SAPbobsCOM.ServiceCallProblemTypeParamsCollection</param>
        public ServiceCallProblemTypeParamsCollectionSap(SAPbobsCOM.ServiceCallProblemTypeParamsCollection __servicecallproblemtypeparamscollection)
        {
            this.servicecallproblemtypeparamscollection = __servicecallproblemtypeparamscollection;
        }

        #endregion

        #region Properties

        public SAPbobsCOM.ServiceCallProblemTypeParamsCollection OriginalSapObject
        {
            get
            {
                return this.servicecallproblemtypeparamscollection;
            }

            private set
            {
                this.servicecallproblemtypeparamscollection = value;
            }
        }

        public string Token
        {
            get
            {
                return this._token;
            }

            set
            {
                this._token = value;
            }
        }

        /// <summary>
        ///     Pobiera informacje o liczbie obiektow kolekcji.
        /// </summary>
        public int Count
        {
            get
            {
                return this.servicecallproblemtypeparamscollection.Count;
            }
        }

        #endregion

        #region Public Methods and Operators

        /// <summary>
        ///     Zwraca obiekt SAPbobsCOM.ServiceCallProblemTypeParams na podstawie wskazanego indeksu tablicowego parametru
        ///     \p vtIndex.
        /// </summary>
        /// <param name="vtIndex">Określenie ID/Indeksu obiektu ServiceCallProblemTypeParams w kolekcji.</param>
        public CylaLia.BaseLayer.DI.ServiceCallProblemTypeParams Item(object vtIndex)
        {
            // The element is held as dynamic and cast to the DI interface only on return, so a
            // wrapper that lacks that interface raises InvalidCastException there rather than
            // here.
            dynamic servicecallproblemtypeparamsTemp = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.ServiceCallProblemTypeParams>(this.servicecallproblemtypeparamscollection.Item(vtIndex), this);
            // The lambda captures vtIndex and repeats the Item call, so the same COM element can
            // be fetched again later. Each call appends a new descriptor, so reading one index
            // twice adds two entries.
            this.disposables.Add(new DisposeDecriptor
            {
                BaseObject = servicecallproblemtypeparamsTemp,
                GetOriginSAPValueMethod = () => this.servicecallproblemtypeparamscollection.Item(vtIndex),
                NameMethod = "Item"
            });
            // Execute runs only after the wrapper is built and registered, and it receives the
            // name of the COM method just called.
            this.Execute(this.OriginalSapObject, "Item");
            return (CylaLia.BaseLayer.DI.ServiceCallProblemTypeParams)servicecallproblemtypeparamsTemp;
        }

        /// <summary>
        ///     Dodaje nowy obiekt SAPbobsCOM.ServiceCallProblemTypeParams do kolekcji.
        /// </summary>
        public CylaLia.BaseLayer.DI.ServiceCallProblemTypeParams Add()
        {
            dynamic servicecallproblemtypeparamsTemp = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.ServiceCallProblemTypeParams>(this.servicecallproblemtypeparamscollection.Add(), this);
            // The stored lambda calls Add itself, so each time it is invoked the COM collection's
            // Add runs again rather than the returned element being read back.
            this.disposables.Add(new DisposeDecriptor
            {
                BaseObject = servicecallproblemtypeparamsTemp,
                GetOriginSAPValueMethod = () => this.servicecallproblemtypeparamscollection.Add(),
                NameMethod = "Add"
            });
            this.Execute(this.OriginalSapObject, "Add");

            return (CylaLia.BaseLayer.DI.ServiceCallProblemTypeParams)servicecallproblemtypeparamsTemp;
        }

        /// <summary>
        ///     Exports the collection to an XML file.
        /// </summary>
        public void ToXMLFile(string bstrFileName)
        {
            // The file is written before Execute is notified, so an exception from the COM call
            // skips Execute.
            this.servicecallproblemtypeparamscollection.ToXMLFile(bstrFileName);
            this.Execute(this.OriginalSapObject, "ToXMLFile");
        }

        /// <summary>
        ///     The to xml string.
        /// </summary>
        public String ToXMLString()
        {
            // Unlike ToXMLFile, this method and GetXMLSchema return the COM result directly
            // without calling Execute.
            return this.servicecallproblemtypeparamscollection.ToXMLString();
        }

        /// <summary>
        ///     The get xml schema.
        /// </summary>
        public String GetXMLSchema()
        {
            return this.servicecallproblemtypeparamscollection.GetXMLSchema();
        }

        /// <summary>
        ///     Metoda DisposeImp – wykonywana w metodzie Dispose – zwalnia oryginalny obiekt COM.
        /// </summary>
        public override void DisposeImp()
        {
            // The COM object is released first and the field is then set to null through the
            // private setter. Any member called after disposal reads a null collection.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(this.OriginalSapObject);
            this.OriginalSapObject = null;
        }

        /// <summary>
        /// The get original sap object.
        /// </summary>
        public override object GetOriginalSapObject()
        {
            return this.servicecallproblemtypeparamscollection;
        }

        /// <summary>
        /// The set original sap object.
        /// </summary>
        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast defers the type check to runtime, so an object that is not the
            // expected COM collection fails at this assignment.
            this.servicecallproblemtypeparamscollection = (dynamic)newObject;
        }

        #endregion

        /// <summary>
        /// This wrapper does not support enumeration; callers iterate with Count and Item(index)
        /// instead.
        /// </summary>
        public System.Collections.IEnumerator GetEnumerator()
        {
            throw new System.NotSupportedException();
        }
    }
}
