using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;
using SAPbobsCOM;
using System;

namespace CylaLia.SAP
{
    /// <summary>
    /// The attribute ties this wrapper to the SAPbobsCOM type it stands in for.
    /// </summary>
    [Wraps(WrapperType = typeof(SAPbobsCOM.NatureOfAssessee))]
    class NatureOfAssesseeSap : BaseCOMBridge, CylaLia.BaseLayer.DI.NatureOfAssessee, IDisposable, IBaseSap
    {
        /// <summary>
        /// Every property and method reads or writes through this field, and it is null after
        /// DisposeImp.
        /// </summary>
        private SAPbobsCOM.NatureOfAssessee natureofassessee;
        private string token;

        #region Properties
        /// <summary>
        /// Original SAP Object
        /// </summary>
        public SAPbobsCOM.NatureOfAssessee OriginalSapObject
        {
            get
            {
                return natureofassessee;
            }
            private set
            {
                natureofassessee = value;
            }
        }

        /// <summary>
        /// Returns the token needed to check if the oject is originally DI API or the custom one
        /// </summary>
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
        /// Returns the value of the absEntry field for this object.
        /// </summary>
        public int AbsEntry
        {
            get
            {
                // AbsEntry is read-only here, with no setter to pass a value back to SAP.
                return natureofassessee.AbsEntry;
            }
        }

        /// <summary>
        /// Specifies the code.
        /// </summary>
        public string Code
        {
            get
            {
                return natureofassessee.Code;
            }
            set
            {
                natureofassessee.Code = value;
            }
        }

        /// <summary>
        /// Specifies the description.
        /// </summary>
        public string Description
        {
            get
            {
                return natureofassessee.Description;
            }
            set
            {
                natureofassessee.Description = value;
            }
        }

        /// <summary>
        /// AssesseeType
        /// </summary>
        public CylaLia.BaseLayer.DI.AssesseeTypeEnum AssesseeType
        {
            get
            {
                // The SAP enum value is mapped onto the program's own AssesseeTypeEnum, so callers
                // never see the SAPbobsCOM type.
                return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.AssesseeTypeEnum>(natureofassessee.AssesseeType);
            }
            set
            {
                // The mapping runs in the opposite direction before the value is written to the
                // COM object.
                natureofassessee.AssesseeType = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.AssesseeTypeEnum>(value);
            }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="__natureofassessee">Original object</param>
        public NatureOfAssesseeSap(SAPbobsCOM.NatureOfAssessee __natureofassessee) { natureofassessee = __natureofassessee; }
        #endregion

        #region Methods
        /// <summary>
        /// Imports the document or object specified to an XML file
        /// </summary>
        /// <param name="bstrFileName">Complete path to the filename to import the object to example C:\Test.xml</param>
        public void ToXMLFile(string bstrFileName)
        {
            natureofassessee.ToXMLFile(bstrFileName);
            // The SAP call runs first, then Execute receives the wrapped object and the method
            // name.
            Execute(OriginalSapObject, "ToXMLFile");
        }

        /// <summary>
        /// Imports the document or object specified to an XML string
        /// </summary>
        /// <returns>XML string</returns>
        public string ToXMLString()
        {
            return natureofassessee.ToXMLString();
        }

        /// <summary>
        /// Exports the document or object's computed XML schema to a string
        /// </summary>
        /// <returns>XML schema string</returns>
        public string GetXMLSchema()
        {
            return natureofassessee.GetXMLSchema();
        }

        /// <summary>
        /// Exports the document or object from an XML file.
        /// </summary>
        /// <param name="bstrFileName">Complete path to the filename to export the object from, for example: C:\Test.xml.</param>
        public void FromXMLFile(string bstrFileName)
        {
            natureofassessee.FromXMLFile(bstrFileName);
            // Execute follows the SAP import with the same object and name pattern as the other
            // XML methods.
            Execute(OriginalSapObject, "FromXMLFile");
        }

        /// <summary>
        /// Exports the document or object from an XML string
        /// </summary>
        /// <param name="bstrXML">Complete XML string, for example: <BO>…</BO>.</param>
        public void FromXMLString(string bstrXML)
        {
            natureofassessee.FromXMLString(bstrXML);
            // The COM object is filled from the string before Execute is handed the object.
            Execute(OriginalSapObject, "FromXMLString");
        }

        /// <summary>
        /// Call the releaseComObject() to release the COM object
        /// </summary>
        public override void DisposeImp()
        {
            // The COM object is released first and the field is cleared after it, so any later
            // member access on this wrapper throws a NullReferenceException rather than reaching a
            // released COM object.
            Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        /// <summary>
        /// Returns the original SAP object
        /// </summary>
        /// <returns>The original SAP object</returns>
        public override object GetOriginalSapObject()
        {
            // This returns the same instance as OriginalSapObject, typed as object for the base
            // class.
            return natureofassessee;
        }

        /// <summary>
        /// Sets the new original sap object
        /// </summary>
        /// <param name="newObject">The new sap object</param>
        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast converts at run time, so an object that is not a
            // SAPbobsCOM.NatureOfAssessee throws here instead of being stored.
            natureofassessee = (dynamic)newObject;
        }
        #endregion
    }
}
