/*
 * Wraps an SAP Business One DI API CampaignItem COM object behind the CylaLia CampaignItem
 * interface. Each property and XML method forwards straight to the held COM object, and enum
 * values are converted on read. The three XML import/export methods with no return value also
 * report to the base bridge's Execute after the COM call. The base class can read and replace the
 * wrapped object through the override methods at the end.
 */
using System;
using CylaLia.BaseLayer.DI;
using Fields = CylaLia.BaseLayer.DI.Fields;

namespace CylaLia.SAP
{
    [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.CampaignItem))]
    class CampaignItemSap : BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.CampaignItem
    {
        /// <summary>
        /// Every member reads this field directly, so once DisposeImp has cleared it, any property
        /// access throws NullReferenceException.
        /// </summary>
        private SAPbobsCOM.CampaignItem campaignitem;
        private string token;
        private CylaLia.BaseLayer.DI.Fields userfields;

        public SAPbobsCOM.CampaignItem OriginalSapObject {
            get { return campaignitem; }
            private set

            {
                campaignitem = value;
            }
        }
        public CampaignItemSap(SAPbobsCOM.CampaignItem __campaignitem)
        {
            campaignitem = __campaignitem;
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

        public int CampaignNumber
        {
            get
            {
                return campaignitem.CampaignNumber;
            }
        }

        public int CampaignLineNumber
        {
            get
            {
                return campaignitem.CampaignLineNumber;
            }
        }

        public string ItemCode
        {
            get
            {
                return campaignitem.ItemCode;
            }
            set
            {
                campaignitem.ItemCode = value;
            }
        }

        public string ItemName
        {
            get
            {
                return campaignitem.ItemName;
            }
            set
            {
                campaignitem.ItemName = value;
            }
        }

        public CampaignItemTypeEnum ItemType
        {
            get
            {
                // Read-only; Wrapper.ConvertEnum maps the SAP enum value to the CylaLia
                // CampaignItemTypeEnum.
                return CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<CampaignItemTypeEnum>(campaignitem.ItemType);
            }
        }

        public string ItemGroup
        {
            get
            {
                return campaignitem.ItemGroup;
            }
        }

        public Fields UserFields
        {

            get
            {
                // The wrapper is built on first access and cached, so repeated reads return the
                // same Fields instance.
                if (userfields == null)
                {
                    userfields = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.Fields>(campaignitem.UserFields, this);
                    // The descriptor's delegate reads campaignitem.UserFields when it is called,
                    // so it follows whatever object the field holds at that time.
                    disposables.Add(new CylaLia.SAP.BaseCom.DisposeDecriptor() { BaseObject = userfields, GetOriginSAPValueMethod = () => campaignitem.UserFields, NameProperty = nameof(UserFields) });
                }
                return userfields;
            }
        }

        public void ToXMLFile(string bstrFileName)
        {
            campaignitem.ToXMLFile(bstrFileName);
            // Execute runs only after the COM call returns; if the COM call throws, Execute is
            // skipped.
            Execute(OriginalSapObject, nameof(ToXMLFile));
        }

        public string ToXMLString()
        {
            // Unlike the file and string imports, this and GetXMLSchema do not call Execute.
            return campaignitem.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return campaignitem.GetXMLSchema();
        }

        public void FromXMLFile(string bstrFileName)
        {
            campaignitem.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, nameof(FromXMLFile));
        }

        public void FromXMLString(string bstrXML)
        {
            campaignitem.FromXMLString(bstrXML);
            Execute(OriginalSapObject, nameof(FromXMLString));
        }

        public override void DisposeImp()

        {
            // The COM reference is released first and only then cleared.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {

            return campaignitem;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic conversion is checked at run time, so an object that is not a
            // CampaignItem fails here with a binder exception.
            campaignitem = (dynamic)newObject;
        }
    }
}
