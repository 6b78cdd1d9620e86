/*
 * Wraps a SAPbobsCOM ActivityRecipientList COM object behind the library's own
 * ActivityRecipientList interface and forwards each property and method to the held object. Enum
 * values are translated in both directions between the SAP and library enum types with
 * Wrapper.ConvertEnum. The recipient collection wrapper is built on first access and registered in
 * the inherited disposables list. XML file and load calls forward to SAP and then call Execute.
 * DisposeImp releases the COM object and clears the field.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.ActivityRecipientList))]
    internal class ActivityRecipientListSap : BaseCOMBridge, ActivityRecipientList
    {
        private SAPbobsCOM.ActivityRecipientList activityrecipientlist;
        /// <summary>
        /// Token is only stored and returned by this class; nothing here reads it.
        /// </summary>
        private string token;
        /// <summary>
        /// Cached collection wrapper, null until ActivityRecipientCollection is first read.
        /// </summary>
        private ActivityRecipientCollection activityrecipientcollection;
        public SAPbobsCOM.ActivityRecipientList OriginalSapObject
        {
            get
            {
                return activityrecipientlist;
            }
            private set
            {
                activityrecipientlist = value;
            }
        }
        public ActivityRecipientListSap(SAPbobsCOM.ActivityRecipientList __activityrecipientlist)
        {
            activityrecipientlist = __activityrecipientlist;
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
        /// <summary>
        /// Code and IsMultiple expose only getters, so callers cannot set them through this
        /// wrapper.
        /// </summary>
        public int Code => activityrecipientlist.Code;

        public string Name
        {
            get
            {
                return activityrecipientlist.Name;
            }
            set
            {
                activityrecipientlist.Name = value;
            }
        }

        public BoYesNoEnum Active
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(activityrecipientlist.Active);
            }
            set
            {
                activityrecipientlist.Active = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }

        public BoYesNoEnum IsMultiple => Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(activityrecipientlist.IsMultiple);

        public ActivityRecipientCollection ActivityRecipientCollection
        {
            get
            {
                // Casting to object makes this a plain reference comparison, so the wrapper is
                // created once and reused on later reads.
                if ((((object)activityrecipientcollection) == null))
                {
                    activityrecipientcollection = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.ActivityRecipientCollection>(activityrecipientlist.ActivityRecipientCollection, this);
                    // The descriptor's delegate reads
                    // activityrecipientlist.ActivityRecipientCollection each time it is invoked,
                    // instead of keeping the value read when the wrapper was made.
                    disposables.Add(new DisposeDecriptor()
                    {
                        BaseObject = activityrecipientcollection,
                        GetOriginSAPValueMethod = () =>
                        {
                            return activityrecipientlist.ActivityRecipientCollection;
                        },
                        NameProperty = "ActivityRecipientCollection"
                    });
                }
                return activityrecipientcollection;
            }
        }

        public void ToXMLFile(string bstrFileName)
        {
            activityrecipientlist.ToXMLFile(bstrFileName);
            // Execute runs only after the SAP call returns, and it receives the COM object and the
            // method name.
            Execute(OriginalSapObject, "ToXMLFile");
        }
        public string ToXMLString()
        {
            // ToXMLString and GetXMLSchema return SAP's result directly and never call Execute.
            return activityrecipientlist.ToXMLString();
        }
        public string GetXMLSchema()
        {
            return activityrecipientlist.GetXMLSchema();
        }
        public void FromXMLFile(string bstrFileName)
        {
            activityrecipientlist.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
        }
        public void FromXMLString(string bstrXML)
        {
            activityrecipientlist.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }
        public override void DisposeImp()
        {
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            // Clearing the reference leaves the wrapper with no COM object until
            // SetOriginalSapObject assigns one.
            OriginalSapObject = null;
        }
        public override object GetOriginalSapObject()
        {
            return activityrecipientlist;
        }
        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic conversion is checked at run time, so an object that is not an
            // ActivityRecipientList throws here.
            activityrecipientlist = (dynamic)newObject;
        }
    }
}
