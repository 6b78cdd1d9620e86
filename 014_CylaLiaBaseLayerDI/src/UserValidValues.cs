using System;

namespace CylaLia.BaseLayer.DI
{
    /// <summary>
    /// Line collection of valid values; FieldValue applies to the line chosen with SetCurrentLine.
    /// </summary>
    [SAP]
    public interface UserValidValues : IDisposable, IBaseSap
    {
        int Count { get; }
        UserFields UserFields { get; }
        string FieldValue { get; set; }
        void Add();
        void SetCurrentLine(int LineNum);
    }
}
