/*
 * Enhanced form columns held as lines. ColumnNumber and ChildNumber are settable here, unlike
 * ColumnNumber in the find-columns type, and each column has ColumnIsUsed and Editable flags.
 */
namespace CylaLia.BaseLayer.DI
{
    using System;

    [SAP]
    public interface UserObjectMD_EnhancedFormColumns : IDisposable, IBaseSap
    {
        void Add();
        string Code { get; }
        int ColumnNumber { get; set; }
        int ChildNumber { get; set; }
        string ColumnAlias { get; set; }
        string ColumnDescription { get; set; }
        BoYesNoEnum ColumnIsUsed { get; set; }
        int Count { get; }
        BoYesNoEnum Editable { get; set; }
        void SetCurrentLine(int LineNum);
    }
}
