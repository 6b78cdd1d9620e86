/*
 * Business model for report-file records whose validation depends on the transaction. A Print
 * needs a printer code and a template code, and any other transaction needs a file name and a
 * template code. The data-event overrides only call the base class.
 */
using CylaLia.LabelPrinting.API.Services.DbServices;
using CylaLia.LabelPrinting.Core;
using Models = CylaLia.LabelPrinting.Core.Database.Models;
using System.Resources;

namespace CylaLia.LabelPrinting.API.Models
{
    public class ReportFileBM:BaseModel<Core.Database.Models.ReportFileTR>
    {
        #region Constructors
        public ReportFileBM(IDbService dbService)
            : base(dbService)
        {

        }

        public ReportFileBM(IDbService dbService,Core.Database.Models.ReportFileTR entity) 
            : base(dbService,entity)
        {
            
        }
        #endregion

        #region BaseModel implementation
        public override bool ValidateData(CylaLia.LabelPrinting.Core.BModel.TransactionType type)
        {
            // Print returns early, so FileName is not checked when printing and PrinterCode is not
            // checked otherwise.
            if (type == CylaLia.LabelPrinting.Core.BModel.TransactionType.Print)
            {
                if (string.IsNullOrEmpty(this.TDT.PrinterCode) ||
                    string.IsNullOrEmpty(this.TDT.TemplateCode))
                    return false;
                return true;
            }

            // Null and empty strings both count as missing, so a FileName of "" fails validation.
            if (string.IsNullOrEmpty(this.TDT.FileName) ||
                string.IsNullOrEmpty(this.TDT.TemplateCode))
                return false;
            return true;
        }

        public override void DataLoaded()
        {
            base.DataLoaded();
        }

        public override void DataRemoved()
        {
            base.DataRemoved();
        }

        public override void DataAdded()
        {
            base.DataAdded();
        }

        public override void DataUpdated()
        {
            base.DataUpdated();
        }
        #endregion
    }
}
