/*
 * Wraps UI objects in a tree of disposable nodes so that a whole tree can be released from its
 * root in one pass. Each node holds one underlying object, an optional parent and a map of
 * children keyed by string id; children are registered with AddChildObject after construction.
 * Dispose on any node climbs to the root and calls DisposeBase, which walks the tree
 * children-first and records each node's outcome in a static list shared by all instances. A node
 * marked not releasable, together with the ancestors marked along with it, is skipped.
 * GetDisposableSpecific picks the wrapper class for a given SAPbouiCOM item type.
 */
using CylaLia.Core.UI.Disposable.Exceptions;
using System;
using System.Collections.Generic;

namespace CylaLia.Core.UI.Disposable.Base
{
    public class DisposableBase : IDisposableBase, IDisposable
    {
        /// <summary>
        /// Set only after a Dispose call finishes without an exception.
        /// </summary>
        private bool _isDisposed = false;

        /// <summary>
        /// Defaults to true; AllowToRelease changes it and pushes the same value up to every
        /// ancestor.
        /// </summary>
        private bool _allowToRelease = true;
        public bool IsAllowedToRelease
        {
            get { return _allowToRelease; }
        }

        private object _originalComObject = null;
        public object OriginalComObject
        {
            get
            {
                return _originalComObject;
            }
            set
            {
                _originalComObject = value;
            }
        }

        private Dictionary<string, object> _rootComObjects = null;

        /// <summary>
        /// Static, so every node of every tree writes to one list; DisposeBase clears it, so it
        /// holds only the records of the latest pass.
        /// </summary>
        private static List<ReleaseInfo> _releaseInfo = new List<ReleaseInfo>();

        private IDisposableBase _parentObject = null;
        public IDisposableBase ParentObject
        {
            get { return _parentObject; }
            set { _parentObject = value; }
        }

        private Dictionary<string, IDisposableBase> _childObjects = null;

        public Dictionary<string, IDisposableBase> ChildObjects
        {
            get
            {
                return _childObjects;
            }
        }

        private DisposableInfo _info = null;
        /// <summary>
        /// Built on first access and then cached; Release reads its Id and Type for every record it
        /// adds.
        /// </summary>
        public DisposableInfo Information
        {
            get
            {
                if (_info == null)
                {
                    _info = new DisposableInfo(this);
                }

                return _info;
            }
        }

        /// <summary>
        /// The other constructors chain here, so the child map always exists before AddChildObject
        /// or Release use it.
        /// </summary>
        public DisposableBase()
        {
            _rootComObjects = new Dictionary<string, object>();
            _childObjects = new Dictionary<string, IDisposableBase>();
        }

        public DisposableBase(object originalComObject)
        : this()
        {
            _originalComObject = originalComObject;
        }

        public DisposableBase(object originalComObject, IDisposableBase parentObject)
            : this(originalComObject)
        {
            _parentObject = parentObject;
        }

        /// <summary>
        /// Always starts from the root, so disposing any node releases its whole tree, siblings
        /// included. Any exception, such as a root that is not a DisposableBase, is swallowed and
        /// leaves _isDisposed false.
        /// </summary>
        public void Dispose()
        {
            try
            {
                IDisposableBase parentRootObject = this;

                while (parentRootObject.ParentObject != null)
                {
                    parentRootObject = parentRootObject.ParentObject;
                }

                (parentRootObject as DisposableBase).DisposeBase();

                _isDisposed = true;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// The returned reference is the shared static list itself, so a later pass from any tree
        /// overwrites what the caller holds.
        /// </summary>
        public List<ReleaseInfo> DisposeBase()
        {
            _releaseInfo.Clear();

            Release();

            return _releaseInfo;
        }

        public static List<ReleaseInfo> GetReleaseInfo()
        {
            return _releaseInfo;
        }

        /// <summary>
        /// Children are handled before their parent, and each node adds exactly one record. For A
        /// with child B marked not releasable and B's child C: C gets false and is kept, B is kept,
        /// and A's local flag turns false so A is kept too, while any releasable sibling of B is
        /// still released.
        /// </summary>
        protected internal void Release(bool release = true)
        {
            var _release = release;

            foreach (var child in ChildObjects.Values)
            {
                if (child.IsAllowedToRelease)
                {
                    (child as DisposableBase).Release(release);
                }
                else
                {
                    // A blocked child blocks this node and forces its own whole subtree to be
                    // kept, but later siblings still receive the original release value.
                    _release = false;
                    (child as DisposableBase).Release(false);
                }
            }

            // Both the value passed down from the parent and this node's own flag must be true for
            // the underlying object to go to DI.Tools.Memory.ReleaseComObject.
            if (_release && _allowToRelease)
            {
                _releaseInfo.Add(new ReleaseInfo(Information.Id, Information.Type, true));
                DI.Tools.Memory.ReleaseComObject(this.OriginalComObject);
            }
            else
            {
                _releaseInfo.Add(new ReleaseInfo(Information.Id, Information.Type, false));
            }
        }

        /// <summary>
        /// A non-root node calls the same method on its parent, which recurses, so the value
        /// reaches the root step by step: calling it with false on C under B under A sets C, B and
        /// A to false.
        /// </summary>
        public void AllowToRelease(bool allowToRelease)
        {
            if (ParentObject == null)
            {
                _allowToRelease = allowToRelease;
            }
            else
            {
                IDisposableBase parentRootObject = this;

                if (parentRootObject.ParentObject != null)
                {
                    parentRootObject = parentRootObject.ParentObject;

                    parentRootObject.AllowToRelease(allowToRelease);
                }

                _allowToRelease = allowToRelease;
            }
        }

        /// <summary>
        /// Duplicate ids throw instead of replacing; the child's ParentObject is not set here, so
        /// the caller must pass the parent to the child's constructor for Dispose to find the root.
        /// </summary>
        public void AddChildObject(string childId, IDisposableBase childObject)
        {
            if (_childObjects.ContainsKey(childId))
            {
                throw new ChildObjectIsAlreadyDefinedException();
            }

            _childObjects.Add(childId, childObject);
        }

        public IDisposableBase GetChildObject(string childId)
        {
            // Unknown ids throw rather than returning null.
            if (!_childObjects.ContainsKey(childId))
            {
                throw new ChildObjectDoesNotExistException();
            }

            var child = _childObjects[childId];

            return child;
        }

        /// <summary>
        /// Returns the wrapper typed as object; specific is dynamic so each wrapper constructor is
        /// chosen at run time from the item's actual type.
        /// </summary>
        public static object GetDisposableSpecific(dynamic specific, SAPbouiCOM.BoFormItemTypes type, IDisposableBase parent, bool isCalledForMatrix = false)
        {
            dynamic result = null;

            switch (type)
            {
                case SAPbouiCOM.BoFormItemTypes.it_ACTIVE_X:
                    result = new Controls.DisposableActiveX(specific, parent);

                    break;
                case SAPbouiCOM.BoFormItemTypes.it_BUTTON:
                    result = new Controls.DisposableButton(specific, parent);

                    break;
                case SAPbouiCOM.BoFormItemTypes.it_BUTTON_COMBO:
                    result = new Controls.DisposableButtonCombo(specific, parent);
                    break;
                case SAPbouiCOM.BoFormItemTypes.it_CHECK_BOX:
                    result = new Controls.DisposableCheckBox(specific, parent);

                    break;
                case SAPbouiCOM.BoFormItemTypes.it_COMBO_BOX:
                    result = new Controls.DisposableComboBox(specific, parent);

                    break;
                case SAPbouiCOM.BoFormItemTypes.it_EDIT:
                case SAPbouiCOM.BoFormItemTypes.it_EXTEDIT:
                    result = new Controls.DisposableEditText(specific, parent);

                    break;

                case SAPbouiCOM.BoFormItemTypes.it_FOLDER:
                    result = new Controls.DisposableFolder(specific, parent);

                    break;
                case SAPbouiCOM.BoFormItemTypes.it_GRID:
                    result = new Controls.DisposableGrid(specific, parent);

                    break;
                case SAPbouiCOM.BoFormItemTypes.it_LINKED_BUTTON:
                    // A linked button reached through a matrix is wrapped as an edit text instead
                    // of a linked button.
                    if(isCalledForMatrix)
                    {
                        result = new Controls.DisposableEditText(specific, parent);
                    }
                    else
                    {
                        result = new Controls.DisposableLinkedButton(specific, parent);
                    }
                    break;
                case SAPbouiCOM.BoFormItemTypes.it_MATRIX:
                    result = new Controls.DisposableMatrix(specific, parent);

                    break;
                case SAPbouiCOM.BoFormItemTypes.it_OPTION_BUTTON:
                    result = new Controls.DisposableOptionButton(specific, parent);

                    break;
                case SAPbouiCOM.BoFormItemTypes.it_PICTURE:
                    result = new Controls.DisposablePictureBox(specific, parent);

                    break;

                case SAPbouiCOM.BoFormItemTypes.it_STATIC:
                    result = new Controls.DisposableStaticText(specific, parent);

                    break;
                case SAPbouiCOM.BoFormItemTypes.it_RECTANGLE:
                // These two known types have no wrapper and throw a different exception from
                // unlisted types.
                case SAPbouiCOM.BoFormItemTypes.it_PANE_COMBO_BOX:
                    throw new NotSupportedControlException();
                default:
                    throw new UnknownControlTypeException();
            }

            return result;
        } 
    }
}
