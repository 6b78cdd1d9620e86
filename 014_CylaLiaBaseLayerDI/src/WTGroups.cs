using System;

namespace CylaLia.BaseLayer.DI
{
    /// <summary>
    /// Read-only line collection. Every amount below applies to the line chosen with
    /// SetCurrentLine, and nothing is settable.
    /// </summary>
    [SAP]
    public interface WTGroups : IDisposable, IBaseSap
    {
        int Count { get; }
        DocsInWTGroups DocsInWTGroups { get; }
        int WhtAbsId { get; }
        double Percent { get; }
        void SetCurrentLine(int LineNum);
        double SumVATAmount { get; }
        double SumDocTotal { get; }
        double SumBaseAmount { get; }
        double SumAccumulatedAmount { get; }
        double SumPerceptAmount { get; }
    }
}
