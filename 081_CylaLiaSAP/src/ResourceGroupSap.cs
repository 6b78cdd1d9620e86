/*
 * Wraps an SAPbobsCOM ResourceGroup COM object behind the BaseLayer.DI.ResourceGroup interface,
 * passing each property read and write straight to the held object. The Type property is the only
 * one that converts its value: it maps between the two ResourceTypeEnum types through
 * Wrapper.ConvertEnum in both directions. The XML members call the COM object, and the file export
 * and both import methods then call the inherited Execute with the method's name. DisposeImp
 * releases the COM object and clears the reference. GetOriginalSapObject and SetOriginalSapObject
 * let the base class read or replace the object that all members act on.
 */
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;
using SAPbobsCOM;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(ResourceGroup))]
    internal class ResourceGroupSap : BaseCOMBridge, BaseLayer.DI.ResourceGroup
    {
        /// <summary>
        /// Every member reads or writes through this one reference, so after DisposeImp sets it to
        /// null, any property or XML call throws NullReferenceException.
        /// </summary>
        private ResourceGroup resourcegroup;

        /// <summary>
        /// Returns the same field as GetOriginalSapObject; the setter is private, so outside code
        /// can replace the object only through SetOriginalSapObject.
        /// </summary>
        [Log()]
        public SAPbobsCOM.ResourceGroup OriginalSapObject
        {
            get
            {
                return resourcegroup;
            }
            private set
            {
                resourcegroup = value;
            }
        }

        /// <summary>
        /// The argument is stored without a null check, so a null object fails only later, at the
        /// first property or method call.
        /// </summary>
        [Log()]
        public ResourceGroupSap(SAPbobsCOM.ResourceGroup __resourcegroup)
        {
            resourcegroup = __resourcegroup;
        }
        /// <summary>
        /// Held only in this wrapper and never written to the COM object, so its value does not
        /// appear in the ToXMLString output.
        /// </summary>
        private string token;
        [Log()]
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

        /// <summary>
        /// Read-only here because the interface gets no setter; the value comes from the COM object
        /// each time it is read.
        /// </summary>
        public int Code
        {
            get
            {
                return resourcegroup.Code;
            }
        }

        [Log()]
        public string Name
        {
            get
            {
                return resourcegroup.Name;
            }
            set
            {
                resourcegroup.Name = value;
            }
        }

        /// <summary>
        /// Both directions use ConvertEnum, and its type argument picks the target: the getter asks
        /// for the BaseLayer enum, and the setter asks for the SAPbobsCOM enum.
        /// </summary>
        [Log()]
        public BaseLayer.DI.ResourceTypeEnum Type
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<BaseLayer.DI.ResourceTypeEnum>(resourcegroup.Type);
            }
            set
            {
                resourcegroup.Type = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.ResourceTypeEnum>(value);
            }
        }

        /// <summary>
        /// CostName1 to CostName10 and Cost1 to Cost10 form ten name and amount pairs, each
        /// forwarded unchanged to the field with the same name.
        /// </summary>
        [Log()]
        public string CostName1
        {
            get
            {
                return resourcegroup.CostName1;
            }
            set
            {
                resourcegroup.CostName1 = value;
            }
        }

        [Log()]
        public double Cost1
        {
            get
            {
                return resourcegroup.Cost1;
            }
            set
            {
                resourcegroup.Cost1 = value;
            }
        }

        [Log()]
        public string CostName2
        {
            get
            {
                return resourcegroup.CostName2;
            }
            set
            {
                resourcegroup.CostName2 = value;
            }
        }

        [Log()]
        public double Cost2
        {
            get
            {
                return resourcegroup.Cost2;
            }
            set
            {
                resourcegroup.Cost2 = value;
            }
        }

        [Log()]
        public string CostName3
        {
            get
            {
                return resourcegroup.CostName3;
            }
            set
            {
                resourcegroup.CostName3 = value;
            }
        }

        [Log()]
        public double Cost3
        {
            get
            {
                return resourcegroup.Cost3;
            }
            set
            {
                resourcegroup.Cost3 = value;
            }
        }

        [Log()]
        public string CostName4
        {
            get
            {
                return resourcegroup.CostName4;
            }
            set
            {
                resourcegroup.CostName4 = value;
            }
        }

        [Log()]
        public double Cost4
        {
            get
            {
                return resourcegroup.Cost4;
            }
            set
            {
                resourcegroup.Cost4 = value;
            }
        }

        [Log()]
        public string CostName5
        {
            get
            {
                return resourcegroup.CostName5;
            }
            set
            {
                resourcegroup.CostName5 = value;
            }
        }

        [Log()]
        public double Cost5
        {
            get
            {
                return resourcegroup.Cost5;
            }
            set
            {
                resourcegroup.Cost5 = value;
            }
        }

        [Log()]
        public string CostName6
        {
            get
            {
                return resourcegroup.CostName6;
            }
            set
            {
                resourcegroup.CostName6 = value;
            }
        }

        [Log()]
        public double Cost6
        {
            get
            {
                return resourcegroup.Cost6;
            }
            set
            {
                resourcegroup.Cost6 = value;
            }
        }

        [Log()]
        public string CostName7
        {
            get
            {
                return resourcegroup.CostName7;
            }
            set
            {
                resourcegroup.CostName7 = value;
            }
        }

        [Log()]
        public double Cost7
        {
            get
            {
                return resourcegroup.Cost7;
            }
            set
            {
                resourcegroup.Cost7 = value;
            }
        }

        [Log()]
        public string CostName8
        {
            get
            {
                return resourcegroup.CostName8;
            }
            set
            {
                resourcegroup.CostName8 = value;
            }
        }

        [Log()]
        public double Cost8
        {
            get
            {
                return resourcegroup.Cost8;
            }
            set
            {
                resourcegroup.Cost8 = value;
            }
        }

        [Log()]
        public string CostName9
        {
            get
            {
                return resourcegroup.CostName9;
            }
            set
            {
                resourcegroup.CostName9 = value;
            }
        }

        [Log()]
        public double Cost9
        {
            get
            {
                return resourcegroup.Cost9;
            }
            set
            {
                resourcegroup.Cost9 = value;
            }
        }

        [Log()]
        public string CostName10
        {
            get
            {
                return resourcegroup.CostName10;
            }
            set
            {
                resourcegroup.CostName10 = value;
            }
        }

        [Log()]
        public double Cost10
        {
            get
            {
                return resourcegroup.Cost10;
            }
            set
            {
                resourcegroup.Cost10 = value;
            }
        }

        /// <summary>
        /// Forwarded unchanged like the cost fields; the wrapper does no checking of the text.
        /// </summary>
        [Log()]
        public string NumOfUnitsText
        {
            get
            {
                return resourcegroup.NumOfUnitsText;
            }
            set
            {
                resourcegroup.NumOfUnitsText = value;
            }
        }

        /// <summary>
        /// The COM export runs first, and Execute is called with the name "ToXMLFile" afterwards,
        /// so it runs only if the export returned without throwing.
        /// </summary>
        [Log()]
        public void ToXMLFile(string bstrFileName)
        {
            resourcegroup.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, "ToXMLFile");
        }

        /// <summary>
        /// Unlike ToXMLFile, this returns the COM result directly and does not call Execute.
        /// </summary>
        [Log()]
        public string ToXMLString()
        {
            return resourcegroup.ToXMLString();
        }

        /// <summary>
        /// Returns the COM object's own schema string without passing it to Execute.
        /// </summary>
        [Log()]
        public string GetXMLSchema()
        {
            return resourcegroup.GetXMLSchema();
        }

        /// <summary>
        /// Loads the file into the wrapped object itself, replacing its field values, and then
        /// calls Execute with "FromXMLFile".
        /// </summary>
        [Log()]
        public void FromXMLFile(string bstrFileName)
        {
            resourcegroup.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
        }

        /// <summary>
        /// Same order as FromXMLFile: the string is loaded into the wrapped object first, and then
        /// Execute is called with "FromXMLString".
        /// </summary>
        [Log()]
        public void FromXMLString(string bstrXML)
        {
            resourcegroup.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }

        /// <summary>
        /// The object is released before the reference is cleared, because clearing it first would
        /// pass null to ReleaseCOMObject and leave the COM object unreleased.
        /// </summary>
        [Log()]
        public override void DisposeImp()
        {
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }
        [Log()]
        public override object GetOriginalSapObject()
        {
            return resourcegroup;
        }

        /// <summary>
        /// Replaces the object that every property and method acts on, without releasing the
        /// previous one.
        /// </summary>
        [Log()]
        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast defers the type check to run time, so an object that cannot convert
            // to ResourceGroup throws there, while null is accepted and stored.
            resourcegroup = (dynamic)newObject;
        }
    }
}
