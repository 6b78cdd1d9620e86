/*
 * Base for undoable actions on a cached model: the model is attached only through the internal
 * SetModel, subclasses must supply Execute and Undo, and both guards allow running by default.
 */
namespace CylaLia.WMS.API.Base
{
    public abstract class BaseCacheAction : IBaseCacheAction
    {
        public IBaseCacheObject Model { get; private set; }
        internal void SetModel(IBaseCacheObject cacheObject)
        {
            Model = cacheObject;
        }
        public string Token { get; set; }
        public bool IsHana { get; set; }
        public abstract void Execute();
        public virtual bool CanExecute()
        {
            return true;
        }
        public abstract void Undo();

        public virtual bool CanUndo()
        {
            return true;
        }


        
    }
}
