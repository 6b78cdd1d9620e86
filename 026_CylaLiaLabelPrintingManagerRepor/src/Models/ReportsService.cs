/*
 * Keeps report records in one in-memory list that lives as long as the service instance. Items are
 * appended in call order, Retrieve hands out that list, and Clean empties it.
 */
namespace CylaLia.LabelPrinting.Manager.Reports.Models
{
    using CylaLia.LabelPrinting.API.Models;
    using CylaLia.LabelPrinting.Core.Database.Models;
    using System.Collections.Generic;
    using System.ComponentModel.Composition;

    public interface IReportsService
    {
        void AddAnItem(BaseModel<ReportFileTR> tr);

        List<BaseModel<ReportFileTR>> Retrieve();

        void Clean();
    }

    [Export(typeof(IReportsService))]
    public class ReportsService : IReportsService
    {
        public List<BaseModel<ReportFileTR>> baseList { get; set; }

        public ReportsService()
        {
            baseList = new List<BaseModel<ReportFileTR>>();
        }

        public void AddAnItem(BaseModel<ReportFileTR> tr)
        {
            baseList.Add(tr);
        }

        public List<BaseModel<ReportFileTR>> Retrieve()
        {
            // The live list itself is returned, so a caller's changes, and any later Clean, show
            // up for every holder of it.
            return baseList;
        }

        public void Clean()
        {
            baseList.Clear();
        }
    }
}
