/*
 * Declares a set of child rows addressed by a dynamic string indexer, with insert and delete by
 * position, a current line chosen by SetCurrentLine, and a read-only U_LineNum marked as the
 * master key.
 */
using CylaLia.AppEngine.DataAnnotations;

namespace CylaLia.ProcessForce.API.Core
{
    public interface IUDOChildBean
    {
        dynamic this[string propName] { get; set; }

        [AppEnginePropertyIgnore]
        int Count { get; }

        [AppEnginePropertyIgnore]
        IUDFItems UDFItems { get; }

        int AddRowAtPos(int pos);

        int DelRowAtPos(int pos);

        int Add();

        void SetCurrentLine(int LineNum);

        [AppEngine.DataAnnotations.AppEnginePropertyIgnore]
        IUDOChildBean CurrentChild { get; }

        [AppEnginePropertyAttribute(IsMasterKey = true)]
        int U_LineNum { get; }

        void Clear();
    }
}
