/*
 * Base class for installing and maintaining one user-defined object and its table, along with its
 * child line tables, report layouts and permission-tree entries. Each subclass supplies its table
 * description through CreateUDOTable and names its child manager classes in SetChildTables. The
 * constructor builds those child managers by reflection so that their tables hang under this
 * table's ChildTables. The public methods mostly hand that table to a DatabaseManager or to DI API
 * services, releasing every COM object they obtain in finally blocks. The virtual Before and After
 * hooks give subclasses points to act around each install step, and ComparePriority orders
 * managers for installation.
 */
using CylaLia.Core.Connection;
using CylaLia.Core.DI.Database;
using CylaLia.Core.DI.Setup.Attributes;
using CylaLia.Core.DI.Setup.UDO.Model;
using CylaLia.Core.DI.Tools;
using CylaLia.Core.Translations;
using PostSharp.Patterns.Diagnostics;
using SAPbobsCOM;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
namespace CylaLia.Core.DI.Setup.UDO.Model
    {
        public abstract class UDOManager
        {
            /// <summary>
            /// Table description built once by CreateUDOTable in the constructor and returned
            /// unchanged by GetUDOTable and UDOTable.
            /// </summary>
            protected IUDOTable UdoTable;
            /// <summary>
            /// Overrides are expected to add class names to ChildTablesClasses, which the
            /// constructor creates just before calling this.
            /// </summary>
            protected abstract void SetChildTables();
            protected abstract IUDOTable CreateUDOTable();
            /// <summary>
            /// Session token passed to every QueryManager query and to ConnectionHolder.GetCompany
            /// in this class.
            /// </summary>
            public string Token { get; set; }

            /// <summary>
            /// Comparison delegate that sorts managers by descending install priority, taken from
            /// the first TableInstall attribute on the runtime type, with inherited attributes
            /// included.
            /// </summary>
            public static int ComparePriority(Object x, Object y)
            {
                object[] attributeValuesX = x.GetType().GetCustomAttributes(typeof(TableInstall), true);
                object[] attributeValuesY = y.GetType().GetCustomAttributes(typeof(TableInstall), true);

                int xPriority = 0;
                int yPriority = 0;
                // A type without the attribute gets priority -10.
                if (attributeValuesX == null || attributeValuesX.Length == 0 )
                    xPriority = -10;
                else
                {
                    var installInfoX = (TableInstall)attributeValuesX[0];
                    xPriority = installInfoX.Priority;
                    // An explicit -10 on a manager that has child tables drops to -15, so it sorts
                    // after plain -10 managers; this branch casts the object, so it must be a
                    // UDOManager here.
                    if (xPriority == -10)
                        if (((UDOManager)x).ChildTablesClasses.Count() > 0)
                            xPriority = -15;
                    
                }
                if (attributeValuesY == null || attributeValuesY.Length == 0 )
                    yPriority = -10;
                else
                {
                    var installInfoY = (TableInstall)attributeValuesY[0];
                    yPriority = installInfoY.Priority;
                    if (yPriority == -10)
                        if (((UDOManager)y).ChildTablesClasses.Count() > 0)
                            yPriority = -15;
                }
                // Negating the comparison puts higher priorities first. For example, with x at 5
                // and y at -15, 5.CompareTo(-15) is 1, so the result is -1 and x sorts first.
                return xPriority.CompareTo(yPriority) * -1;
            }

            /// <summary>
            /// Class names of child managers, given either as a short name within this manager's
            /// namespace or as a full name containing that namespace.
            /// </summary>
            public List<string> ChildTablesClasses;
            protected DatabaseManager dbManager { get; set; }
            protected SAPbobsCOM.Company company => ConnectionHolder.Company;
            protected string ArchiveTablename { get; set; }
            public IUDOTable UDOTable => UdoTable;

            /// <summary>
            /// Both constructors run the same sequence. Overrides of CreateUDOTable and
            /// SetChildTables are called from the base constructor, before any derived constructor
            /// body runs, so they must not depend on state set there.
            /// </summary>
            [Log(AttributeExclude = true)]
            public UDOManager(IUIDIConnection Connection)
            {
                dbManager = new DatabaseManager();
                UdoTable = CreateUDOTable();

                // The list has to exist before SetChildTables fills it and before
                // SetChildTablesFromClassNames reads it.
                ChildTablesClasses = new List<string>();
                SetChildTables();
                
                SetChildTablesFromClassNames();

            }

            /// <summary>
            /// Parameterless form used when a parent manager builds this one as a child by
            /// reflection.
            /// </summary>
            public UDOManager()
            {
                dbManager = new DatabaseManager();
                UdoTable = CreateUDOTable();
                ChildTablesClasses = new List<string>();
                SetChildTables();
                SetChildTablesFromClassNames();

            }

            public void UpdateTable()
            {
                dbManager.UpdateTable(GetUDOTable());
            }
            [Log("detailed")]
            internal void UpdateTableFieldsDefaultValue()
            {
                dbManager.UpdateTableFieldsDefaultValue(GetUDOTable());
            }
            public void UpdateUDO()
            {
                dbManager.UpdateUDO(GetUDOTable());
            }
            public void Register()
            {
                dbManager.RegisterUDO(GetUDOTable());
            }
            public void UpdateTableKeys()
            {
                dbManager.UpdateTableKeys(GetUDOTable());
            }
            /// <summary>
            /// For MasterDataLines and DocumentLines tables the UDO unregistration is skipped and
            /// the table is always removed, whatever the flag says. For other table types the UDO
            /// is unregistered, and the table is removed only when withTableRemoving is true.
            /// </summary>
            public void Unregister(bool withTableRemoving)
            {
                if (GetUDOTable().Type.Equals(BoUTBTableType.bott_MasterDataLines) || GetUDOTable().Type.Equals(BoUTBTableType.bott_DocumentLines))
                    withTableRemoving = true;
                else
                    dbManager.UnregisterUDO(GetUDOTable());

                if (withTableRemoving)
                    dbManager.RemoveTable(GetUDOTable());
            }
            public IUDOTable GetUDOTable()
            {
                return UdoTable;
            }
            /// <summary>
            /// Replaces the table's ChildTables list as a whole and does not merge with it.
            /// </summary>
            public void SetChildTables(List<IUDOTable> childTables)
            {
                GetUDOTable().ChildTables = childTables;
            }
            public List<UpdateType> CheckUpdateNeed(ref System.Text.StringBuilder logMessage)
            {
                return dbManager.CheckInstallationNeed(GetUDOTable(), ref logMessage);
            }
            public List<UpdateType> CheckUpdateNeedNew(ref System.Text.StringBuilder logMessage)
            {
                return dbManager.CheckInstallationNeedNew(GetUDOTable(), ref logMessage);
            }
            /// <summary>
            /// Turns each name in ChildTablesClasses into a child manager and collects that
            /// manager's table. Building a child runs the child's own constructor, so nested
            /// children are resolved recursively.
            /// </summary>
            private void SetChildTablesFromClassNames()
            {
                Type t = this.GetType();

                string managerNamespace = t.Namespace;
                List<IUDOTable> childTables = new List<IUDOTable>();
                foreach (var className in ChildTablesClasses)
                {
                    Type managerType;

                    // With namespace "A.B", the name "Lines" is looked up as "A.B.Lines", while
                    // "A.B.Lines" is used as given; both lookups search only this manager's
                    // assembly.
                    if (!className.Contains(managerNamespace))
                        managerType = t.Assembly.GetType(managerNamespace + "." + className);
                    else
                        managerType = t.Assembly.GetType(className);

                    // Names that resolve to no type are skipped without error.
                    if (managerType != null)
                    {
                        // A parameterless constructor is preferred; otherwise the constructor
                        // taking an IUIDIConnection is used, with the connection held by
                        // ConnectionHolder.
                        var constructor = managerType.GetConstructor(new Type[] { });
                        object invokeParam = null;
                        if (constructor == null)
                        {
                            constructor = managerType.GetConstructor(new Type[] { typeof(CylaLia.Core.Connection.IUIDIConnection) });
                            invokeParam = constructor.Invoke(new object[] { ConnectionHolder.UIDIConnection });
                        }
                        else
                        {
                            invokeParam = constructor.Invoke(null);
                        }
                        UDOManager Manager = (UDOManager)invokeParam;

                        childTables.Add(Manager.GetUDOTable());
                    }
                }
                // Even when nothing resolves, this still sets ChildTables to an empty list.
                SetChildTables(childTables);
            }
            /// <summary>
            /// Base hook returns null and does nothing else; an override can return any object, and
            /// the After hooks each take an object parameter of their own.
            /// </summary>
            public virtual object BeforeInstall(double current_version, double Final_Version)
            {
                Object Obj = null;
                
                return Obj;
            }
            public virtual void AfterInstall(double current_version, double Final_Version, object Obj)
            {
            }
            public virtual object BeforeUpdateTable(double current_version, double Final_Version)
            {
                Object Obj = null;

                return Obj;
            }
            public virtual void AfterUpdateTable(double current_version, double Final_Version, object Obj)
            {
            }
            public virtual object BeforeUpdateUdo(double current_version, double Final_Version)
            {
                Object Obj = null;
               
                return Obj;
            }
            public virtual void AfterUpdateUDO(double current_version, double Final_Version, object Obj)
            {
            }
            public virtual void AfterUpdateTableKeys(double current_version, double Final_Version, object Obj)
            {
            }
            public virtual object BeforeUpdateTableKeys(double current_version, double Final_Version)
            {
                Object Obj = null;

                return Obj;
            }
            /// <summary>
            /// Creates a new report type for this table's form type and then adds every configured
            /// layout to it.
            /// </summary>
            public void InstallDocumentLayout()
            {
                CompanyService cmpService = CylaLia.Core.Connection.ConnectionHolder.Company.GetCompanyService();
                SAPbobsCOM.ReportTypesService rptTypService = (SAPbobsCOM.ReportTypesService)cmpService.GetBusinessService(SAPbobsCOM.ServiceTypes.ReportTypesService);
                SAPbobsCOM.ReportType rptTyp = (SAPbobsCOM.ReportType)rptTypService.GetDataInterface(SAPbobsCOM.ReportTypesServiceDataInterfaces.rtsReportType);
                SAPbobsCOM.ReportTypeParams newRpType = null;
                try
                {
                    rptTyp.AddonName = "ProcessForce";
                    rptTyp.AddonFormType = UdoTable.ReportType.FormTypeEx;
                    // Uses the localized name when the translation returns text, and falls back to
                    // the raw ReportTypeName otherwise.
                    string repName = Translation.GetTranslatedMessageBasedOnLocalization(UdoTable.ReportType.ReportTypeName);
                    if (string.IsNullOrEmpty(repName))
                        rptTyp.TypeName = UdoTable.ReportType.ReportTypeName;
                    else
                        rptTyp.TypeName = repName;
                    newRpType = rptTypService.AddReportType(rptTyp);
                    // The object is reloaded from the returned params so that it carries the
                    // assigned TypeCode, which AddNewDocumentLayout copies into each layout.
                    rptTyp = rptTypService.GetReportType(newRpType);

                    foreach (var d in UdoTable.ReportType.Layouts)
                    {
                        AddNewDocumentLayout(d, ref rptTyp, ref rptTypService);
                    }
                }
                finally
                {
                    Memory.ReleaseComObject(newRpType);
                    Memory.ReleaseComObject(rptTyp);
                    Memory.ReleaseComObject(rptTypService);
                    Memory.ReleaseComObject(cmpService);
                }
            }

            /// <summary>
            /// Adds one Crystal layout under the given report type and uploads its template file.
            /// When the layout is flagged Default, it is also made the type's default layout.
            /// </summary>
            private void AddNewDocumentLayout(DocumentLayoutInfo doc, ref SAPbobsCOM.ReportType rptTyp, ref SAPbobsCOM.ReportTypesService typeService)
            {
                CompanyService cmpService = CylaLia.Core.Connection.ConnectionHolder.Company.GetCompanyService();
                SAPbobsCOM.ReportLayoutsService rptLayoutService = (SAPbobsCOM.ReportLayoutsService)cmpService.GetBusinessService(SAPbobsCOM.ServiceTypes.ReportLayoutsService);
                SAPbobsCOM.ReportLayout rptLayout = (SAPbobsCOM.ReportLayout)rptLayoutService.GetDataInterface(SAPbobsCOM.ReportLayoutsServiceDataInterfaces.rlsdiReportLayout);
                SAPbobsCOM.ReportLayoutParams newReportLayout = null;
                SAPbobsCOM.BlobParams blobParams = null;
                SAPbobsCOM.BlobTableKeySegment blobKeySeg = null;
                SAPbobsCOM.Blob blob = null;
                try
                {
                    rptLayout.Author = "CylaLia S.A";
                    rptLayout.Category = SAPbobsCOM.ReportLayoutCategoryEnum.rlcCrystal;
                    rptLayout.Name = doc.LayoutName;
                    rptLayout.TypeCode = rptTyp.TypeCode;
                    rptLayout.language = (int)doc.language;

                    newReportLayout = rptLayoutService.AddReportLayout(rptLayout);
                    if (doc.Default)
                    {
                        // The type is updated through the caller's service instance, and rptTyp is
                        // passed by ref so the caller keeps the updated object.
                        rptTyp.DefaultReportLayout = newReportLayout.LayoutCode;
                        typeService.UpdateReportType(rptTyp);
                    }
                    
                    // The template is stored as a blob in RDOC.Template, keyed by DocCode equal to
                    // the code the service has just assigned to the new layout.
                    blobParams = (BlobParams)cmpService.GetDataInterface(CompanyServiceDataInterfaces.csdiBlobParams);
                    blobParams.Table = "RDOC";
                    blobParams.Field = "Template";
                    blobKeySeg = blobParams.BlobTableKeySegments.Add();
                    blobKeySeg.Name = "DocCode";
                    blobKeySeg.Value = newReportLayout.LayoutCode;

                    // The whole RptFileName file is read into memory and sent as Base64 content.
                    using (System.IO.StreamReader sr = new System.IO.StreamReader(doc.RptFileName))
                    {
                        System.IO.Stream fs = sr.BaseStream;
                        int Length = (int)fs.Length;
                        byte[] buf = new byte[Length];
                        fs.Read(buf, 0, Length);
                        blob = (Blob)CylaLia.Core.Connection.ConnectionHolder.Company.GetCompanyService().GetDataInterface(CompanyServiceDataInterfaces.csdiBlob);
                        blob.Content = Convert.ToBase64String(buf, 0, Length);
                    }
                    cmpService.SetBlob(blobParams, blob);
                }
                finally
                {
                    Memory.ReleaseComObject(blob);
                    Memory.ReleaseComObject(blobKeySeg);
                    Memory.ReleaseComObject(blobParams);
                    Memory.ReleaseComObject(newReportLayout);
                    Memory.ReleaseComObject(rptLayout);
                    Memory.ReleaseComObject(rptLayoutService);
                    Memory.ReleaseComObject(cmpService);
                }
            }
            /// <summary>
            /// Finds the report type whose FRM_TYPE matches this table's FormTypeEx and returns the
            /// DocName values of its layouts in RDOC. Code receives the first matching type code;
            /// with no match, Code stays empty and the list is empty.
            /// </summary>
            private List<string> GetNames(out string Code)
            {
                Code = string.Empty;
                List<string> names = new List<string>();
                QueryManager recordSet = new QueryManager();
                recordSet.SimpleTableName = "RTYP";
                recordSet.SetSimpleResultFields(new string[] { "CODE" });
                recordSet.SetSimpleWhereFields(new string[] { "FRM_TYPE" });

                CTRecordset rs = recordSet.ExecuteSimpleParameters(Token, UdoTable.ReportType.FormTypeEx);
                if (rs.RecordCount == 0)
                {
                    rs.CleanMemory();
                    return names;
                }
                else
                {
                    Code = rs.Fields.Item(0).Value;
                    recordSet.SimpleTableName = "RDOC";
                    recordSet.SetSimpleResultFields(new string[] { "DocName" });
                    recordSet.SetSimpleWhereFields(new string[] { "TypeCode" });
                    rs = recordSet.ExecuteSimpleParameters(Token, Code);

                    while (!rs.EoF)
                    {
                        names.Add(rs.Fields.Item(0).Value);
                        rs.MoveNext();
                    }
                    rs.CleanMemory();
                    return names;

                }
            }
            /// <summary>
            /// Adds only the configured layouts whose names are not yet stored for the report type,
            /// then sets a default layout when the type has none.
            /// </summary>
            public void UpdateDocumentLayout()
            {
                SAPbobsCOM.ReportTypesService rptTypService = null;
                SAPbobsCOM.ReportTypeParams rptTypParams = null;
                SAPbobsCOM.ReportType rptTyp = null;
                SAPbobsCOM.CompanyService cmpService = null;
                try
                {
                    string Code = string.Empty;
                    List<string> names = GetNames(out Code);
                    // The query is deferred, so it is re-evaluated on each Contains call below.
                    // Because names does not change meanwhile, the result stays the same: with
                    // layouts A and B configured and only A stored, only B is added.
                    var toInstall = from p in UdoTable.ReportType.Layouts where !names.Contains(p.LayoutName) select p.LayoutName;
                    int InstallCount = toInstall.Count();

                    cmpService = CylaLia.Core.Connection.ConnectionHolder.Company.GetCompanyService();
                    rptTypService = cmpService.GetBusinessService(SAPbobsCOM.ServiceTypes.ReportTypesService) as SAPbobsCOM.ReportTypesService;
                    rptTypParams = (SAPbobsCOM.ReportTypeParams)rptTypService.GetDataInterface(SAPbobsCOM.ReportTypesServiceDataInterfaces.rtsReportTypeParams);
                    rptTypParams.TypeCode = Code;

                    rptTyp = rptTypService.GetReportType(rptTypParams);

                    foreach (var d in UdoTable.ReportType.Layouts)
                    {

                        if (toInstall.Contains(d.LayoutName))
                        {
                            AddNewDocumentLayout(d, ref rptTyp, ref rptTypService);
                        }

                    }
                    // Only the first layout flagged Default is considered. Its DocCode is looked
                    // up in RDOC by type code and name, so it works whether that layout was just
                    // added or already existed.
                    if (string.IsNullOrEmpty(rptTyp.DefaultReportLayout) && UdoTable.ReportType.Layouts.Any(p => (p.Default)))
                    {
                        var docInfo = UdoTable.ReportType.Layouts.FirstOrDefault(p => (p.Default));
                        if (docInfo != null)
                        {
                            var docCode = QueryManager.ExecuteSimpleQuery<string>(Token, "RDOC", "DocCode", new string[] { "TypeCode", "DocName" }, Code, docInfo.LayoutName);
                            if (!string.IsNullOrEmpty(docCode))
                            {
                                rptTyp.DefaultReportLayout = docCode;
                                rptTypService.UpdateReportType(rptTyp);
                            }

                        }
                    }

                }
                finally
                {
                    Memory.ReleaseComObject(rptTyp);
                    Memory.ReleaseComObject(rptTypParams);
                    Memory.ReleaseComObject(rptTypService);
                    Memory.ReleaseComObject(cmpService);
                }
            }
            /// <summary>
            /// Applies each child authorization through the per-item overload, then grants the
            /// signed-in user full permission on the top-level permission ID.
            /// </summary>
            public void UpdateDocumentAuthorization()
            {
                SAPbobsCOM.UserPermissionTree upt = null;
                SAPbobsCOM.Users users = null;

                try
                {
                    foreach (var d in UdoTable.Authorizations.Authorizations)
                        UpdateDocumentAuthorization(d);
                    users = CylaLia.Core.Connection.ConnectionHolder.Company.GetBusinessObject(SAPbobsCOM.BoObjectTypes.oUsers);
                    users.GetByKey(CylaLia.Core.Connection.ConnectionHolder.Company.UserSignature);
                    users.UserPermission.PermissionID = UdoTable.Authorizations.PermissionID;
                    users.UserPermission.Permission = BoPermission.boper_Full;
                    users.Update();
                }
                finally
                {
                    Memory.ReleaseComObject(upt);
                    Memory.ReleaseComObject(users);
                }
            }

            /// <summary>
            /// Adds the top-level permission node and re-creates each child node, keeping the user
            /// grants it already had. It then grants the current user full access and runs
            /// UpdateDocumentAuthorization.
            /// </summary>
            public void InstallDocumentAuthorization()
            {
                SAPbobsCOM.UserPermissionTree upt = null;
                SAPbobsCOM.Users users = null;
                SAPbobsCOM.UserPermission usrPerm = null;
                try
                {
                    upt = CylaLia.Core.Connection.ConnectionHolder.Company.GetBusinessObject(SAPbobsCOM.BoObjectTypes.oUserPermissionTree);
                    // These early returns leave through the finally block and skip the
                    // UpdateDocumentAuthorization call at the end of the method.
                    if (UdoTable.Authorizations == null)
                        return;
                    if (UdoTable.Authorizations.Authorizations == null)
                        return;

                    {
                        upt.PermissionID = UdoTable.Authorizations.PermissionID;
                        upt.Name = UdoTable.Authorizations.Name;
                        upt.Options = UdoTable.Authorizations.Option;

                        var addResult = upt.Add();
                        if (addResult != 0)
                        { }
                    }

                    foreach (var d in UdoTable.Authorizations.Authorizations)
                    {
                        // User grants for d are read before its node is removed, and they are
                        // written back by SetUserAuth once the node has been added again.
                        GetUserAuth(d);
                        // upt is loaded by d's PermissionID first, so this Remove acts on d's own
                        // node and never on the top-level node just added.
                        if (upt.GetByKey(d.PermissionID))
                            upt.Remove();
                        AddNewDocumentAuthorization(d);
                        SetUserAuth(d);
                    }

                    // The DI connection is reconnected before the Users object is fetched for the
                    // final grant.
                    CylaLia.Core.Connection.ConnectionHolder.UIDIConnection.ReconnectDI();
                    users = CylaLia.Core.Connection.ConnectionHolder.Company.GetBusinessObject(SAPbobsCOM.BoObjectTypes.oUsers); 
                    users.GetByKey(CylaLia.Core.Connection.ConnectionHolder.Company.UserSignature);
                    usrPerm = users.UserPermission;
                    usrPerm.PermissionID = UdoTable.Authorizations.PermissionID;
                    usrPerm.Permission = BoPermission.boper_Full;
                    users.Update();
                }
                finally
                {
                    Memory.ReleaseComObject(usrPerm);
                    Memory.ReleaseComObject(users);
                    Memory.ReleaseComObject(upt);
                }

                // Runs after the COM objects are released. It reapplies every child item, either
                // rebuilding it or rewriting its name, options and forms, and grants full access
                // again.
                UpdateDocumentAuthorization();
            }

            /// <summary>
            /// Builds a permission-tree node under ParentID with one form line per entry in
            /// FormType.
            /// </summary>
            private void AddNewDocumentAuthorization(DocumentAuthorizationInfo docAuthorizationInfo)
            {
                SAPbobsCOM.UserPermissionTree upt = null;
                SAPbobsCOM.UserPermissionForms upf = null;
                try
                {
                    upt = CylaLia.Core.Connection.ConnectionHolder.Company.GetBusinessObject(SAPbobsCOM.BoObjectTypes.oUserPermissionTree);
                    upt.PermissionID = docAuthorizationInfo.PermissionID;
                    upt.Name = docAuthorizationInfo.Name;
                    upt.Options = docAuthorizationInfo.Option;
                    upt.ParentID = docAuthorizationInfo.ParentID;
                    upf = upt.UserPermissionForms;
                    bool firstForm = true;
                    foreach (string s in docAuthorizationInfo.FormType)
                    {
                        if (!firstForm)
                            upf.Add();
                        firstForm = false;
                        upf.FormType = s;
                    }
                    int i = upt.Add();
                    if (i != 0)
                    { }
                }
                finally
                {
                    Memory.ReleaseComObject(upf);
                    Memory.ReleaseComObject(upt);
                }
            }
            /// <summary>
            /// Replaces UserAuthorizations with the USR3 rows for this permission ID, mapping
            /// UserLink to its one-letter Permission code.
            /// </summary>
            private void GetUserAuth(DocumentAuthorizationInfo docAuthorizationInfo)
            {
                QueryManager recordSet = new QueryManager();
                recordSet.SimpleTableName = "USR3";
                recordSet.SetSimpleWhereFields(new string[] { "PermId" });
                recordSet.SetSimpleResultFields(new string[] { "UserLink", "Permission" });
                using (CTRecordset rs = recordSet.ExecuteSimpleParameters(Token, docAuthorizationInfo.PermissionID))
                {
                    docAuthorizationInfo.UserAuthorizations.Clear();
                    while (!rs.EoF)
                    {
                        docAuthorizationInfo.UserAuthorizations.Add(rs.Fields.Item(0).Value, rs.Fields.Item(1).Value);
                        rs.MoveNext();
                    }
                }
            }
            /// <summary>
            /// Maps a stored one-letter permission code to BoPermission, and any unknown code maps
            /// to full permission; for example, "R" gives ReadOnly and "X" gives Full.
            /// </summary>
            private BoPermission GetPerm(string permision)
            {
                switch (permision)
                {
                    case "F":
                        return BoPermission.boper_Full;
                    case "N":
                        return BoPermission.boper_None;
                    case "R":
                        return BoPermission.boper_ReadOnly;
                    case "V":
                        return BoPermission.boper_Various;
                    case "U":
                        return BoPermission.boper_Undefined;
                    default:
                        return BoPermission.boper_Full;
                }
            }
            /// <summary>
            /// Writes each saved user grant back onto that user, using the company for Token rather
            /// than ConnectionHolder.Company.
            /// </summary>
            private void SetUserAuth(DocumentAuthorizationInfo docAuthorizationInfo)
            {


                SAPbobsCOM.Users oUserObj = (SAPbobsCOM.Users)CylaLia.Core.Connection.ConnectionHolder.GetCompany(Token).GetBusinessObject(SAPbobsCOM.BoObjectTypes.oUsers);
                try
                {
                    foreach (var d in docAuthorizationInfo.UserAuthorizations)
                    {

                        oUserObj.GetByKey(d.Key);
                        // Moves to the user's last permission line and reuses it if it has no
                        // PermissionID; otherwise a new line is appended.
                        oUserObj.UserPermission.SetCurrentLine(oUserObj.UserPermission.Count - 1);
                        if (!string.IsNullOrEmpty(oUserObj.UserPermission.PermissionID))
                            oUserObj.UserPermission.Add();
                        oUserObj.UserPermission.PermissionID =
                            docAuthorizationInfo.PermissionID;
                        oUserObj.UserPermission.Permission =
                            GetPerm(d.Value);
                        // A failed update is registered with the DI error text, and the loop
                        // continues with the next user.
                        if (oUserObj.Update() != 0)
                            CylaLia.Core.Exceptions.ExceptionHandler.RegisterError("Saving permission " + docAuthorizationInfo.PermissionID + " for user " + d.Key + " failed: " + CylaLia.Core.Connection.ConnectionHolder.GetCompany(Token).GetLastErrorDescription(), true);
                    }
                }
                finally
                {
                    Memory.ReleaseComObject(oUserObj);
                }
            }
            /// <summary>
            /// Brings one existing permission node in line with its description, either by
            /// rebuilding it or by editing it in place.
            /// </summary>
            private void UpdateDocumentAuthorization(DocumentAuthorizationInfo docAuthorizationInfo)
            {
                SAPbobsCOM.UserPermissionTree upt = null;
                SAPbobsCOM.UserPermissionForms upf = null;

                try
                {
                    upt = (UserPermissionTree)CylaLia.Core.Connection.ConnectionHolder.Company.GetBusinessObject(BoObjectTypes.oUserPermissionTree);
                    upt.GetByKey(docAuthorizationInfo.PermissionID);

                    // On reinstall the user grants are saved, the node is removed, added again,
                    // and the grants are restored. The return still passes through the finally
                    // block.
                    if (docAuthorizationInfo.reinstall)
                    {
                        GetUserAuth(docAuthorizationInfo);
                        upt.Remove();
                        AddNewDocumentAuthorization(docAuthorizationInfo);
                        SetUserAuth(docAuthorizationInfo);
                        return;
                    }


                    upt.Name = docAuthorizationInfo.Name;
                    upt.Options = docAuthorizationInfo.Option;


                    upf = upt.UserPermissionForms;
                    // All existing form lines are blanked first, so lines beyond the new list stay
                    // empty rather than keeping old form types.
                    for (int i = 0; i < upf.Count; i++)
                    {
                        upf.SetCurrentLine(i);
                        upf.FormType = string.Empty;
                    }

                    for (int i = 0; i < docAuthorizationInfo.FormType.Count; i++)
                    {
                        if (upf.Count == i)
                        {
                            upf.Add();
                        }
                        else
                        {
                            upf.SetCurrentLine(i);
                        }
                        upf.FormType = docAuthorizationInfo.FormType[i];
                    }

                    int result = upt.Update();

                    if (result != 0)
                    { }
                }
                finally
                {
                    Memory.ReleaseComObject(upf);
                    Memory.ReleaseComObject(upt);
                }
                

            }

            
        }
    }
