/*
 * Provides overridable hooks that run around table, UDO and table-key updates, plus a routine that
 * registers a report type and its document layouts through the company's report-types service. The
 * base hooks do nothing, so subclasses override only the steps they need. InstallDocumentLayout
 * reads its connection from Token and its report definition from UdoTable, so both must be set
 * first.
 */
namespace CylaLia.Core2.DI.Setup.UDO.Model
{
    using System;
    using CylaLia.Core2.Connection;
    using CylaLia.Core2.DI.Tools;
    using CylaLia.BaseLayer.DI;
    using CylaLia.Core2.DI;
    using CylaLia.Core2.DI.Setup.UDO;
    using Translations; 

    public abstract partial class UDOManager
    {
        public virtual void AfterUpdateTable(double current_version, double Final_Version, object Obj)
        {
            // Place for extensions
        }

        /// <summary>
        /// Returns a fresh non-null object by default, unlike BeforeUpdateTableKeys, which returns
        /// null.
        /// </summary>
        public virtual object BeforeUpdateUdo(double current_version, double Final_Version)
        {
            // Place for extensions
            return new object();
        }


        public virtual void AfterUpdateUDO(double current_version, double Final_Version, object Obj)
        {
        }

        public virtual void AfterUpdateTableKeys(double current_version, double Final_Version, object Obj)
        {
        }
        
        public virtual object BeforeUpdateTableKeys(double current_version, double Final_Version)
        {
            return null;
        }
        
        public void InstallDocumentLayout()
        {
            CylaLia.BaseLayer.DI.CompanyService company = ConnectionHolder.GetCompany(this.Token).GetCompanyService();
            CylaLia.BaseLayer.DI.ReportTypesService reportTypesService = (CylaLia.BaseLayer.DI.ReportTypesService) company.GetBusinessService(ServiceTypes.ReportTypesService);
            CylaLia.BaseLayer.DI.ReportType reportType = (CylaLia.BaseLayer.DI.ReportType) reportTypesService.GetDataInterface(ReportTypesServiceDataInterfaces.rtsReportType);
            CylaLia.BaseLayer.DI.ReportTypeParams newRepTypeParam = null;
            try
            {
                reportType.AddonName = "ProcessForce";
                reportType.AddonFormType = this.UdoTable.ReportType.FormTypeEx;
                // Falls back to the untranslated name when the localized lookup yields null or
                // empty text.
                var reportTypename = Translation.GetTranslatedMessageBasedOnLocalization(this.Token,this.UdoTable.ReportType.ReportTypeName);
                if (String.IsNullOrEmpty(reportTypename))
                    reportType.TypeName = this.UdoTable.ReportType.ReportTypeName;
                else
                    reportType.TypeName = reportTypename;
                // Adding returns only the key params, so the report type is reloaded through them
                // and layouts attach to the stored record rather than the unsaved template.
                newRepTypeParam = (ReportTypeParams) reportTypesService.AddReportType(reportType);
                reportType = (ReportType) reportTypesService.GetReportType(newRepTypeParam);
                
                foreach (var layoutInfo in this.UdoTable.ReportType.Layouts)
                {
                    // Passed by ref, so the helper may replace these objects, and the finally
                    // block releases whatever they hold afterwards.
                    AddNewDocumentLayout((DocumentLayoutInfo) layoutInfo, ref reportType, ref reportTypesService);
                }
            }
            finally
            {
                // Runs in finally so COM objects are freed even when adding fails; newRepTypeParam
                // is still null if AddReportType threw.
                Memory.ReleaseComObject(newRepTypeParam);
                Memory.ReleaseComObject(reportType);
                Memory.ReleaseComObject(reportTypesService);
                Memory.ReleaseComObject(company);
            }
        }
    }
}
