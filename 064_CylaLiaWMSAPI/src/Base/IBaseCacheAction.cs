/*
 * A command on a cached object that can be checked, executed and undone.
 */
using CylaLia.WMS.API.Model;

namespace CylaLia.WMS.API.Base
{
    public interface IBaseCacheAction
    {
        IBaseCacheObject Model { get; }

        bool CanExecute();

        bool CanUndo();

        void Execute();
        void Undo();
    }
}
