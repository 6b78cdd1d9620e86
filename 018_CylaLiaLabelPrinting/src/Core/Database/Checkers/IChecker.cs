using CylaLia.LabelPrinting.API.Checkers.Interfaces;

namespace CylaLia.LabelPrinting.Core.Database.Checkers
{
    /// <summary>
    /// The whole check chain of a request: company, printer, templates, parameters, results and their
    /// report counterparts (GeneralChecker joins them).
    /// </summary>
    public interface IChecker : ICompanyChecker, IPrinterChecker, ITemplateChecker, IParameterChecker, IReportChecker,
        IResultChecker, IReportTemplateChecker, IReportResultChecker
    {
    }
}
