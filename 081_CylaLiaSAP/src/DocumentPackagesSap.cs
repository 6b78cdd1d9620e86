/*
 * Wraps an SAPbobsCOM.DocumentPackages COM object behind the DocumentPackages interface. Simple
 * properties read or write straight through to the COM object on every access. The UserFields and
 * Items child objects are wrapped once and cached, and each is registered in the base class's
 * disposables list. Add, Delete and SetCurrentLine call the COM method first and then pass the
 * wrapped object and the method name to the base class's Execute.
 */
using System;
using CylaLia.SAP.BaseCom;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    [WrapsAttribute(WrapperType = typeof(SAPbobsCOM.DocumentPackages))]
    class DocumentPackagesSap : BaseCOMBridge, DocumentPackages
    {
        /// <summary>
        /// Every forwarding member goes through this field, so it is set in the constructor and may
        /// be swapped later by SetOriginalSapObject.
        /// </summary>
        SAPbobsCOM.DocumentPackages documentpackages;

        public SAPbobsCOM.DocumentPackages OriginalSapObject
        {
            get
            {
                return documentpackages;
            }
            private set
            {
                documentpackages = value;
            }
        }

        public DocumentPackagesSap(SAPbobsCOM.DocumentPackages __documentpackages) :
               base()
        {
            documentpackages = __documentpackages;
        }
        /// <summary>
        /// Token is kept only in this wrapper and is never passed to the COM object.
        /// </summary>
        string token;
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
        UserFields userfields;
        public UserFields UserFields
        {
            get
            {
                // The wrapper is built on first access and cached, so later calls return the same
                // instance.
                if (userfields == null)
                {
                    userfields = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.UserFields>(documentpackages.UserFields, this);
                    // The lambda reads the field when it is called, so after SetOriginalSapObject
                    // it yields the new object's UserFields.
                    disposables.Add(new DisposeDecriptor { BaseObject = userfields, GetOriginSAPValueMethod = () => documentpackages.UserFields, NameProperty = "UserFields" });
                }
                return userfields;
            }
        }


        public int Count
        {
            get
            {
                // Count is read live from the COM object on each call, not cached.
                return documentpackages.Count;
            }
        }

        DocumentPackageItems items;
        public DocumentPackageItems Items
        {
            get
            {
                if (items == null)
                {
                    items = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.DocumentPackageItems>(documentpackages.Items, this);
                    disposables.Add(new DisposeDecriptor { BaseObject = items, GetOriginSAPValueMethod = () => documentpackages.Items, NameProperty = "Items" });
                }
                return items;
            }
        }


        public int Number
        {
            get
            {
                return documentpackages.Number;
            }
            set
            {
                documentpackages.Number = value;
            }
        }


        public string Type
        {
            get
            {
                return documentpackages.Type;
            }
            set
            {
                documentpackages.Type = value;
            }
        }


        public double TotalWeight
        {
            get
            {
                return documentpackages.TotalWeight;
            }
        }


        public int Units
        {
            get
            {
                return documentpackages.Units;
            }
            set
            {
                documentpackages.Units = value;
            }
        }


        public void Add()
        {
            documentpackages.Add();
            // Execute runs only after the COM Add has returned.
            Execute(OriginalSapObject, "Add");
        }

        public void Delete()
        {
            documentpackages.Delete();
            Execute(OriginalSapObject, "Delete");
        }

        public void SetCurrentLine(int LineNum)
        {
            documentpackages.SetCurrentLine(LineNum);
            Execute(OriginalSapObject, "SetCurrentLine");
        }

        public override void DisposeImp()
        {
            // The COM object is released and then cleared through the private setter, so any later
            // forwarding call works on null.
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return documentpackages;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The cached UserFields and Items wrappers are not reset here.
            documentpackages = (SAPbobsCOM.DocumentPackages)newObject;
        }
    }
}
