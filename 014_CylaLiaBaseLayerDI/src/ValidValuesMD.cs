using System;

namespace CylaLia.BaseLayer.DI
{
    /// <summary>
    /// Editable line collection; Value, Description and Delete apply to the line chosen with
    /// SetCurrentLine.
    /// </summary>
    [SAP]
    public interface ValidValuesMD : IDisposable, IBaseSap
    {
        int Count { get; }
        string Value { get; set; }
        string Description { get; set; }
        void Add();
        void SetCurrentLine(int LineNum);
        void Delete();
    }
}
