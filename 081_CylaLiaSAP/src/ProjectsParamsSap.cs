/*
 * Wraps an SAP Business One DI API ProjectsParams COM collection behind the BaseLayer
 * ProjectsParams interface, forwarding the count, item lookup, add and XML export to the
 * underlying object. Item and Add wrap each returned child and record it in the inherited
 * disposables list, together with a delegate that can call the SAP method again, and then call
 * Execute with the method name. DisposeImp releases the held COM object and clears the reference.
 */
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using CylaLia.BaseLayer;
using SAPbobsCOM;
using System;
using CylaLia.SAP.BaseCom;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(ProjectsParams))]
    class ProjectsParamsSap : BaseCOMBridge, BaseLayer.DI.ProjectsParams
    {

        ProjectsParams projectsparams;
        /// <summary>
        /// Backs Token; this class only stores and returns it.
        /// </summary>
        string pom;
        public SAPbobsCOM.ProjectsParams OriginalSapObject
        {

            get
            {
                return projectsparams;
            }
            private set
            {
                projectsparams = value;
            }

        }
        public ProjectsParamsSap(ProjectsParams __projectsparams)
        {
            projectsparams = __projectsparams;
        }

        public string Token
        {
            get
            {
                return pom;
            }

            set
            {
                pom = value;
            }
        }
        public int Count
        {
            get
            {
                return projectsparams.Count;
            }
        }

        public BaseLayer.DI.ProjectParams Item(object vtIndex)
        {
            // The wrapper gets this instance as its parent, and the same index is captured below,
            // so the descriptor can fetch the child again from the SAP collection.
            dynamic item = Wrapper.Wrapper.GetWrapper<ProjectParams>(projectsparams.Item(vtIndex), this);
            disposables.Add(new CylaLia.SAP.BaseCom.DisposeDecriptor()
            {
                BaseObject = item,
                GetOriginSAPValueMethod = () => projectsparams.Item(vtIndex),
                NameMethod = "Item"
            });

            Execute(OriginalSapObject, "Item");
            return item;
        }
        public BaseLayer.DI.ProjectParams Add()
        {
            dynamic item = Wrapper.Wrapper.GetWrapper<ProjectParams>(projectsparams.Add(), this);
            disposables.Add(new CylaLia.SAP.BaseCom.DisposeDecriptor()
            {
                BaseObject = item,
                GetOriginSAPValueMethod = () => projectsparams.Add(),
                NameMethod = "Add"
            });

            Execute(OriginalSapObject, "Add");
            return item;
        }
        public void ToXMLFile(string bstrFileName)
        {
            projectsparams.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, "ToXMLFile");
        }
        public string ToXMLString()
        {
            string returnValue;
            returnValue = projectsparams.ToXMLString();
            return returnValue;
        }
        public string GetXMLSchema()
        {
            string returnValue;
            returnValue = projectsparams.GetXMLSchema();
            return returnValue;
        }

        /// <summary>
        /// Uses the property setter to null the field, so GetOriginalSapObject returns null after
        /// disposal.
        /// </summary>
        public override void DisposeImp()
        {


            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return projectsparams;
        }
        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic conversion is checked only at runtime, so an object that is not a
            // ProjectsParams fails here rather than at compile time.
            projectsparams = (dynamic)newObject;
        }

        /// <summary>
        /// Enumeration always throws; iterate with Count and Item instead.
        /// </summary>
        public System.Collections.IEnumerator GetEnumerator()
        {
            throw new System.NotSupportedException();
        }
    }
}
