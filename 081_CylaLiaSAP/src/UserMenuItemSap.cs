/*
 * Adapts an SAP DI API UserMenuItem COM object to the CylaLia UserMenuItem interface, and every
 * member works through the one wrapped object held in usermenuitem. Simple properties read and
 * write the COM object directly, while Type converts between the two enum types through
 * Wrapper.ConvertEnum. The child UserMenuItems collection is wrapped on first read and registered
 * in the base class's disposables list. The XML load and write methods call the COM method first
 * and then report the method name through Execute. DisposeImp releases the COM object and clears
 * the reference.
 */
using CylaLia.BaseLayer;
using System;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Wrapper;
using CylaLia.SAP.BaseCom;

namespace CylaLia.SAP
{
    [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.UserMenuItem))]
    class UserMenuItemSap : BaseCOMBridge, CylaLia.BaseLayer.DI.UserMenuItem
    {
        /// <summary>
        /// The single wrapped object behind all properties and XML methods; only the constructor,
        /// SetOriginalSapObject and DisposeImp replace it.
        /// </summary>
        SAPbobsCOM.UserMenuItem usermenuitem;
        public SAPbobsCOM.UserMenuItem OriginalSapObject
        {
            get
            {
                return usermenuitem;
            }
            private set
            {
                usermenuitem = value;
            }
        }

        public UserMenuItemSap(SAPbobsCOM.UserMenuItem __usermenuitem)
        {
            usermenuitem = __usermenuitem;
        }
        /// <summary>
        /// Token is kept only on this wrapper and is never written to the COM object.
        /// </summary>
        private string token;
        public string Token { get { return token; } set { token = value; } }

        public string Name
        {
            get
            {
                return usermenuitem.Name;
            }

            set
            {
                usermenuitem.Name = value;
            }
        }

        public int Position
        {
            get
            {
                return usermenuitem.Position;
            }

            set
            {
                usermenuitem.Position = value;
            }
        }

        public UserMenuItemTypeEnum Type
        {
            get
            {
                // The getter and setter use ConvertEnum in opposite directions, so the value
                // crosses between the CylaLia and SAPbobsCOM enum types each way.
                return Wrapper.Wrapper.ConvertEnum<UserMenuItemTypeEnum>(usermenuitem.Type);
            }

            set
            {
                usermenuitem.Type = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.UserMenuItemTypeEnum>(value);
            }
        }

        public string LinkedObjType
        {
            get
            {
                return usermenuitem.LinkedObjType;
            }

            set
            {
                usermenuitem.LinkedObjType = value;
            }
        }

        public string LinkedObjKey
        {
            get
            {
                return usermenuitem.LinkedObjKey;
            }

            set
            {
                usermenuitem.LinkedObjKey = value;
            }
        }

        public int LinkedFormMenuID
        {
            get
            {
                return usermenuitem.LinkedFormMenuID;
            }

            set
            {
                usermenuitem.LinkedFormMenuID = value;
            }
        }

        public int LinkedFormNum
        {
            get
            {
                return usermenuitem.LinkedFormNum;
            }

            set
            {
                usermenuitem.LinkedFormNum = value;
            }
        }

        public string ReportPath
        {
            get
            {
                return usermenuitem.ReportPath;
            }

            set
            {
                usermenuitem.ReportPath = value;
            }
        }
        private CylaLia.BaseLayer.DI.UserMenuItems usermenuitems;
        public UserMenuItems UserMenuItems
        {
            get
            {
                // The wrapper is built once and then reused, so repeated reads return the same
                // instance until the setter replaces it.
                if (usermenuitems == null)
                {
                    usermenuitems = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.UserMenuItems>(usermenuitem.UserMenuItems, this);
                    // The descriptor's delegate reads this.usermenuitem at call time, so it still
                    // finds the child collection after SetOriginalSapObject swaps the wrapped
                    // object.
                    disposables.Add(new DisposeDecriptor()
                    {
                        BaseObject = usermenuitems,
                        GetOriginSAPValueMethod = () => { return this.usermenuitem.UserMenuItems; },
                        NameProperty = "UserMenuItems"
                    });
                }
                return usermenuitems;
            }

            set
            {
                // Assigning here skips the disposables registration done in the getter.
                usermenuitems = value;
            }
        }

        public void ToXMLFile(string bstrFileName)
        {
            usermenuitem.ToXMLFile(bstrFileName);
            // Execute gets the raw object and the method name only after the COM call returns; if
            // that call throws, Execute is not reached.
            this.Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            // Unlike the file methods, ToXMLString and GetXMLSchema return the COM result without
            // calling Execute.
            return usermenuitem.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return usermenuitem.GetXMLSchema();
        }

        public void FromXMLFile(string bstrFileName)
        {
            usermenuitem.FromXMLFile(bstrFileName);
            this.Execute(OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(string bstrXML)
        {
            usermenuitem.FromXMLString(bstrXML);
            this.Execute(OriginalSapObject, "FromXMLString");
        }


        public override void DisposeImp()
        {
            // The COM reference is released first, then cleared through the private setter.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(this.OriginalSapObject);
            this.OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return usermenuitem;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic conversion is resolved at runtime, so an object that is not an
            // SAPbobsCOM.UserMenuItem fails here rather than at compile time.
            usermenuitem = (dynamic)newObject;
        }
    }
}
