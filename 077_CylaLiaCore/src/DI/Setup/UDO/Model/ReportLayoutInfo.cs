/*
 * Registers Crystal report layouts with the SAP Business One DI API under a report type linked to
 * a menu entry. A caller fills the layout list and the type properties, then uses NeedInstall to
 * decide on Install or NeedUpdate to decide on Update. Install creates the report type and adds
 * every layout. Update adds only the layouts whose names are not yet stored for that type. Both
 * checks and Update find the existing type by its menu id in RTYP and its layout names in RDOC,
 * and AddNewLayout does the per-layout work for both paths, uploading each report file as a blob.
 */
using CylaLia.Core.Connection;
using CylaLia.Core.DI.Database;
using CylaLia.Core.DI.Tools;
using CylaLia.Core.Translations;
using SAPbobsCOM;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;


namespace CylaLia.Core.DI.Setup.UDO.Model
{
    public class ReportLayoutInfo

    {
        /// <summary>
        /// Layouts to register, matched against stored document names by LayoutName. If two entries
        /// share a LayoutName that is missing on the server, Update adds both.
        /// </summary>
        public List<DocumentLayoutInfo> Reportlayouts = new List<DocumentLayoutInfo>();
        /// <summary>
        /// Passed as the first argument of every QueryManager lookup in this class.
        /// </summary>
        public string Token { get; set; }
        public string ReportTypeName { get; set; }
        public string ReportAddonFormType { get; set; }
        /// <summary>
        /// Menu id used to find the report type's row in RTYP. When it is empty, both checks return
        /// false and Install creates the type without a menu.
        /// </summary>
        public string MenuUID { get; set; }


        /// <summary>
        /// Reads the report type code stored in RTYP for MenuUID, then lists the DocName of each
        /// RDOC row with that TypeCode. When no type row exists, the list comes back empty.
        /// </summary>
        private List<string> GetNames(out string Code)
        {
            Code = string.Empty;
            var names = new List<string>();
            var qm = new QueryManager();
            qm.SimpleTableName = "RTYP";
            qm.SetSimpleResultFields("CODE");
            qm.SetSimpleWhereFields("MNU_ID");
            var rs = qm.ExecuteSimpleParameters(Token, MenuUID);
            if (rs.RecordCount == 0)
            {
                rs.CleanMemory();
                return names;
            }

            // Only the first matching type row is used if several rows share the menu id.
            Code = rs.Fields.Item(0).Value;
            qm.SimpleTableName = "RDOC";
            qm.SetSimpleResultFields("DocName");
            qm.SetSimpleWhereFields("TypeCode");
            // Reuses the same QueryManager, switched to the RDOC table and its fields.
            rs = qm.ExecuteSimpleParameters(Token, Code);
            while (!rs.EoF)
            {
                names.Add(rs.Fields.Item(0).Value);
                rs.MoveNext();
            }
            rs.CleanMemory();
            return names;


        }

        /// <summary>
        /// Returns true when at least one configured layout name is absent from the stored names.
        /// For example, stored {A} and configured {A, B} leaves B, so the result is true. If the
        /// type itself is missing, the stored list is empty and any configured layout makes this
        /// true.
        /// </summary>
        public bool NeedUpdate()
        {

            try
            {
                if (ReportTypeName == null)
                    return false;
                if (string.IsNullOrEmpty(MenuUID))
                    return false;
                {
                    var names = GetNames(out _);
                    var defertToUpdate = Reportlayouts.Where(p => !names.Contains(p.LayoutName)).Select(p => p.LayoutName);

                    var count = defertToUpdate.Count();
                    if (count > 0)

                        return true;
                }
                return false;
            }          
            finally { }
        }

        /// <summary>
        /// Returns true only when no RTYP row matches MenuUID, meaning the report type has never
        /// been created. A null type name, a null layout list or an empty menu id returns false.
        /// </summary>
        public bool NeedInstall()
        {
            try
            {
                if (ReportTypeName == null)
                {
                    return false;
                }
                if (Reportlayouts == null)
                    return false;

                if (string.IsNullOrEmpty(MenuUID))
                    return false;
                var names = new List<string>();
                var qm = new QueryManager();
                qm.SimpleTableName = "RTYP";
                qm.SetSimpleResultFields("CODE");
                qm.SetSimpleWhereFields("MNU_ID");
                var rs = qm.ExecuteSimpleParameters(Token, MenuUID);
                if (rs.RecordCount == 0)
                {
                    rs.CleanMemory();
                    return true;
                }
                rs.CleanMemory();
                return false;
            }          
            finally { }
        }

        /// <summary>
        /// Creates the report type, reads it back, then adds every configured layout to it. Nothing
        /// here checks whether the type already exists, so callers rely on NeedInstall first.
        /// </summary>
        public void Install()
        {

            try
            {
                ReportTypesService reportTypesService = (ReportTypesService)ConnectionHolder.Company.GetCompanyService().GetBusinessService(ServiceTypes.ReportTypesService);
                ReportType reportDoc = (ReportType)reportTypesService.GetDataInterface(ReportTypesServiceDataInterfaces.rtsReportType);
                ReportTypeParams reportParams = null;
                try
                {
                    reportDoc.AddonName = "ProcessForce";
                    reportDoc.AddonFormType = ReportAddonFormType;
                    if (!string.IsNullOrEmpty(MenuUID))
                        reportDoc.MenuID = MenuUID;
                    // Falls back to the untranslated name when translation yields null or empty. A
                    // name with no entry for the current locale is stored as given.
                    string localizedTypeName = Translation.GetTranslatedMessageBasedOnLocalization(ReportTypeName);
                    if (string.IsNullOrEmpty(localizedTypeName))
                        reportDoc.TypeName = ReportTypeName;
                    else
                        reportDoc.TypeName = localizedTypeName;
                    reportParams = reportTypesService.AddReportType(reportDoc);
                    // Reading the type back through the returned params gives the object whose
                    // TypeCode and MenuID AddNewLayout copies into each layout.
                    reportDoc = reportTypesService.GetReportType(reportParams);
                    foreach (var doc in Reportlayouts)
                    {
                        AddNewLayout(doc, ref reportDoc, ref reportTypesService);
                    }
                }
                finally
                {
                    // The COM objects are released in finally, so they are freed even if adding
                    // the type or a layout throws.
                    Memory.ReleaseComObject(reportParams);
                    Memory.ReleaseComObject(reportDoc);
                    Memory.ReleaseComObject(reportTypesService);
                }
            }            
            finally { }
        }

        /// <summary>
        /// Adds only the layouts whose names are missing under the existing type, which is found
        /// through MenuUID.
        /// </summary>
        public void Update()
        {

            try
            {
                ReportTypesService reportTypesService = null;
                ReportTypeParams reportParams = null;
                ReportType reportDoc = null;
                try
                {
                    var names = GetNames(out var code);
                    // This query is deferred, so it is evaluated again on each Contains call
                    // below. Because names does not change afterwards, every evaluation gives the
                    // same result.
                    var defertToUpdate = Reportlayouts.Where(p => !names.Contains(p.LayoutName)).Select(p => p.LayoutName);
                    var count = defertToUpdate.Count();

                    reportTypesService = ConnectionHolder.Company.GetCompanyService().GetBusinessService(ServiceTypes.ReportTypesService) as ReportTypesService;

                    reportParams = (ReportTypeParams)reportTypesService.GetDataInterface(ReportTypesServiceDataInterfaces.rtsReportTypeParams);
                    reportParams.TypeCode = code;



                    reportDoc = reportTypesService.GetReportType(reportParams);
                    foreach (var doc in Reportlayouts)
                    {
                        // For example, stored {A} and configured {A, B} adds only B.
                        if (defertToUpdate.Contains(doc.LayoutName))
                        {
                            AddNewLayout(doc, ref reportDoc, ref reportTypesService);
                        }
                    }
                }
                finally
                {
                    Memory.ReleaseComObject(reportDoc);
                    Memory.ReleaseComObject(reportParams);
                    Memory.ReleaseComObject(reportTypesService);
                }
            }            
            finally { }
        }
        /// <summary>
        /// Function for adding new report layout to SAP Server. 
        /// </summary>
        /// <param name="doc">Report path,Layout Name,Locale code and default </param>
        /// <param name="rptTyp">Report Type Object</param>
        private void AddNewLayout(DocumentLayoutInfo doc, ref ReportType rptTyp, ref ReportTypesService typeService)
        {
            // Creates one Crystal layout under rptTyp, uploads its report file and, if the entry
            // is marked default, makes it the type's default layout. It needs rptTyp to already
            // carry a TypeCode, which Install and Update obtain before calling.
            ReportLayoutsService layoutsService = (ReportLayoutsService)ConnectionHolder.Company.GetCompanyService().GetBusinessService(ServiceTypes.ReportLayoutsService);
            ReportLayout layout = (ReportLayout)layoutsService.GetDataInterface(ReportLayoutsServiceDataInterfaces.rlsdiReportLayout);
            ReportLayoutParams layoutParams = null;
            BlobParams lblob = null;
            BlobTableKeySegment locs = null;
            Blob lblock = null;
            CompanyService lCompanyService = null;

            try
            {
                layout.Author = "CylaLia S.A";
                layout.Category = ReportLayoutCategoryEnum.rlcCrystal;
                layout.Name = doc.LayoutName;
                layout.TypeCode = rptTyp.TypeCode;
                layout.language = (int)doc.language;

                // When the type has a menu id, the layout is attached to that menu; otherwise it
                // is added without a menu entry.
                if (!string.IsNullOrEmpty(rptTyp.MenuID))
                {
                    layoutParams = layoutsService.AddReportLayoutToMenu(layout, rptTyp.MenuID);
                }
                else
                {
                    layoutParams = layoutsService.AddReportLayout(layout);
                }

                // The blob key points at the RDOC row just created, with DocCode set to the new
                // layout code, so the file lands in that row's Template field.
                lblob = (BlobParams)ConnectionHolder.Company.GetCompanyService().GetDataInterface(CompanyServiceDataInterfaces.csdiBlobParams);
                lblob.Table = "RDOC";
                lblob.Field = "Template";
                locs = lblob.BlobTableKeySegments.Add();
                locs.Name = "DocCode";
                locs.Value = layoutParams.LayoutCode;

                // Reads the whole file into memory. A missing path throws here, after the layout
                // row has already been added.
                FileStream fileStream = new FileStream(doc.RptFileName, FileMode.Open, FileAccess.Read);
                int size = (int)fileStream.Length;
                byte[] bytes = new byte[size];
                fileStream.Read(bytes, 0, size);
                fileStream.Dispose();
                lblock = (Blob)ConnectionHolder.Company.GetCompanyService().GetDataInterface(CompanyServiceDataInterfaces.csdiBlob);
                // SetBlob receives the content as a Base64 string of the file bytes.
                lblock.Content = Convert.ToBase64String(bytes, 0, size);
                lCompanyService = ConnectionHolder.Company.GetCompanyService();
                lCompanyService.SetBlob(lblob, lblock);
                // Setting the default updates the type at once, so when several entries are marked
                // default, the last one added wins.
                if (doc.Default)
                {
                    rptTyp.DefaultReportLayout = layoutParams.LayoutCode;
                    typeService.UpdateReportType(rptTyp);
                }
            }
            finally
            {
                // Released in finally so each call frees its own service and data objects, even
                // when the upload or the type update throws.
                Memory.ReleaseComObject(lCompanyService);
                Memory.ReleaseComObject(lblock);
                Memory.ReleaseComObject(locs);
                Memory.ReleaseComObject(lblob);
                Memory.ReleaseComObject(layoutParams);
                Memory.ReleaseComObject(layout);
                Memory.ReleaseComObject(layoutsService);
            }
        }

        public void UpdateDocuemntLayout()
        {

            try
            {
            }
            finally { }
        }




    }
}
