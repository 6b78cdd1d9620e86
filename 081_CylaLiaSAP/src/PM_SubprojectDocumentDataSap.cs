using System;
using System.Diagnostics.CodeAnalysis;
using CylaLia.SAP.Wrapper;
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;

using PostSharp.Patterns.Diagnostics;
using log = PostSharp.Patterns.Diagnostics.LoggingServices;



#nullable disable
namespace CylaLia.SAP
{
  /// <summary>
  /// Wraps one SAPbobsCOM.PM_SubprojectDocumentData COM object; every scalar property reads and
  /// writes straight through to it, so no value is cached here except the lazily created child
  /// wrappers.
  /// </summary>
  [Wrapper.Wraps(WrapperType = typeof (SAPbobsCOM.PM_SubprojectDocumentData))]
  internal class PM_SubprojectDocumentDataSap : BaseCOMBridge, PM_SubprojectDocumentData, IDisposable, IBaseSap
  {
    private SAPbobsCOM.PM_SubprojectDocumentData pm_subprojectdocumentdata;

    /// <summary>
    /// Same reference as GetOriginalSapObject returns; only this class can replace it, and
    /// disposing sets it to null.
    /// </summary>
    public SAPbobsCOM.PM_SubprojectDocumentData OriginalSapObject
    {
      get
      {
        return this.pm_subprojectdocumentdata;
      }
      [Log]
      private set
      {
        this.pm_subprojectdocumentdata = value;
      }
    }
    /// <summary>
    /// Keeps the given COM object as is; a null argument is stored unchecked and fails only when a
    /// member is first used.
    /// </summary>
    [Log]
    public PM_SubprojectDocumentDataSap(SAPbobsCOM.PM_SubprojectDocumentData __pm_subprojectdocumentdata)
    {
      this.pm_subprojectdocumentdata = __pm_subprojectdocumentdata;
    }

    private string pex;
    /// <summary>
    /// Stored only in this wrapper and never passed to the COM object.
    /// </summary>
    public string Token
    {
      get
      {
        return this.pex;
      }
      [Log]
      set
      {
        this.pex = value;
      }
    }

    /// <summary>
    /// Abs Entry
    /// </summary>
    /// <remarks>
    /// [SAP Name: AbsEntry] Abs Entry
    /// [DISPID(101)]
    /// </remarks>
    public int AbsEntry
    {
      get
      {
        return this.pm_subprojectdocumentdata.AbsEntry;
      }
      [Log]
      set
      {
        this.pm_subprojectdocumentdata.AbsEntry = value;
      }
    }

    /// <summary>
    /// Owner
    /// </summary>
    /// <remarks>
    /// [SAP Name: Owner] Owner
    /// [DISPID(102)]
    /// </remarks>
    public int Owner
    {
      get
      {
        return this.pm_subprojectdocumentdata.Owner;
      }
      [Log]
      set
      {
        this.pm_subprojectdocumentdata.Owner = value;
      }
    }

    /// <summary>
    /// Subproject Name
    /// </summary>
    /// <remarks>
    /// [SAP Name: SubprojectName] Subproject Name
    /// [DISPID(103)]
    /// </remarks>
    public string SubprojectName
    {
      get
      {
        return this.pm_subprojectdocumentdata.SubprojectName;
      }
      [Log]
      set
      {
        this.pm_subprojectdocumentdata.SubprojectName = value;
      }
    }

    /// <summary>
    /// Start Date
    /// </summary>
    /// <remarks>
    /// [SAP Name: StartDate] Start Date
    /// [DISPID(104)]
    /// </remarks>
    public System.DateTime StartDate
    {
      get
      {
        return this.pm_subprojectdocumentdata.StartDate;
      }
      [Log]
      set
      {
        this.pm_subprojectdocumentdata.StartDate = value;
      }
    }

    /// <summary>
    /// Finished Percent
    /// </summary>
    /// <remarks>
    /// [SAP Name: FinishedPercent] Finished Percent
    /// [DISPID(105)]
    /// </remarks>
    public double FinishedPercent
    {
      get
      {
        return this.pm_subprojectdocumentdata.FinishedPercent;
      }
      [Log]
      set
      {
        this.pm_subprojectdocumentdata.FinishedPercent = value;
      }
    }

    /// <summary>
    /// Parent ID
    /// </summary>
    /// <remarks>
    /// [SAP Name: ParentID] Parent ID
    /// [DISPID(106)]
    /// </remarks>
    public int ParentID
    {
      get
      {
        return this.pm_subprojectdocumentdata.ParentID;
      }
      [Log]
      set
      {
        this.pm_subprojectdocumentdata.ParentID = value;
      }
    }

    /// <summary>
    /// Project ID
    /// </summary>
    /// <remarks>
    /// [SAP Name: ProjectID] Project ID
    /// [DISPID(107)]
    /// </remarks>
    public int ProjectID
    {
      get
      {
        return this.pm_subprojectdocumentdata.ProjectID;
      }
      [Log]
      set
      {
        this.pm_subprojectdocumentdata.ProjectID = value;
      }
    }

    /// <summary>
    /// Order
    /// </summary>
    /// <remarks>
    /// [SAP Name: Order] Order
    /// [DISPID(108)]
    /// </remarks>
    public int Order
    {
      get
      {
        return this.pm_subprojectdocumentdata.Order;
      }
      [Log]
      set
      {
        this.pm_subprojectdocumentdata.Order = value;
      }
    }

    /// <summary>
    /// Subproject Type
    /// </summary>
    /// <remarks>
    /// [SAP Name: SubprojectType] Subproject Type
    /// [DISPID(109)]
    /// </remarks>
    public int SubprojectType
    {
      get
      {
        return this.pm_subprojectdocumentdata.SubprojectType;
      }
      [Log]
      set
      {
        this.pm_subprojectdocumentdata.SubprojectType = value;
      }
    }

    /// <summary>
    /// Subproject Contribution
    /// </summary>
    /// <remarks>
    /// [SAP Name: SubprojectContribution] Subproject Contribution
    /// [DISPID(110)]
    /// </remarks>
    public double SubprojectContribution
    {
      get
      {
        return this.pm_subprojectdocumentdata.SubprojectContribution;
      }
      [Log]
      set
      {
        this.pm_subprojectdocumentdata.SubprojectContribution = value;
      }
    }

    /// <summary>
    /// Subproject Status
    /// </summary>
    /// <remarks>
    /// [SAP Name: SubprojectStatus] Subproject Status
    /// [DISPID(111)]
    /// </remarks>
    public SubprojectStatusTypeEnum SubprojectStatus
    {
      get
      {
        // The value is mapped between the SAP enum and the wrapper's own SubprojectStatusTypeEnum;
        // the setter below maps it back, so the two enums must stay in step.
        return Wrapper.Wrapper.ConvertEnum<SubprojectStatusTypeEnum>(this.pm_subprojectdocumentdata.SubprojectStatus);
      }
      [Log]
      set
      {
        this.pm_subprojectdocumentdata.SubprojectStatus = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.SubprojectStatusTypeEnum>(value);
      }
    }

    /// <summary>
    /// Subproject End Date
    /// </summary>
    /// <remarks>
    /// [SAP Name: SubprojectEndDate] Subproject End Date
    /// [DISPID(112)]
    /// </remarks>
    public System.DateTime SubprojectEndDate
    {
      get
      {
        return this.pm_subprojectdocumentdata.SubprojectEndDate;
      }
      [Log]
      set
      {
        this.pm_subprojectdocumentdata.SubprojectEndDate = value;
      }
    }

    /// <summary>
    /// Actual Cost
    /// </summary>
    /// <remarks>
    /// [SAP Name: ActualCost] Actual Cost
    /// [DISPID(113)]
    /// </remarks>
    public double ActualCost
    {
      get
      {
        return this.pm_subprojectdocumentdata.ActualCost;
      }
      [Log]
      set
      {
        this.pm_subprojectdocumentdata.ActualCost = value;
      }
    }

    /// <summary>
    /// Planned Cost
    /// </summary>
    /// <remarks>
    /// [SAP Name: PlannedCost] Planned Cost
    /// [DISPID(114)]
    /// </remarks>
    public double PlannedCost
    {
      get
      {
        return this.pm_subprojectdocumentdata.PlannedCost;
      }
      [Log]
      set
      {
        this.pm_subprojectdocumentdata.PlannedCost = value;
      }
    }

    /// <summary>
    /// Subproject Depth
    /// </summary>
    /// <remarks>
    /// [SAP Name: SubprojectDepth] Subproject Depth
    /// [DISPID(115)]
    /// </remarks>
    public int SubprojectDepth
    {
      // Read-only here: there is no setter, so depth can only come from the COM object.
      get
      {
        return this.pm_subprojectdocumentdata.SubprojectDepth;
      }
    }

    /// <summary>
    /// Due Date
    /// </summary>
    /// <remarks>
    /// [SAP Name: DueDate] Due Date
    /// [DISPID(117)]
    /// </remarks>
    public System.DateTime DueDate
    {
      get
      {
        return this.pm_subprojectdocumentdata.DueDate;
      }
      [Log]
      set
      {
        this.pm_subprojectdocumentdata.DueDate = value;
      }
    }

    private PMS_StagesCollection pms_stagescollection;
    public PMS_StagesCollection PMS_StagesCollection
    {
      get
      {
        // The child wrapper is built once and reused, so every later read returns the same
        // instance and only one descriptor is ever added to disposables for this property.
        if (pms_stagescollection == null)
        {
          pms_stagescollection = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.PMS_StagesCollection>(pm_subprojectdocumentdata.PMS_StagesCollection, this);
          // Registering the child wrapper with its getter lets the base class find and release it
          // along with this object; without this entry the child's COM reference would outlive the
          // parent.
          disposables.Add(new DisposeDecriptor
          {
            BaseObject = pms_stagescollection,
            GetOriginSAPValueMethod = () => pm_subprojectdocumentdata.PMS_StagesCollection,
            NameProperty = "PMS_StagesCollection"
          });
        }
        return pms_stagescollection;

      }
    }

    private PMS_OpenIssuesCollection pms_openissuescollection;
    public PMS_OpenIssuesCollection PMS_OpenIssuesCollection
    {
      get
      {
        if (pms_openissuescollection == null)
        {
          pms_openissuescollection = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.PMS_OpenIssuesCollection>(pm_subprojectdocumentdata.PMS_OpenIssuesCollection, this);
          disposables.Add(new DisposeDecriptor
          {
            BaseObject = pms_openissuescollection,
            GetOriginSAPValueMethod = () => pm_subprojectdocumentdata.PMS_OpenIssuesCollection,
            NameProperty = "PMS_OpenIssuesCollection"
          });
        }
        return pms_openissuescollection;

      }
    }

    private PMS_DocumentsCollection pms_documentscollection;
    public PMS_DocumentsCollection PMS_DocumentsCollection
    {
      get
      {
        if (pms_documentscollection == null)
        {
          pms_documentscollection = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.PMS_DocumentsCollection>(pm_subprojectdocumentdata.PMS_DocumentsCollection, this);
          disposables.Add(new DisposeDecriptor
          {
            BaseObject = pms_documentscollection,
            GetOriginSAPValueMethod = () => pm_subprojectdocumentdata.PMS_DocumentsCollection,
            NameProperty = "PMS_DocumentsCollection"
          });
        }
        return pms_documentscollection;

      }
    }

    private PMS_ActivitiesCollection pms_activitiescollection;
    public PMS_ActivitiesCollection PMS_ActivitiesCollection
    {
      get
      {
        if (pms_activitiescollection == null)
        {
          pms_activitiescollection = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.PMS_ActivitiesCollection>(pm_subprojectdocumentdata.PMS_ActivitiesCollection, this);
          disposables.Add(new DisposeDecriptor
          {
            BaseObject = pms_activitiescollection,
            GetOriginSAPValueMethod = () => pm_subprojectdocumentdata.PMS_ActivitiesCollection,
            NameProperty = "PMS_ActivitiesCollection"
          });
        }
        return pms_activitiescollection;

      }
    }

    private PMS_WorkOrdersCollection pms_workorderscollection;
    public PMS_WorkOrdersCollection PMS_WorkOrdersCollection
    {
      get
      {
        if (pms_workorderscollection == null)
        {
          pms_workorderscollection = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.PMS_WorkOrdersCollection>(pm_subprojectdocumentdata.PMS_WorkOrdersCollection, this);
          disposables.Add(new DisposeDecriptor
          {
            BaseObject = pms_workorderscollection,
            GetOriginSAPValueMethod = () => pm_subprojectdocumentdata.PMS_WorkOrdersCollection,
            NameProperty = "PMS_WorkOrdersCollection"
          });
        }
        return pms_workorderscollection;

      }
    }

    private PMS_SummaryData pms_summarydata;
    /// <summary>
    /// Summary Data
    /// </summary>
    /// <remarks>
    /// [SAP Name: PMS_SummaryData] Summary Data
    /// [DISPID(116)]
    /// </remarks>
    public PMS_SummaryData PMS_SummaryData
    {
      get
      {
        if (pms_summarydata == null)
        {
          pms_summarydata = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.PMS_SummaryData>(pm_subprojectdocumentdata.PMS_SummaryData, this);
          disposables.Add(new DisposeDecriptor
          {
            BaseObject = pms_summarydata,
            GetOriginSAPValueMethod = () => pm_subprojectdocumentdata.PMS_SummaryData,
            NameProperty = "PMS_SummaryData"
          });
        }
        return pms_summarydata;

      }
    }

    private PMS_DocAttachements pms_docattachements;
    public PMS_DocAttachements PMS_DocAttachements
    {
      get
      {
        if (pms_docattachements == null)
        {
          pms_docattachements = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.PMS_DocAttachements>(pm_subprojectdocumentdata.PMS_DocAttachements, this);
          disposables.Add(new DisposeDecriptor
          {
            BaseObject = pms_docattachements,
            GetOriginSAPValueMethod = () => pm_subprojectdocumentdata.PMS_DocAttachements,
            NameProperty = "PMS_DocAttachements"
          });
        }
        return pms_docattachements;

      }
    }

    private PMS_StageAttachements pms_stageattachements;
    public PMS_StageAttachements PMS_StageAttachements
    {
      get
      {
        if (pms_stageattachements == null)
        {
          pms_stageattachements = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.PMS_StageAttachements>(pm_subprojectdocumentdata.PMS_StageAttachements, this);
          disposables.Add(new DisposeDecriptor
          {
            BaseObject = pms_stageattachements,
            GetOriginSAPValueMethod = () => pm_subprojectdocumentdata.PMS_StageAttachements,
            NameProperty = "PMS_StageAttachements"
          });
        }
        return pms_stageattachements;

      }
    }

    private Fields userfields;
    /// <summary>
    /// User fields collection
    /// </summary>
    /// <remarks>
    /// [SAP Name: UserFields] User fields collection
    /// [DISPID(-5001)]
    /// </remarks>
    public Fields UserFields
    {
      get
      {
        if (userfields == null)
        {
          userfields = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.Fields>(pm_subprojectdocumentdata.UserFields, this);
          disposables.Add(new DisposeDecriptor
          {
            BaseObject = userfields,
            GetOriginSAPValueMethod = () => pm_subprojectdocumentdata.UserFields,
            NameProperty = "UserFields"
          });
        }
        return userfields;

      }
    }

    /// <summary>
    /// Saves the items to XML file.
    /// </summary>
    /// <param name="bstrFileName">Full path to XML file where the selected item will be saved.</param>
    /// <remarks>
    /// [SAP Name: ToXMLFile]
    /// [DISPID(151)]
    /// </remarks>
    [Log]
    public void ToXMLFile(string bstrFileName)
    {
      pm_subprojectdocumentdata.ToXMLFile(bstrFileName);
      // Runs after the COM call so the base class handles the call result once the file has been
      // written.
      Execute(OriginalSapObject, "ToXMLFile");
    }

    /// <summary>
    /// Returns the selected item as an XML string.
    /// </summary>
    /// <returns>XML string representing an item.</returns>
    /// <remarks>
    /// [SAP Name: ToXMLString]
    /// [DISPID(152)]
    /// </remarks>
    [Log]
    public string ToXMLString()
    {
      return pm_subprojectdocumentdata.ToXMLString();
    }

    /// <summary>
    /// Returns the XML schema of PM_SubprojectDocumentData object.
    /// </summary>
    /// <returns>XML schema of PM_SubprojectDocumentData.</returns>
    /// <remarks>
    /// [SAP Name: GetXMLSchema]
    /// [DISPID(153)]
    /// </remarks>
    [Log]
    public string GetXMLSchema()
    {
      return pm_subprojectdocumentdata.GetXMLSchema();
    }

    /// <summary>
    /// Loads an item from XML file.
    /// </summary>
    /// <param name="bstrFileName">XML file name.</param>
    /// <remarks>
    /// [SAP Name: FromXMLFile]
    /// [DISPID(160)]
    /// </remarks>
    [Log]
    public void FromXMLFile(string bstrFileName)
    {
      pm_subprojectdocumentdata.FromXMLFile(bstrFileName);
      // Runs after the load so the base class sees the object already filled from the file.
      Execute(OriginalSapObject, "FromXMLFile");
    }

    /// <summary>
    /// Loads the specified item from XML string.
    /// </summary>
    /// <param name="bstrXML">XML string which contains a definition of a selected item.</param>
    /// <remarks>
    /// [SAP Name: FromXMLString]
    /// [DISPID(-1610284016)]
    /// </remarks>
    [Log]
    public void FromXMLString(string bstrXML)
    {
      pm_subprojectdocumentdata.FromXMLString(bstrXML);
      // As with FromXMLFile, this runs only after the XML string has been applied to the object.
      Execute(OriginalSapObject, "FromXMLString");
    }

    [Log]
    public override void DisposeImp()
    {
      // Releases the COM reference explicitly instead of waiting for garbage collection; after
      // this every property access goes through a null field and fails, so the object must not be
      // used once disposed.
      CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
      // Clearing the field makes GetOriginalSapObject return null afterwards, which marks this
      // wrapper as released.
      OriginalSapObject = null;
    }

    [Log]
    public override object GetOriginalSapObject()
    {
      return pm_subprojectdocumentdata;
    }

    [Log]
    public override void SetOriginalSapObject(object newObject)
    {
      // The dynamic cast converts at run time, so passing an object that is not a
      // PM_SubprojectDocumentData fails here rather than at compile time; lazily created child
      // wrappers keep pointing at the objects they were built from.
      pm_subprojectdocumentdata = (dynamic)newObject;
    }
  }
}
