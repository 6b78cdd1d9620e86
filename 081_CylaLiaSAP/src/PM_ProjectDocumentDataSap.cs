/*
 * Adapts an SAPbobsCOM project document to the CylaLia DI interface. Plain properties read and
 * write straight through to the held COM object. Enum properties are mapped between the SAP and
 * CylaLia enum types with Wrapper.ConvertEnum. Child collections, summary data, attachments and
 * user fields are wrapped on first read and cached, and each one is recorded in the inherited
 * disposables list with a lambda that re-reads the matching COM property. The XML load and
 * save-to-file methods call the COM method and then Execute. DisposeImp releases and clears the
 * COM reference, so every forwarding member must be used before disposal.
 */
using CylaLia.BaseLayer;
using CylaLia.SAP;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using CylaLia.BaseLayer.DI;

namespace CylaLia.SAP
{
    /// <summary>
    /// The Wraps attribute names SAPbobsCOM.PM_ProjectDocumentData as the wrapped type. The class
    /// layers the CylaLia PM_ProjectDocumentData interface and IBaseSap over BaseCOMBridge, which
    /// supplies disposables and Execute.
    /// </summary>
    [Wraps(WrapperType = typeof(SAPbobsCOM.PM_ProjectDocumentData))]
    internal class PM_ProjectDocumentDataSap : BaseCOMBridge, PM_ProjectDocumentData, System.IDisposable, IBaseSap
    {
        #region Private Fields

        /// <summary>
        /// The COM object that every property and method forwards to. The constructor and
        /// SetOriginalSapObject assign it, and DisposeImp sets it to null through
        /// OriginalSapObject.
        /// </summary>
        private SAPbobsCOM.PM_ProjectDocumentData pm_projectdocumentdata;
        /// <summary>
        /// Backing store for Token, touched only by Token's accessors and never passed to the COM
        /// object.
        /// </summary>
        private string pdh;
        /// <summary>
        /// Cached child wrappers, each null until its property is first read. Nothing in this class
        /// resets them, so they survive SetOriginalSapObject, the XML loads and DisposeImp.
        /// </summary>
        private CylaLia.BaseLayer.DI.PM_StagesCollection pm_stagescollection;
        private CylaLia.BaseLayer.DI.PM_OpenIssuesCollection pm_openissuescollection;
        private CylaLia.BaseLayer.DI.PM_DocumentsCollection pm_documentscollection;
        private CylaLia.BaseLayer.DI.PM_ActivitiesCollection pm_activitiescollection;
        private CylaLia.BaseLayer.DI.PM_WorkOrdersCollection pm_workorderscollection;
        private CylaLia.BaseLayer.DI.PM_SummaryData pm_summarydata;
        private CylaLia.BaseLayer.DI.PM_DocAttachements pm_docattachements;
        private CylaLia.BaseLayer.DI.PM_StageAttachements pm_stageattachements;
        private CylaLia.BaseLayer.DI.Fields userfields;

        #endregion Private Fields

        #region Public Properties

        /// <summary>
        /// The private setter exists so DisposeImp can clear the reference. Outside callers can
        /// only read it.
        /// </summary>
        public SAPbobsCOM.PM_ProjectDocumentData OriginalSapObject
        {
            get { return pm_projectdocumentdata; }
            private set { pm_projectdocumentdata = value; }
        }

        #endregion Public Properties

        #region Public Constructors

        /// <summary>
        /// Stores the COM object as given, with no null check. No child wrapper is built until its
        /// property is read.
        /// </summary>
        public PM_ProjectDocumentDataSap(SAPbobsCOM.PM_ProjectDocumentData __pm_projectdocumentdata)
        {
            pm_projectdocumentdata = __pm_projectdocumentdata;
        }

        #endregion Public Constructors

        #region Properties
        /// <summary>
        /// A plain stored string with no link to the wrapped object. It reads back whatever was
        /// last set, or null if nothing was set.
        /// </summary>
        public string Token
        {
            get { return pdh; }
            set { pdh = value; }
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// This property and the scalar ones below add no caching or validation. Each get or set is
        /// a live call on the COM object.
        /// </summary>
        public int AbsEntry
        {
            get { return pm_projectdocumentdata.AbsEntry; }
            set { pm_projectdocumentdata.AbsEntry = value; }
        }

        public int Owner
        {
            get { return pm_projectdocumentdata.Owner; }
            set { pm_projectdocumentdata.Owner = value; }
        }

        public string ProjectName
        {
            get { return pm_projectdocumentdata.ProjectName; }
            set { pm_projectdocumentdata.ProjectName = value; }
        }

        public System.DateTime StartDate
        {
            get { return pm_projectdocumentdata.StartDate; }
            set { pm_projectdocumentdata.StartDate = value; }
        }

        public double FinishedPercent
        {
            get { return pm_projectdocumentdata.FinishedPercent; }
            set { pm_projectdocumentdata.FinishedPercent = value; }
        }

        /// <summary>
        /// DocNum has no setter, so it can only be read through this wrapper. Series is the same.
        /// </summary>
        public int DocNum
        {
            get { return pm_projectdocumentdata.DocNum; }
        }

        public int Series
        {
            get { return pm_projectdocumentdata.Series; }
        }

        public CylaLia.BaseLayer.DI.ProjectTypeEnum ProjectType
        {
            // Enum values cross the boundary through ConvertEnum both ways. The getter converts
            // the SAP value to the CylaLia enum, and the setter converts it back to the SAP enum
            // before assigning.
            get { return CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.ProjectTypeEnum>(pm_projectdocumentdata.ProjectType); }
            set { pm_projectdocumentdata.ProjectType = CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.ProjectTypeEnum>(value); }
        }

        public string BusinessPartner
        {
            get { return pm_projectdocumentdata.BusinessPartner; }
            set { pm_projectdocumentdata.BusinessPartner = value; }
        }

        public string BusinessPartnerName
        {
            get { return pm_projectdocumentdata.BusinessPartnerName; }
            set { pm_projectdocumentdata.BusinessPartnerName = value; }
        }

        public int ContactPerson
        {
            get { return pm_projectdocumentdata.ContactPerson; }
            set { pm_projectdocumentdata.ContactPerson = value; }
        }

        public int Territory
        {
            get { return pm_projectdocumentdata.Territory; }
            set { pm_projectdocumentdata.Territory = value; }
        }

        public int SalesEmployee
        {
            get { return pm_projectdocumentdata.SalesEmployee; }
            set { pm_projectdocumentdata.SalesEmployee = value; }
        }

        public CylaLia.BaseLayer.DI.BoYesNoEnum AllowSubprojects
        {
            // Same two-way enum mapping as ProjectType, here between the CylaLia and SAPbobsCOM
            // BoYesNoEnum types.
            get { return CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>(pm_projectdocumentdata.AllowSubprojects); }
            set { pm_projectdocumentdata.AllowSubprojects = CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); }
        }

        public CylaLia.BaseLayer.DI.ProjectStatusTypeEnum ProjectStatus
        {
            get { return CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.ProjectStatusTypeEnum>(pm_projectdocumentdata.ProjectStatus); }
            set { pm_projectdocumentdata.ProjectStatus = CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.ProjectStatusTypeEnum>(value); }
        }

        public System.DateTime DueDate
        {
            get { return pm_projectdocumentdata.DueDate; }
            set { pm_projectdocumentdata.DueDate = value; }
        }

        public System.DateTime ClosingDate
        {
            get { return pm_projectdocumentdata.ClosingDate; }
            set { pm_projectdocumentdata.ClosingDate = value; }
        }

        public string FinancialProject
        {
            get { return pm_projectdocumentdata.FinancialProject; }
            set { pm_projectdocumentdata.FinancialProject = value; }
        }

        public CylaLia.BaseLayer.DI.RiskLevelTypeEnum RiskLevel
        {
            get { return CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.RiskLevelTypeEnum>(pm_projectdocumentdata.RiskLevel); }
            set { pm_projectdocumentdata.RiskLevel = CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.RiskLevelTypeEnum>(value); }
        }

        public int Industry
        {
            get { return pm_projectdocumentdata.Industry; }
            set { pm_projectdocumentdata.Industry = value; }
        }

        public string Reason
        {
            get { return pm_projectdocumentdata.Reason; }
            set { pm_projectdocumentdata.Reason = value; }
        }

        public int AttachmentEntry
        {
            get { return pm_projectdocumentdata.AttachmentEntry; }
            set { pm_projectdocumentdata.AttachmentEntry = value; }
        }

        public CylaLia.BaseLayer.DI.PM_StagesCollection PM_StagesCollection
        {
            get
            {
                // The null check makes the wrapper lazy. The first read calls GetWrapper with this
                // as parent and caches the result, and later reads return that instance. Without
                // the check, each read would build a new wrapper and add another disposables
                // entry.
                if (pm_stagescollection == null)
                {
                    pm_stagescollection = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.PM_StagesCollection>(pm_projectdocumentdata.PM_StagesCollection, this);
                    // Registers the wrapper once. The lambda reads pm_projectdocumentdata when it
                    // is invoked, not when it is created. So if SetOriginalSapObject swaps the COM
                    // object, the lambda returns the new object's collection while BaseObject
                    // still holds the old wrapper.
                    disposables.Add(new DisposeDecriptor
                    {
                        BaseObject = pm_stagescollection,
                        GetOriginSAPValueMethod = () => { return pm_projectdocumentdata.PM_StagesCollection; },
                        NameProperty = "PM_StagesCollection"
                    });
                }
                return pm_stagescollection;
            }
        }

        public CylaLia.BaseLayer.DI.PM_OpenIssuesCollection PM_OpenIssuesCollection
        {
            get
            {
                if (pm_openissuescollection == null)
                {
                    // Same lazy wrap-and-register steps as PM_StagesCollection. The entry's
                    // NameProperty string matches this property's name.
                    pm_openissuescollection = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.PM_OpenIssuesCollection>(pm_projectdocumentdata.PM_OpenIssuesCollection, this);
                    disposables.Add(new DisposeDecriptor
                    {
                        BaseObject = pm_openissuescollection,
                        GetOriginSAPValueMethod = () => { return pm_projectdocumentdata.PM_OpenIssuesCollection; },
                        NameProperty = "PM_OpenIssuesCollection"
                    });
                }
                return pm_openissuescollection;
            }
        }

        public CylaLia.BaseLayer.DI.PM_DocumentsCollection PM_DocumentsCollection
        {
            get
            {
                if (pm_documentscollection == null)
                {
                    pm_documentscollection = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.PM_DocumentsCollection>(pm_projectdocumentdata.PM_DocumentsCollection, this);
                    disposables.Add(new DisposeDecriptor
                    {
                        BaseObject = pm_documentscollection,
                        GetOriginSAPValueMethod = () => { return pm_projectdocumentdata.PM_DocumentsCollection; },
                        NameProperty = "PM_DocumentsCollection"
                    });
                }
                return pm_documentscollection;
            }
        }

        public CylaLia.BaseLayer.DI.PM_ActivitiesCollection PM_ActivitiesCollection
        {
            get
            {
                if (pm_activitiescollection == null)
                {
                    // Activities follow the identical pattern. The cached field and the
                    // disposables entry are created together inside the null check.
                    pm_activitiescollection = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.PM_ActivitiesCollection>(pm_projectdocumentdata.PM_ActivitiesCollection, this);
                    disposables.Add(new DisposeDecriptor
                    {
                        BaseObject = pm_activitiescollection,
                        GetOriginSAPValueMethod = () => { return pm_projectdocumentdata.PM_ActivitiesCollection; },
                        NameProperty = "PM_ActivitiesCollection"
                    });
                }
                return pm_activitiescollection;
            }
        }

        public CylaLia.BaseLayer.DI.PM_WorkOrdersCollection PM_WorkOrdersCollection
        {
            get
            {
                if (pm_workorderscollection == null)
                {
                    pm_workorderscollection = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.PM_WorkOrdersCollection>(pm_projectdocumentdata.PM_WorkOrdersCollection, this);
                    disposables.Add(new DisposeDecriptor
                    {
                        BaseObject = pm_workorderscollection,
                        GetOriginSAPValueMethod = () => { return pm_projectdocumentdata.PM_WorkOrdersCollection; },
                        NameProperty = "PM_WorkOrdersCollection"
                    });
                }
                return pm_workorderscollection;
            }
        }

        public CylaLia.BaseLayer.DI.PM_SummaryData PM_SummaryData
        {
            get
            {
                if (pm_summarydata == null)
                {
                    // Summary data is a single object rather than a collection, but it goes
                    // through the same GetWrapper call, caching and disposables registration.
                    pm_summarydata = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.PM_SummaryData>(pm_projectdocumentdata.PM_SummaryData, this);
                    disposables.Add(new DisposeDecriptor
                    {
                        BaseObject = pm_summarydata,
                        GetOriginSAPValueMethod = () => { return pm_projectdocumentdata.PM_SummaryData; },
                        NameProperty = "PM_SummaryData"
                    });
                }
                return pm_summarydata;
            }
        }

        public CylaLia.BaseLayer.DI.PM_DocAttachements PM_DocAttachements
        {
            get
            {
                if (pm_docattachements == null)
                {
                    // Document attachments use the same first-read wrapping. A later read returns
                    // the cached wrapper without consulting the COM property again.
                    pm_docattachements = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.PM_DocAttachements>(pm_projectdocumentdata.PM_DocAttachements, this);
                    disposables.Add(new DisposeDecriptor
                    {
                        BaseObject = pm_docattachements,
                        GetOriginSAPValueMethod = () => { return pm_projectdocumentdata.PM_DocAttachements; },
                        NameProperty = "PM_DocAttachements"
                    });
                }
                return pm_docattachements;
            }
        }

        public CylaLia.BaseLayer.DI.PM_StageAttachements PM_StageAttachements
        {
            get
            {
                if (pm_stageattachements == null)
                {
                    pm_stageattachements = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.PM_StageAttachements>(pm_projectdocumentdata.PM_StageAttachements, this);
                    disposables.Add(new DisposeDecriptor
                    {
                        BaseObject = pm_stageattachements,
                        GetOriginSAPValueMethod = () => { return pm_projectdocumentdata.PM_StageAttachements; },
                        NameProperty = "PM_StageAttachements"
                    });
                }
                return pm_stageattachements;
            }
        }

        public CylaLia.BaseLayer.DI.Fields UserFields
        {
            get
            {
                if (userfields == null)
                {
                    // User fields are wrapped as SAPbobsCOM.Fields under the same pattern. Their
                    // lambda re-reads the UserFields property of whichever COM object is current
                    // when it runs.
                    userfields = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.Fields>(pm_projectdocumentdata.UserFields, this);
                    disposables.Add(new DisposeDecriptor
                    {
                        BaseObject = userfields,
                        GetOriginSAPValueMethod = () => { return pm_projectdocumentdata.UserFields; },
                        NameProperty = "UserFields"
                    });
                }
                return userfields;
            }
        }

        #endregion Public Properties

        #region Public Methods

        public void ToXMLFile(string bstrFileName)
        {
            // The COM call runs first. Execute, given the held object and the method name as a
            // string, is reached only if ToXMLFile returns without throwing.
            pm_projectdocumentdata.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            // Returns the COM result directly. Unlike the file and load methods, neither this nor
            // GetXMLSchema calls Execute afterwards.
            return pm_projectdocumentdata.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return pm_projectdocumentdata.GetXMLSchema();
        }

        public void FromXMLFile(string bstrFileName)
        {
            // Loads into the existing COM object, not a new one. The cached child wrappers are not
            // rebuilt, and Execute follows only a successful load.
            pm_projectdocumentdata.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(string bstrXML)
        {
            // Same order as FromXMLFile: the COM load first, then Execute with the method name.
            pm_projectdocumentdata.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }

        public override void DisposeImp()
        {
            // Releases the COM object and then nulls the reference. After this, any property or
            // method that forwards to pm_projectdocumentdata throws NullReferenceException, and
            // GetOriginalSapObject returns null.
            Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            // Returns the held COM object typed as object, which is null once DisposeImp has run.
            return pm_projectdocumentdata;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // Casting through dynamic moves the type check to run time. An object that cannot
            // convert to SAPbobsCOM.PM_ProjectDocumentData fails at this assignment with a runtime
            // binder error. Cached child wrappers stay as they are, while their registered lambdas
            // will read from the new object.
            pm_projectdocumentdata = (dynamic)newObject;
        }

        #endregion Public Methods
    }
}
