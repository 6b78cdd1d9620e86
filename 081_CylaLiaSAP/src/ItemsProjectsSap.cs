/*
 * Adapts a SAP Business One DI API ItemsProjects line collection to the CylaLia ItemsProjects
 * interface by forwarding each property and method to the wrapped COM object. SetCurrentLine, Add
 * and Delete first call the COM method and then pass the wrapped object and the method's name to
 * the base class Execute. Token is stored only in this wrapper and never passed to the COM object.
 * After disposal the reference is null, so the wrapper must not be used again.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using SAPbobsCOM;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.ItemsProjects))]
    class ItemsProjectsSap : BaseCOMBridge, CylaLia.BaseLayer.DI.ItemsProjects
    {
        private SAPbobsCOM.ItemsProjects itemsprojects;
        public SAPbobsCOM.ItemsProjects OriginalSapObject
        {
            get
            {
                return itemsprojects;
            }
            private set
            {
                itemsprojects = value;
            }
        }

        public ItemsProjectsSap(SAPbobsCOM.ItemsProjects __itemsprojects)
        {
            itemsprojects = __itemsprojects;
        }
        private string token;
        public string Token
        {
            get
            {
                return token;
            }
            set
            {
                token = value;
            }
        }

        /// <summary>
        /// Read-only, because the DI API assigns line numbers itself.
        /// </summary>
        public int LineNumber
        {
            get
            {
                return itemsprojects.LineNumber;
            }
        }

        public System.DateTime ValidFrom
        {
            get
            {
                return itemsprojects.ValidFrom;
            }
            set
            {
                itemsprojects.ValidFrom = value;
            }
        }

        public System.DateTime ValidTo
        {
            get
            {
                return itemsprojects.ValidTo;
            }
            set
            {
                itemsprojects.ValidTo = value;
            }
        }

        public string Project
        {
            get
            {
                return itemsprojects.Project;
            }
            set
            {
                itemsprojects.Project = value;
            }
        }

        public int Count
        {
            get
            {
                return itemsprojects.Count;
            }
        }
        /// <summary>
        /// In the DI API, the line chosen here is the one that ValidFrom, ValidTo and Project read
        /// and write.
        /// </summary>
        public void SetCurrentLine(int LineNum)
        {
            itemsprojects.SetCurrentLine(LineNum);
            // Execute runs only after the COM call returns, so an exception from SAP skips it.
            Execute(OriginalSapObject, "SetCurrentLine");
        }

        public void Add()
        {
            itemsprojects.Add();
            Execute(OriginalSapObject, "Add");
        }

        public void Delete()
        {
            itemsprojects.Delete();
            Execute(OriginalSapObject, "Delete");
        }

        public override void DisposeImp()
        {
            // The COM reference is released while it is still held; clearing the reference first
            // would leave nothing to release.
            Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return itemsprojects;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The cast through dynamic is checked at run time, so an object that does not
            // implement ItemsProjects fails here rather than at compile time.
            itemsprojects = (dynamic)newObject;
        }
    }
}
