/*
 * Describes one report type and its layout files, and registers them through the company's report
 * type and layout services. A caller sets Token, ReportTypeName, MenuUID and the layout list, then
 * uses NeedInstall or NeedUpdate to choose between Install and Update. Both checks and Update find
 * the type by its menu ID in RTYP; NeedUpdate and Update also read the layout names RDOC already
 * holds for that type code. Install creates the type first; Install and Update then pass each
 * layout to add to AddNewLayout, which creates the layout record, uploads its file as a blob and
 * may make it the type's default.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.Core2.Connection;
using CylaLia.Core2.DI.Database;
using CylaLia.Core2.DI.Tools;
using CylaLia.Core2.Translations;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
namespace CylaLia.Core2.DI.Setup.UDO.Model
{
    public class ReportLayoutInfo
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _Token;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _ReportTypeName;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _ReportAddonFormType;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _MenuUID;
        /// <summary>
        /// Layouts to register under this type; each LayoutName is compared with the DocName values
        /// already in RDOC to find the missing ones.
        /// </summary>
        public List<DocumentLayoutInfo> Reportlayouts = new List<DocumentLayoutInfo>();
        /// <summary>
        /// Passed to every query and to ConnectionHolder.GetCompany, so it selects the company
        /// connection that all lookups and writes use.
        /// </summary>
        public string Token
        {
            get
            {
                return _Token;
            }
            set
            {
                _Token = value;
            }
        }
        public string ReportTypeName
        {
            get
            {
                return _ReportTypeName;
            }
            set
            {
                _ReportTypeName = value;
            }
        }
        public string ReportAddonFormType
        {
            get
            {
                return _ReportAddonFormType;
            }
            set
            {
                _ReportAddonFormType = value;
            }
        }
        public string MenuUID
        {
            get
            {
                return _MenuUID;
            }
            set
            {
                _MenuUID = value;
            }
        }
        /// <summary>
        /// Finds the type code for MenuUID in RTYP and returns the layout names stored in RDOC
        /// under that code. Only the first matching RTYP row's CODE is used.
        /// </summary>
        private List<string> GetNames(out string Code)
        {
            Code = string.Empty;
            List<string> names = new List<string>();
            QueryManager qm = new QueryManager();
            qm.SimpleTableName = "RTYP";
            qm.SetSimpleResultFields("CODE");
            qm.SetSimpleWhereFields("MNU_ID");
            CTRecordset rst = qm.ExecuteSimpleParameters(Token, MenuUID);
            // No matching type means nothing can be stored under it, so the RDOC query is skipped
            // and Code stays empty.
            if (rst.RecordCount == 0)
            {
                rst.CleanMemory();
                return names;
            }
            Code = rst.Fields.Item(0).Value;
            // The same QueryManager is reused; table, result field and where field are all reset
            // before the second query.
            qm.SimpleTableName = "RDOC";
            qm.SetSimpleResultFields("DocName");
            qm.SetSimpleWhereFields("TypeCode");
            rst = qm.ExecuteSimpleParameters(Token, Code);
            while (!rst.EoF)
            {
                names.Add(rst.Fields.Item(0).Value);
                rst.MoveNext();
            }
            rst.CleanMemory();
            return names;
        }
        /// <summary>
        /// Returns true when at least one entry of Reportlayouts has a LayoutName absent from RDOC
        /// for this type. Example: RDOC holds A and B, Reportlayouts lists A, B and C; C is
        /// missing, the count is 1, so the result is true. If the type isn't registered, names is
        /// empty, so any non-empty layout list yields true.
        /// </summary>
        public bool NeedUpdate()
        {
            // Without a type name or menu ID there is nothing to match, so no update is reported.
            if (ReportTypeName == null)
                return false;
            if (string.IsNullOrEmpty(MenuUID))
                return false;
            try
            {
                var names = GetNames(out string Code);
                var lst = Reportlayouts.Where(p => !names.Contains(p.LayoutName)).Select(p => p.LayoutName);
                return lst.Count() != 0;
            }
            finally
            {
            }
        }
        /// <summary>
        /// Returns true only when no RTYP row matches MenuUID; it does not compare the layouts
        /// themselves.
        /// </summary>
        public bool NeedInstall()
        {
            if (ReportTypeName == null)
                return false;
            if (Reportlayouts == null)
                return false;
            if (string.IsNullOrEmpty(MenuUID))
                return false;
            List<string> names = new List<string>();
            bool needinstall;
            QueryManager qm = new QueryManager();
            qm.SimpleTableName = "RTYP";
            qm.SetSimpleResultFields("CODE");
            qm.SetSimpleWhereFields("MNU_ID");
            CTRecordset rst = qm.ExecuteSimpleParameters(Token, MenuUID);
            if (rst.RecordCount == 0)
            {
                rst.CleanMemory();
                needinstall = true;
            }
            else
            {
                rst.CleanMemory();
                needinstall = false;
            }
            return needinstall;
        }
        /// <summary>
        /// Creates a new report type from the current properties and then adds every layout in
        /// Reportlayouts to it. It does not itself check whether the type already exists;
        /// NeedInstall answers that.
        /// </summary>
        public void Install()
        {
            CylaLia.BaseLayer.DI.ReportTypesService oReportTypes = (CylaLia.BaseLayer.DI.ReportTypesService)ConnectionHolder.GetCompany(Token).GetCompanyService().GetBusinessService(CylaLia.BaseLayer.DI.ServiceTypes.ReportTypesService);

            CylaLia.BaseLayer.DI.ReportType oReportTypeParam = (CylaLia.BaseLayer.DI.ReportType)oReportTypes.GetDataInterface(CylaLia.BaseLayer.DI.ReportTypesServiceDataInterfaces.rtsReportType);
            CylaLia.BaseLayer.DI.ReportTypeParams ReportTypeParams = null;

            try
            {
                oReportTypeParam.AddonName = "ProcessForce";
                oReportTypeParam.AddonFormType = ReportAddonFormType;
                // MenuID is set only when given; AddNewLayout reads it back to decide whether each
                // layout is also attached to that menu.
                if (!string.IsNullOrEmpty(MenuUID))
                    oReportTypeParam.MenuID = MenuUID;
                //**TRANSLATE**//

                string translation = Translation.GetTranslatedMessageBasedOnLocalization(Token, ReportTypeName);
                // Falls back to the raw ReportTypeName when no localized text is found.
                if (string.IsNullOrEmpty(translation))
                    oReportTypeParam.TypeName = ReportTypeName;
                else
                    oReportTypeParam.TypeName = translation;

                ReportTypeParams = oReportTypes.AddReportType(oReportTypeParam);
                // The type is re-read with the returned key so the object carries the assigned
                // TypeCode that AddNewLayout writes into each layout.
                oReportTypeParam = oReportTypes.GetReportType(ReportTypeParams);

                foreach (var doc in Reportlayouts)
                {
                    AddNewLayout(doc, ref oReportTypeParam, ref oReportTypes);
                }

            }
            finally
            {
                // Runs even if adding the type or a layout throws, so the service objects are
                // released either way.
                Memory.ReleaseComObject(ReportTypeParams);
                Memory.ReleaseComObject(oReportTypeParam);
                Memory.ReleaseComObject(oReportTypes);
            }
        }
        /// <summary>
        /// Adds to an existing report type only those layouts whose names are not yet in RDOC. The
        /// type is fetched by the Code that GetNames found for MenuUID.
        /// </summary>
        public void Update()
        {
            CylaLia.BaseLayer.DI.ReportTypesService oReportTypes = null;
            CylaLia.BaseLayer.DI.ReportTypeParams oReportTypeParam = null;
            CylaLia.BaseLayer.DI.ReportType oReportTypeParam1 = null;

            try
            {
                var names = GetNames(out string Code);
                // lst is a deferred LINQ query: Count() and each Contains in the loop below run
                // the filter again over names, which this method doesn't change.
                var lst = Reportlayouts.Where(p => !names.Contains(p.LayoutName)).Select(p => p.LayoutName);
                int cnt = lst.Count();
                oReportTypes = ConnectionHolder.GetCompany(Token).GetCompanyService().GetBusinessService(CylaLia.BaseLayer.DI.ServiceTypes.ReportTypesService) as CylaLia.BaseLayer.DI.ReportTypesService;
                oReportTypeParam = (CylaLia.BaseLayer.DI.ReportTypeParams)oReportTypes.GetDataInterface(CylaLia.BaseLayer.DI.ReportTypesServiceDataInterfaces.rtsReportTypeParams);
                oReportTypeParam.TypeCode = Code;
                oReportTypeParam1 = oReportTypes.GetReportType(oReportTypeParam);
                foreach (var doc in Reportlayouts)
                {
                    //check if that report is in the list of that type
                    if (lst.Contains(doc.LayoutName))
                    {
                        AddNewLayout(doc, ref oReportTypeParam1, ref oReportTypes);
                    }
                }
            }
            finally
            {
                Memory.ReleaseComObject(oReportTypeParam1);
                Memory.ReleaseComObject(oReportTypeParam);
                Memory.ReleaseComObject(oReportTypes);
            }
        }
        /// <summary>
        /// Creates one layout record under rptTyp, then stores the file at doc.RptFileName as the
        /// RDOC Template blob keyed by the new layout's DocCode. rptTyp must already carry a
        /// TypeCode.
        /// </summary>
        private void AddNewLayout(DocumentLayoutInfo doc, ref CylaLia.BaseLayer.DI.ReportType rptTyp, ref CylaLia.BaseLayer.DI.ReportTypesService typeService)
        {
            var reportLayouts = (CylaLia.BaseLayer.DI.ReportLayoutsService)ConnectionHolder.GetCompany(Token).GetCompanyService().GetBusinessService(CylaLia.BaseLayer.DI.ServiceTypes.ReportLayoutsService);
            var rstDoc = (CylaLia.BaseLayer.DI.ReportLayout)reportLayouts.GetDataInterface(CylaLia.BaseLayer.DI.ReportLayoutsServiceDataInterfaces.rlsdiReportLayout);
            CylaLia.BaseLayer.DI.ReportLayoutParams oDoc = null;
            CylaLia.BaseLayer.DI.BlobParams oParam = null;
            CylaLia.BaseLayer.DI.BlobTableKeySegment segment = null;
            CylaLia.BaseLayer.DI.Blob oBlob = null;
            CylaLia.BaseLayer.DI.CompanyService service = null;

            try
            {
                //Add new RD
                rstDoc.Author = "CylaLia S.A";
                rstDoc.Category = CylaLia.BaseLayer.DI.ReportLayoutCategoryEnum.rlcCrystal;
                rstDoc.Name = doc.LayoutName;
                rstDoc.TypeCode = rptTyp.TypeCode;
                // A non-empty MenuID attaches the new layout to that menu as it is added;
                // otherwise it is added without a menu.
                if (!string.IsNullOrEmpty(rptTyp.MenuID))
                {
                    oDoc = reportLayouts.AddReportLayoutToMenu(rstDoc, rptTyp.MenuID);
                }
                else
                {
                    oDoc = reportLayouts.AddReportLayout(rstDoc);
                }

                // prepare a set blob command
                oParam = (CylaLia.BaseLayer.DI.BlobParams)ConnectionHolder.GetCompany(Token).GetCompanyService().GetDataInterface(CylaLia.BaseLayer.DI.CompanyServiceDataInterfaces.csdiBlobParams);
                oParam.Table = "RDOC";
                oParam.Field = "Template";
                segment = oParam.BlobTableKeySegments.Add();
                segment.Name = "DocCode";
                // The blob key is the LayoutCode returned by the add call, so the layout must be
                // added before this step.
                segment.Value = oDoc.LayoutCode;

                // read the file content
                FileStream fs = new FileStream(doc.RptFileName, FileMode.Open, FileAccess.Read);
                // The file length is cast to int to size a single buffer holding the whole file.
                int count = (int)fs.Length;
                byte[] content = new byte[count];
                fs.Read(content, 0, count);
                fs.Dispose();

                //save the converted buffer to cr
                oBlob = (CylaLia.BaseLayer.DI.Blob)ConnectionHolder.GetCompany(Token).GetCompanyService().GetDataInterface(CylaLia.BaseLayer.DI.CompanyServiceDataInterfaces.csdiBlob);
                // The blob content is handed over as a Base64 string of the file bytes.
                oBlob.Content = Convert.ToBase64String(content, 0, count);
                service = ConnectionHolder.GetCompany(Token).GetCompanyService();
                service.SetBlob(oParam, oBlob);

                //set default report layout
                if (doc.Default)
                {
                    // UpdateReportType persists the new default; if several layouts are marked
                    // Default, the last one processed is the one kept.
                    rptTyp.DefaultReportLayout = oDoc.LayoutCode;
                    typeService.UpdateReportType(rptTyp);
                }
            }
            finally
            {
                // Releases every service and data object obtained here, also when a step above
                // throws.
                Memory.ReleaseComObject(service);
                Memory.ReleaseComObject(oBlob);
                Memory.ReleaseComObject(segment);
                Memory.ReleaseComObject(oParam);
                Memory.ReleaseComObject(oDoc);
                Memory.ReleaseComObject(rstDoc);
                Memory.ReleaseComObject(reportLayouts);
            }
        }
        public void UpdateDocuemntLayout()
        {
        }
    }
}
