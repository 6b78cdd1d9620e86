/*
 * Wraps a SAP COM object so it can be swapped for a fresh one and released along with a tree of
 * child bridges. The constructor looks up rebuild settings by the runtime class name. Execute and
 * Rebuild push a new underlying object through the hook delegates, then recurse into each
 * registered child, which gets its new object from its descriptor. Dispose walks the same child
 * list and releases the children before the subclass's DisposeImp runs.
 */
using NLog;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.SAP.BaseCom
{
    public abstract class BaseCOMBridge : IDisposable
    {
        private static Logger _logger = LogManager.GetLogger("CylaLia.SAP");

        private bool _disposed;
        /// <summary>
        /// May be null, in which case nothing is excluded and the default rebuild is used.
        /// </summary>
        private CylaLiaSapDecriptor TypesToRebuild;
        protected List<DisposeDecriptor> disposables;

        public Action<dynamic, BaseCOMBridge> InjectedRebuild;
        public Action<dynamic, BaseCOMBridge> BeforeRebuid;
        public Action<dynamic, BaseCOMBridge> AfterRebuid;

        public BaseCOMBridge()
        {
            disposables = new List<DisposeDecriptor>();
            TypesToRebuild = COMReleaseManager.GetRebuildInfo(this.GetType().Name);
            // A descriptor's own rebuild delegate takes precedence over the shared
            // COMReleaseManager routine.
            if (TypesToRebuild?.InjectedRebuild != null)
                InjectedRebuild = TypesToRebuild.InjectedRebuild;
            else
            {
                InjectedRebuild = (newObject, oldObject) =>
                {
                    COMReleaseManager.CommonInjectedRebuild(newObject, oldObject);
                };
            }
        }

        public abstract void DisposeImp();

        public void Execute(dynamic newObject, string methodName = null)
        {
            // A null methodName never matches, so unnamed calls always rebuild. A listed name
            // skips the whole rebuild, children included.
            if (!(TypesToRebuild?.ExcludeMethod?.Any(prp => prp.Equals(methodName, StringComparison.CurrentCulture)) ?? false))
                Rebuild(newObject);
        }

        public void Rebuild(dynamic newBaseObject)
        {
            // After Dispose this is null, so no hooks fire, and the cleared child list makes the
            // call do nothing.
            if (InjectedRebuild != null)
            {
                if (BeforeRebuid != null)
                    BeforeRebuid(newBaseObject, this);
                InjectedRebuild(newBaseObject, this);
                if (AfterRebuid != null)
                    AfterRebuid(newBaseObject, this);
            }

            foreach (var item in disposables)
            {
                // A child is matched by NameMethod if it has one, otherwise by NameProperty. A
                // child with neither is never skipped.
                if ((!string.IsNullOrEmpty(item.NameMethod) ? TypesToRebuild?.ExcludeMethod?.Any(prp => prp.Equals(item.NameMethod, StringComparison.CurrentCulture)) :
                     !string.IsNullOrEmpty(item.NameProperty) ? TypesToRebuild?.ExcludeProperties?.Any(prp => prp.Equals(item.NameProperty, StringComparison.CurrentCulture)) : null) ?? false)
                    continue;
                // The getter runs after this bridge has been rebuilt, and the child then rebuilds
                // its own children in turn.
                item.BaseObject.Rebuild(item.GetOriginSAPValueMethod.Invoke());
            }
        }

        private void Dispose(bool dispose)
        {
            if (!_disposed)
            {
                try
                {
                    if (dispose)
                    {
                        foreach (DisposeDecriptor disposable in disposables)
                        {
                            if (disposable != null)
                            {
                                var baseObject = disposable.BaseObject;
                                if (baseObject != null)
                                    baseObject.Dispose();
                            }
                        }
                    }
                    DisposeImp();
                    InjectedRebuild = null;
                    BeforeRebuid = null;
                    AfterRebuid = null;
                    TypesToRebuild = null;
                    disposables.Clear();
                    _disposed = true;
                }
                catch (Exception ex)
                {
                    // On failure _disposed stays false and the list stays intact, so a later
                    // Dispose starts over, including children that were already disposed.
                    _logger.Error(ex, "Dispose of " + GetType().Name + " throws exception " + ex.Message);
                }
            }
        }

        public void Dispose()
        {
            Dispose(true);
        }

        public abstract object GetOriginalSapObject();

        public abstract void SetOriginalSapObject(object newObject);
    }
}
