/*
 * Form columns held as lines: FormColumnNumber is get-only but SonNumber is settable, the reverse
 * of the child-table type, where SonNumber cannot be set.
 */
namespace CylaLia.BaseLayer.DI
{
    using System;

    [SAP]
    public interface UserObjectMD_FormColumns : IDisposable, IBaseSap
    {
        void Add();
        string FormColumnAlias { get; set; }
        string FormColumnDescription { get; set; }
        int FormColumnNumber { get; }
        int SonNumber { get; set; }
        int Count { get; }
        string Code { get; }
        BoYesNoEnum Editable { get; set; }
        void SetCurrentLine(int LineNum);
    }
}
