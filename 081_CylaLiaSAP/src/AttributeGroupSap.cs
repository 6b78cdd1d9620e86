/*
 * Wraps a SAPbobsCOM.AttributeGroup COM object behind the AttributeGroup interface, passing
 * property reads and writes straight through to it. The nested collection is wrapped on first use
 * and registered in the inherited disposables list. XML imports and the file export call Execute
 * after the COM call. DisposeImp releases the COM object and clears the reference.
 */
namespace CylaLia.SAP
{
    using CylaLia.BaseLayer.DI;
    using CylaLia.SAP.BaseCom;
    using CylaLia.SAP.Common;
    using CylaLia.SAP.Wrapper;
    using System;
    using AttributeGroup = CylaLia.BaseLayer.DI.AttributeGroup;

    [Wraps(WrapperType = typeof(SAPbobsCOM.AttributeGroup))]
    class AttributeGroupSap : BaseCOMBridge, AttributeGroup
    {
        SAPbobsCOM.AttributeGroup attributegroup;
        public SAPbobsCOM.AttributeGroup OriginalSapObject { get { return attributegroup; } private set { attributegroup = value; } }
        public AttributeGroupSap(SAPbobsCOM.AttributeGroup __attributegroup)
        {
            attributegroup = __attributegroup;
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
        public int Code
        {
            get
            {
                return attributegroup.Code;
            }
        }
        public string Name
        {
            get
            {
                return attributegroup.Name;
            }
            set
            {
                attributegroup.Name = value;
            }
        }
        AttributeGroupCollection attributegroupcollection;
        public AttributeGroupCollection AttributeGroupCollection
        {
            get
            {
                // The wrapper is built once and cached. The descriptor's delegate reads the
                // collection from whatever object attributegroup holds when it runs, not the
                // object captured here.
                if (attributegroupcollection == null)
                {
                    attributegroupcollection = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.AttributeGroupCollection>(attributegroup.AttributeGroupCollection, this);
                    disposables.Add(new DisposeDecriptor { BaseObject = attributegroupcollection, GetOriginSAPValueMethod = () => attributegroup.AttributeGroupCollection, NameProperty = "AttributeGroupCollection" });
                }
                return attributegroupcollection;
            }
        }
        public BoYesNoEnum Locked
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(attributegroup.Locked);
            }
        }

        public void ToXMLFile(string bstrFileName)
        {

            // ToXMLString and GetXMLSchema do not call Execute; only the file export and the two
            // imports do.
            attributegroup.ToXMLFile(bstrFileName); Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            return attributegroup.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return attributegroup.GetXMLSchema();
        }

        public void FromXMLFile(string bstrFileName)
        {
            attributegroup.FromXMLFile(bstrFileName); Execute(OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(string bstrXML)
        {
            attributegroup.FromXMLString(bstrXML); Execute(OriginalSapObject, "FromXMLString");
        }

        public override void DisposeImp()
        {

            Memory.ReleaseCOMObject(OriginalSapObject);
            // With the field null, any later member access throws NullReferenceException.
            OriginalSapObject = null;

        }

        public override object GetOriginalSapObject()
        {
            return attributegroup;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The `as` cast gives null, rather than throwing, when newObject is not a
            // SAPbobsCOM.AttributeGroup.
            attributegroup = newObject as SAPbobsCOM.AttributeGroup;
        }
    }
}
