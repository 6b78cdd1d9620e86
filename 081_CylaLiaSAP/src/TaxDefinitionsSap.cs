/*
 * Wraps a SAP Business One TaxDefinitions COM object behind the
 * CylaLia.BaseLayer.DI.TaxDefinitions interface, passing property reads and writes straight to the
 * held object. Each command first calls the SAP object, then hands it and the method name to the
 * base bridge's Execute. The user-fields wrapper is built on first access and registered in the
 * base disposables list. Disposing releases the COM object and clears the reference.
 */
using System;
using CylaLia.BaseLayer;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using SAPbobsCOM;

namespace CylaLia.SAP
{
    [Wrapper.Wraps(WrapperType = typeof(TaxDefinitions))]
    class TaxDefinitionsSap : BaseCOMBridge, CylaLia.BaseLayer.DI.TaxDefinitions
    {
        public TaxDefinitions OriginalSapObject
        {
            get { return taxdefinitions; }
            private set { taxdefinitions = value; }
        }

        TaxDefinitions taxdefinitions;
        public TaxDefinitionsSap(TaxDefinitions __taxdefinitions)
        {
            taxdefinitions = __taxdefinitions;
        }

        /// <summary>
        /// Token lives only on the wrapper and is never passed to the SAP object.
        /// </summary>
        string token;

        public string Token
        {
            get { return token; }
            set { token = value; }
        }

        public DateTime Effectivefrom
        {
            get { return taxdefinitions.Effectivefrom; }
            set { taxdefinitions.Effectivefrom = value; }
        }

        public double Rate
        {
            get { return taxdefinitions.Rate; }
            set { taxdefinitions.Rate = value; }
        }

        CylaLia.BaseLayer.DI.UserFields userfields;

        public CylaLia.BaseLayer.DI.UserFields UserFields
        {
            get
            {
                // Cached after the first read, so later reads return the same wrapper and only one
                // dispose descriptor is added.
                if (userfields == null)
                {
                    userfields = Wrapper.Wrapper.GetWrapper(taxdefinitions.UserFields, this);
                    // The lambda reads the taxdefinitions field each time it runs, so it sees any
                    // object set later through SetOriginalSapObject.
                    disposables.Add(new DisposeDecriptor() { BaseObject = userfields, GetOriginSAPValueMethod = () => taxdefinitions.UserFields, NameProperty = "UserFields" });
                }
                return userfields;
            }
        }

        public void Add()
        {
            taxdefinitions.Add();
            Execute(OriginalSapObject, "Add");
        }

        public void Delete()
        {
            taxdefinitions.Delete();
            Execute(OriginalSapObject, "Delete");
        }

        public void SetCurrentLine(int LineNum)
        {
            taxdefinitions.SetCurrentLine(LineNum);
            Execute(OriginalSapObject, "SetCurrentLine");
        }

        public override void DisposeImp()
        {
            // Afterwards the field is null, so any later property access or command throws.
            Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return taxdefinitions;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The cast goes through dynamic, so a wrong type fails only at runtime.
            taxdefinitions = (dynamic)newObject;
        }
    }
}
