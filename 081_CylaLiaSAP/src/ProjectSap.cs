/*
 * Wraps a COM Project object from SAPbobsCOM behind the library's own Project interface,
 * forwarding each property straight to the wrapped object and converting the Active enum in both
 * directions. UserFields is wrapped lazily on first access and recorded in the base class's
 * disposables list. The XML file import/export methods and FromXMLString hand the raw object and
 * method name to the base class's Execute after the COM call. Disposal releases the COM object and
 * clears the reference, so members used afterwards hit a null object.
 */
using System;
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    [Wrapper.Wraps(WrapperType = typeof(global::SAPbobsCOM.Project))]
    internal class ProjectSap : BaseCOMBridge, Project
    {
        private global::SAPbobsCOM.Project project;

        public global::SAPbobsCOM.Project OriginalSapObject { get => project; private set => project = value; }

        public ProjectSap(global::SAPbobsCOM.Project __project) => project = __project;

        private string token;

        public string Token { get => token; set => token = value; }

        #region ProjectProperties

        Fields userfields;

        /// <summary>
        /// Built once and cached, so every later read returns the same wrapper instance.
        /// </summary>
        public Fields UserFields
        {
            get
            {
                if (userfields == null)
                {
                    userfields = Wrapper.Wrapper.GetWrapper<global::SAPbobsCOM.Fields>(project.UserFields, this);
                    // The descriptor pairs the wrapper with a delegate that re-reads UserFields
                    // from the current COM object and with the property name.
                    disposables.Add(new DisposeDecriptor() { BaseObject = userfields, GetOriginSAPValueMethod = () => project.UserFields, NameProperty = "UserFields" });
                }
                return userfields;
            }
        }


        public string Code { get => project.Code; set => project.Code = value; }

        public string Name { get => project.Name; set => project.Name = value; }

        public DateTime ValidFrom { get => project.ValidFrom; set => project.ValidFrom = value; }

        public DateTime ValidTo { get => project.ValidTo; set => project.ValidTo = value; }

        /// <summary>
        /// The getter turns the COM enum into the wrapper enum, and the setter turns it back before
        /// assigning it.
        /// </summary>
        public BoYesNoEnum Active { get => Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(project.Active); set => project.Active = Wrapper.Wrapper.ConvertEnum<global::SAPbobsCOM.BoYesNoEnum>(value); }


        #endregion

        #region ProjectMethods

        public void ToXMLFile(string bstrFileName) { project.ToXMLFile(bstrFileName); Execute(OriginalSapObject, "ToXMLFile"); }

        /// <summary>
        /// Unlike the file and import methods, this and GetXMLSchema return the COM result without
        /// calling Execute.
        /// </summary>
        public string ToXMLString() => project.ToXMLString();

        public string GetXMLSchema() => project.GetXMLSchema();

        public void FromXMLFile(string bstrFileName) { project.FromXMLFile(bstrFileName); Execute(OriginalSapObject, "FromXMLFile"); }

        public void FromXMLString(string bstrXML) { project.FromXMLString(bstrXML); Execute(OriginalSapObject, "FromXMLString"); }

        #endregion


        public override void DisposeImp()
        {
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            // After this, property access throws a NullReferenceException because every member
            // reads through project.
            OriginalSapObject = null;
        }
        public override object GetOriginalSapObject() => project;

        /// <summary>
        /// The dynamic cast fails at runtime if newObject cannot convert to the COM Project type.
        /// </summary>
        public override void SetOriginalSapObject(object newObject) => project = (dynamic)newObject;
    }
}
