/*
 * Exposes an SAP Business One DI API campaign response type parameters collection through the
 * CylaLia base-layer interface by forwarding each member to the held COM object. Item and Add wrap
 * the returned COM element, record a dispose descriptor in the inherited disposables list, then
 * call Execute with the member's name. The wrapped COM object is held in one field, which is
 * shared by OriginalSapObject, the forwarding members and the get/set overrides. DisposeImp
 * releases that object and clears the field, so any forwarding member called afterwards
 * dereferences null.
 */
using System;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof (SAPbobsCOM.CampaignResponseTypeParamsCollection))]
    class CampaignResponseTypeParamsCollectionSap : BaseCOMBridge, CylaLia.BaseLayer.DI.CampaignResponseTypeParamsCollection
    {
        public CampaignResponseTypeParamsCollectionSap(SAPbobsCOM.CampaignResponseTypeParamsCollection __campaignresponsetypeparamscollection)
        {
            this.campaignresponsetypeparamscollection = __campaignresponsetypeparamscollection;
        }


        private SAPbobsCOM.CampaignResponseTypeParamsCollection campaignresponsetypeparamscollection;
        public SAPbobsCOM.CampaignResponseTypeParamsCollection OriginalSapObject
        {
            get { return campaignresponsetypeparamscollection; }
            private set { campaignresponsetypeparamscollection = value; }
        }

        /// <summary>
        /// Stored and returned unchanged; nothing in this class reads it.
        /// </summary>
        private string token;
        public string Token
        {
            get { return token; }
            set { token = value; }
        }

        #region ObjectMembers

        public int Count {
            get { return campaignresponsetypeparamscollection.Count; }
        }
        /// <summary>
        /// The descriptor's lambda captures vtIndex so the same element can be fetched again from
        /// the collection later. Execute runs only after the wrapper and its descriptor exist.
        /// </summary>
        public CylaLia.BaseLayer.DI.CampaignResponseTypeParams Item(object vtIndex)
        {
            var form = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.CampaignResponseTypeParams>(campaignresponsetypeparamscollection.Item(vtIndex), this);
            disposables.Add(new DisposeDecriptor
            {
                BaseObject = form,
                GetOriginSAPValueMethod = () => campaignresponsetypeparamscollection.Item(vtIndex),
                NameMethod = "Item"
            });
            this.Execute(OriginalSapObject, "Item");
            return form;
        }
        public CylaLia.BaseLayer.DI.CampaignResponseTypeParams Add()
        {
            // The wrapper receives this as its owner, as in Item.
            var form = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.CampaignResponseTypeParams>(campaignresponsetypeparamscollection.Add(), this);
            disposables.Add(new DisposeDecriptor
            {
                BaseObject = form,
                GetOriginSAPValueMethod = () => campaignresponsetypeparamscollection.Add(),
                NameMethod = "Add"
            });
            this.Execute(OriginalSapObject, "Add");
            return form;
        }
        #endregion

        #region ObjectMethods

        public void ToXMLFile(string bstrFileName)
        {
             campaignresponsetypeparamscollection.ToXMLFile(bstrFileName);
             this.Execute(OriginalSapObject, "ToXMLFile");
        }
        /// <summary>
        /// Unlike ToXMLFile, neither XML getter calls Execute.
        /// </summary>
        public string ToXMLString()
        {
             return  campaignresponsetypeparamscollection.ToXMLString();
        }
        public string GetXMLSchema()
        {
             return  campaignresponsetypeparamscollection.GetXMLSchema();
        }
        #endregion

        /// <summary>
        /// The private setter clears the field, because OriginalSapObject and the field are the
        /// same storage.
        /// </summary>
        public override void DisposeImp()
        {
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }
        public override object GetOriginalSapObject()
        {
            return campaignresponsetypeparamscollection;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // A non-null object of another type throws InvalidCastException, while null is stored
            // as is.
            campaignresponsetypeparamscollection = (SAPbobsCOM.CampaignResponseTypeParamsCollection) (newObject);
        }



        /// <summary>
        /// Enumeration always throws, so callers must loop from Count and call Item instead.
        /// </summary>
        public System.Collections.IEnumerator GetEnumerator()
        {
            throw new System.NotSupportedException();
        }
    }
}
