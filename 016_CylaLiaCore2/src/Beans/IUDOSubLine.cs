/*
 * Counts, adds and removes sub-lines, and selects the current one by position.
 */
namespace CylaLia.Core2.Beans
{
    public interface IUDOSubLine
    {
        int Count { get; }
        void Add();
        void Remove();
        void SetCurrentLine(int position);
    }
}
