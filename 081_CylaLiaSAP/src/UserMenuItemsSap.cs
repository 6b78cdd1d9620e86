/*
 * Exposes a COM user-menu-items collection through the UserMenuItems interface by forwarding each
 * call to the held COM object. Item and Add wrap the returned element with this object as its
 * parent, then record a descriptor in disposables. The descriptor keeps a lambda that repeats the
 * same COM call and the name of the method that produced it. Item, Add, ToXMLFile and Remove then
 * pass the COM object and method name to Execute. The XML getters return without that step.
 * DisposeImp releases the COM object.
 */
using System;
using System.Collections.Generic;
using CylaLia.SAP.Wrapper;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom; using CylaLia.BaseLayer;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.UserMenuItems))]
    internal class UserMenuItemsSap : BaseCOMBridge, UserMenuItems
    {
        private SAPbobsCOM.UserMenuItems usermenuitems;

        public SAPbobsCOM.UserMenuItems OriginalSapObject
        {
            get
            {
                return usermenuitems;
            }
            private set
            {
                this.usermenuitems = value;
            }
        }

        public UserMenuItemsSap(SAPbobsCOM.UserMenuItems __usermenuitems)
            : base()
        {
            OriginalSapObject = __usermenuitems; 
        }


        string token;
		public string Token {
			get {
				return token;
			}
			set {
				token = value;
			}
		}

       public int Count
        {
            get
            {
                return usermenuitems.Count;
            }
        }

        /// <summary>
        /// The descriptor's lambda captures vtIndex, so invoking it fetches the same index again
        /// from the COM collection.
        /// </summary>
        public CylaLia.BaseLayer.DI.UserMenuItem Item(object vtIndex)
        {

            dynamic result = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.UserMenuItem>(usermenuitems.Item(
            (vtIndex)), this);
            disposables.Add(new DisposeDecriptor { BaseObject                = result,
				GetOriginSAPValueMethod   = (new Func<dynamic>(() => {
	return        usermenuitems.Item(
                (vtIndex)); }))
									  ,
				NameMethod                = "Item"					  
								});
            Execute(OriginalSapObject, "Item"); 
            return result;
        }

        /// <summary>
        /// Calls Add on the COM collection, wraps the new element, and registers it in disposables
        /// under the name "Add".
        /// </summary>
        public CylaLia.BaseLayer.DI.UserMenuItem Add()
        {

            dynamic result = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.UserMenuItem>(usermenuitems.Add(), this);
            disposables.Add(new DisposeDecriptor { BaseObject                = result,
				GetOriginSAPValueMethod   = (new Func<dynamic>(() => {
	return        usermenuitems.Add(); }))
									  ,
				NameMethod                = "Add"					  
								});
            Execute(OriginalSapObject, "Add"); 
            return result;
        }

        public void ToXMLFile( string bstrFileName)
        {

            usermenuitems.ToXMLFile((bstrFileName));
            Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {

            dynamic result = (usermenuitems.ToXMLString());
            return result;
        }

        public string GetXMLSchema()
        {

            dynamic result = (usermenuitems.GetXMLSchema());
            return result;
        }

        public void Remove( object vtIndex)
        {

            usermenuitems.Remove((vtIndex));
            Execute(OriginalSapObject, "Remove");
        }

 
        /// <summary>
        /// Releases the COM object before clearing the reference, so the release still receives the
        /// live object.
        /// </summary>
        public override void DisposeImp()
        {
            Common.Memory.ReleaseCOMObject( OriginalSapObject);
            this.OriginalSapObject = null;
        }
        public override object GetOriginalSapObject()
        {
            return this.OriginalSapObject;
        }
        /// <summary>
        /// Writes the field directly, bypassing the private setter. The dynamic cast means an
        /// object of the wrong type fails only at runtime.
        /// </summary>
        public override void SetOriginalSapObject(object newObject)
        {
            this.usermenuitems = (dynamic)newObject;
        }

        /// <summary>
        /// Enumeration is not offered, so a foreach over this wrapper throws NotSupportedException.
        /// </summary>
        public System.Collections.IEnumerator GetEnumerator()
        {
            throw new System.NotSupportedException();
        }
    }
}
