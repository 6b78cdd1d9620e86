/*
 * Manages a child bean's rows. One master instance holds the Childs list, and other instances
 * forward BaseUdo, CurrentChild and Count to their masterBean. The master constructors create that
 * list with the instance itself as the first row and set the position to 0. InitChild then chooses
 * a UDF item container based on whether the owning UDO bean uses the new mechanism.
 */
using System;
using System.Collections.Generic;
using CylaLia.ProcessForce.API.Core.Structures;

namespace CylaLia.ProcessForce.API.Core
{
    internal partial class ChildBeans : IUDOChildBean, IAdvancedUDOChildBean
    {
        public event RowAddedDelegate RowAdded
        {
            add
            {
                // Delegate.Combine appends the handler to the invocation list, and Delegate.Remove
                // drops its last matching occurrence.
                rowAddedHandler = (RowAddedDelegate)Delegate.Combine(rowAddedHandler, value);
            }
            remove
            {
                rowAddedHandler = (RowAddedDelegate)Delegate.Remove(rowAddedHandler, value);
            }
        }

        private int _u_lineNum = 1;

        public Dictionary<string, string> List_DynamicFields = new Dictionary<string, string>();
        public List<UDSDeclaration> UDSDeclaration = new List<UDSDeclaration>();

        public string RowNumUDS = "";

        public bool RaiseEvents = true;

        public List<string> Columns = new List<string>();

        public ChildBeans(ChildBeans master)
        {
            masterBean = master;
            _UDFItems = new UDFItems();
            // A non-master bean resolves BaseUdo through its master, so masterBean must be
            // assigned before InitChild runs.
            InitChild();
        }

        public virtual void InitChild()
        {
            // With no base UDO (as with the bool-only constructor), the plain UDFItems container
            // is used.
            if(BaseUdo==null)
                _UDFItems = new UDFItems();
            else
            {
                if ((BaseUdo as UDOBean).NewMechanism)
                {
                    // UDFItems2 is built over FieldDictionary; if NewMechanism is false, the
                    // container set by the constructor stays.
                    _UDFItems = new UDFItems2(FieldDictionary);
                }
            }
        }

        internal IUDOBean BaseUdo
        {
            get
            {
                // Only the master stores the base UDO; others read it from masterBean and get null
                // if there is none.
                if (MasterChild)
                    return _baseUdo;
                return masterBean == null ? null : masterBean.BaseUdo;
            }
            set
            {
                // Writing through a non-master updates the master, so every bean sharing it sees
                // the same base UDO.
                if (MasterChild)
                    _baseUdo = value;
                else
                    masterBean.BaseUdo = value;
            }
        }

        public ChildBeans(bool master, IUDOBean BaseUdo)
        {
            MasterChild = master;
            _UDFItems = new UDFItems();
            Childs = new List<IUDOChildBean>();
            Childs.Add(this);
            // _baseUdo is stored before InitChild so that a master can check NewMechanism there.
            _baseUdo = BaseUdo;            
            CurrentPos = 0;
            InitChild();
        }

        public ChildBeans(bool master)
        {
            MasterChild = master;
            _UDFItems = new UDFItems();
            Childs = new List<IUDOChildBean>();
            Childs.Add(this);
            
            CurrentPos = 0;
            InitChild();
        }
        
        public IUDOChildBean CurrentChild
        {
            get
            {
                if (MasterChild)
                    return Childs[CurrentValue];
                return masterBean.CurrentChild;
            }
            set
            {
                if (MasterChild)
                    Childs[CurrentValue] = value;
                else
                    masterBean.CurrentChild = value;
            }
        }

        public int CurrentPosition { get { return CurrentPos;} }

        public List<IUDOChildBean> Childs{get; set; }
        public IUDOBean Parent { get { return BaseUdo; } }
        public int Count
        {
            get
            {
                // The master counts itself, since the constructors add it to Childs, so a fresh
                // master has Count 1.
                if (MasterChild)
                    return Childs.Count;
                return masterBean.Count;

            }
        }

        /// <summary>
        /// The default hook returns true; subclasses may override it to return false.
        /// </summary>
        public virtual bool BeforeUpdate()
        {
            return true;
        }

        public virtual bool BeforeAdd()
        {
            return true;
        }

        public IUDFItems UDFItems
        {
            get { return _UDFItems; }

        }

        /// <summary>
        /// The base implementation reports no row as filled.
        /// </summary>
        public virtual bool IsRowFilled()
        {
            return false;
        }
    }
}
