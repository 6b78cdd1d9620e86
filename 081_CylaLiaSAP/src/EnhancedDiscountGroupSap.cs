/*
 * Wraps a SAPbobsCOM EnhancedDiscountGroup COM object behind the EnhancedDiscountGroup interface,
 * forwarding each property and XML call to the single held object. Enum properties pass through
 * ConvertEnum in both directions between the SAP enums and the local enums of the same names. The
 * line collection is wrapped lazily on first read and registered in disposables. DisposeImp
 * releases and nulls the held object, so members that dereference it must not be used afterwards.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.EnhancedDiscountGroup))]
    internal class EnhancedDiscountGroupSap : BaseCOMBridge, EnhancedDiscountGroup
    {
        /// <summary>
        /// The one COM object every member reads or writes; SetOriginalSapObject replaces it and
        /// DisposeImp sets it to null.
        /// </summary>
        private SAPbobsCOM.EnhancedDiscountGroup enhanceddiscountgroup;
       
        public SAPbobsCOM.EnhancedDiscountGroup OriginalSapObject
        {
            get
            { return enhanceddiscountgroup; }
            private set
            { enhanceddiscountgroup = value; }
        }

        /// <summary>
        /// Stores the argument without a null check, so a null object only fails when a member
        /// first dereferences it.
        /// </summary>
        public EnhancedDiscountGroupSap(SAPbobsCOM.EnhancedDiscountGroup __enhanceddiscountgroup)
        {
            enhanceddiscountgroup = __enhanceddiscountgroup;
           
        }
        /// <summary>
        /// Kept only on this wrapper and never passed to the SAP object.
        /// </summary>
        private string token;
        public string Token
        {
            get { return token; }
            set { token = value; }
        }

        /// <summary>
        /// Read-only here because the interface property exposes no setter.
        /// </summary>
        public int AbsEntry
        {
            get { return enhanceddiscountgroup.AbsEntry; }
        }

        public DiscountGroupTypeEnum Type
        {
            get { return enhanceddiscountgroup.Type.ConvertEnum<DiscountGroupTypeEnum>(); }
            set { enhanceddiscountgroup.Type = value.ConvertEnum<SAPbobsCOM.DiscountGroupTypeEnum>(); }
        }

        public string ObjectCode
        {
            get { return enhanceddiscountgroup.ObjectCode; }
            set { enhanceddiscountgroup.ObjectCode = value; }
        }

        public DiscountGroupRelationsEnum DiscountRelations
        {
            get { return enhanceddiscountgroup.DiscountRelations.ConvertEnum<DiscountGroupRelationsEnum>(); }
            set { enhanceddiscountgroup.DiscountRelations = value.ConvertEnum<SAPbobsCOM.DiscountGroupRelationsEnum>(); }
        }

        public BoYesNoEnum Active
        {
            get { return enhanceddiscountgroup.Active.ConvertEnum<BoYesNoEnum>(); }
            set { enhanceddiscountgroup.Active = value.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(); }
        }

        public System.DateTime ValidFrom
        {
            get { return enhanceddiscountgroup.ValidFrom; }
            set { enhanceddiscountgroup.ValidFrom = value; }
        }

        public System.DateTime ValidTo
        {
            get { return enhanceddiscountgroup.ValidTo; }
            set { enhanceddiscountgroup.ValidTo = value; }
        }

        private DiscountGroupLineCollection discountgrouplinecollection;
        public DiscountGroupLineCollection DiscountGroupLineCollection
        {
            get
            {
                // The wrapper is built once and cached, so later reads return the same instance
                // even after SetOriginalSapObject swaps the COM object.
                if (discountgrouplinecollection == null)
                {
                    discountgrouplinecollection = enhanceddiscountgroup.DiscountGroupLineCollection.GetWrapper<SAPbobsCOM.DiscountGroupLineCollection>(this);
                    // The lambda reads the enhanceddiscountgroup field when it is invoked, not
                    // when it is created, so it sees whichever COM object is held at that moment.
                    disposables.Add(new DisposeDecriptor()
                    {
                        BaseObject = discountgrouplinecollection,
                        GetOriginSAPValueMethod = () => { return enhanceddiscountgroup.DiscountGroupLineCollection; },
                        NameProperty = "DiscountGroupLineCollection"
                    });
                }
                return discountgrouplinecollection;
            }
        }

        public void ToXMLFile(string bstrFileName)
        {
            enhanceddiscountgroup.ToXMLFile(bstrFileName);
            // Execute runs only after the SAP call returns, so an exception from ToXMLFile skips
            // it.
            Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            // ToXMLString and GetXMLSchema return the SAP result directly and, unlike the file and
            // string loaders, make no Execute call.
            return enhanceddiscountgroup.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return enhanceddiscountgroup.GetXMLSchema();
        }

        public void FromXMLFile(string bstrFileName)
        {
            enhanceddiscountgroup.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(string bstrXML)
        {
            enhanceddiscountgroup.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }

        public override void DisposeImp()
        {
            // Only the group object is released here; the cached line-collection wrapper is left
            // to whatever processes disposables.
            Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return enhanceddiscountgroup;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast defers the type check to run time, so an object that is not an
            // EnhancedDiscountGroup throws a RuntimeBinderException on assignment.
            enhanceddiscountgroup = (dynamic)newObject;
        }
    }
}
