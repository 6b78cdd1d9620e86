/*
 * Wraps a SAPbobsCOM.WTDItemCollection COM object behind the WTDItemCollection interface and
 * forwards Count, Item, Add and the XML calls to it. Item and Add wrap each returned raw WTDItem
 * through Wrapper.GetWrapper with this collection as parent, record a DisposeDecriptor in the
 * inherited disposables list, and then call Execute with the method name. DisposeImp releases the
 * raw COM object, and GetOriginalSapObject and SetOriginalSapObject read or swap it.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;
using System;
using CylaLia.SAP.BaseCom;

namespace CylaLia.SAP
{ 
    [Wraps(WrapperType = typeof(SAPbobsCOM.WTDItemCollection))]
	 
    class WTDItemCollectionSap : BaseCOMBridge, WTDItemCollection
    {
        private SAPbobsCOM.WTDItemCollection wtditemcollection;
        
        public new SAPbobsCOM.WTDItemCollection OriginalSapObject
        {
            get => wtditemcollection;
            private set => wtditemcollection = value;
        }

		
        /// <summary>
        /// The raw object is stored without a null check; Token stays null until set.
        /// </summary>
        public WTDItemCollectionSap(SAPbobsCOM.WTDItemCollection __wtditemcollection) => wtditemcollection = __wtditemcollection;

		
        private string token;

        public string Token
        {
            get => token;
            set => token = value;
        }

		
        public int Count{ get =>  wtditemcollection.Count ; }

	
        public WTDItem Item(object vtIndex)
        {
            // vtIndex reaches the SAP call unchanged, so whether it is a number or a key follows
            // SAP's rules for Item.
            object wtditemcollectionItem = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.WTDItem>(wtditemcollection.Item(vtIndex), this);
            // The lambda reads the wtditemcollection field when it runs, not now, so it queries
            // whichever object the field then holds, including one set later through
            // SetOriginalSapObject.
            disposables.Add(new DisposeDecriptor{ BaseObject = wtditemcollectionItem, GetOriginSAPValueMethod = () => wtditemcollection.Item(vtIndex), NameMethod = "Item" });

Execute(this.OriginalSapObject, "Item");

			return ((WTDItem)wtditemcollectionItem);
        }

	
        public WTDItem Add()
        {
            object wtditemcollectionAdd = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.WTDItem>(wtditemcollection.Add(), this);
            disposables.Add(new DisposeDecriptor{ BaseObject = wtditemcollectionAdd, GetOriginSAPValueMethod = () => wtditemcollection.Add(), NameMethod = "Add" });

Execute(this.OriginalSapObject, "Add");

			return ((WTDItem)wtditemcollectionAdd);
        }

	
        public void ToXMLFile(string bstrFileName)
        {
			wtditemcollection.ToXMLFile(bstrFileName);
Execute(this.OriginalSapObject, "ToXMLFile");

		}

	
        public string ToXMLString()
        {
			return wtditemcollection.ToXMLString();
		}

	
        public string GetXMLSchema()
        {
			return wtditemcollection.GetXMLSchema();
		}


        #region Dispose
        /// <summary>
        /// After this the field is null, so Count, Item, Add and the XML methods throw
        /// NullReferenceException until SetOriginalSapObject supplies a new object.
        /// </summary>
        public override void DisposeImp()
        {
            Common.Memory.ReleaseCOMObject(this.OriginalSapObject);

            this.OriginalSapObject = null;


        }
        #endregion

        #region IBaseSap

        public override object GetOriginalSapObject()
        {
            return wtditemcollection;
        }
        
        /// <summary>
        /// The cast throws InvalidCastException for any other type, while null passes and is
        /// stored.
        /// </summary>
        public override void SetOriginalSapObject(object newObject)
        {
            this.wtditemcollection = (SAPbobsCOM.WTDItemCollection)newObject;
        }
        #endregion
    }
}
