/*
 * Base for COM bridge wrappers: the public Dispose runs the overridable Dispose(true), then
 * suppresses finalization, so subclasses put their release work in the override.
 */
using System;

namespace CylaLia.SAP.BaseCom
{
    internal abstract class BaseCOMBridge : IDisposable
    {
        internal BaseCOMBridge()
        {
        }

        protected virtual void Dispose(bool flag)
        {
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
