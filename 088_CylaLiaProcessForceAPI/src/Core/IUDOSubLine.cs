/*
 * A sub-line collection with a count, add, remove and selection of the current line.
 */
namespace CylaLia.ProcessForce.API.Core
{
    public interface IUDOSubLine
    {
        int Count { get; }

        void Add();

        void Remove();

        void SetCurrentLine(int position);


    }
}
