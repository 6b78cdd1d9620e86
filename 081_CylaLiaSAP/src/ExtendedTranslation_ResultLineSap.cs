/*
 * Wraps a SAP DI API ExtendedTranslation_ResultLine COM object behind the CylaLia DI interface by
 * forwarding property reads and writes to the held COM object. Token is stored only in the wrapper
 * and never reaches the COM object. The XML import and export methods that return nothing call the
 * COM method first and then pass the same object and the method name to the inherited Execute.
 * DisposeImp releases the COM object and clears the reference, so the wrapper must not be used
 * afterwards.
 */
using SAPbobsCOM;
using CylaLia.BaseLayer;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using System;

namespace CylaLia.SAP
{
    /// <summary>
    /// Wrapper for SAPbobsCOM.ExtendedTranslation_ResultLine
    /// </summary>
    [Wraps(WrapperType = typeof(SAPbobsCOM.ExtendedTranslation_ResultLine))]
    class ExtendedTranslation_ResultLineSap : BaseCOMBridge, CylaLia.BaseLayer.DI.ExtendedTranslation_ResultLine
    {
        /// <summary>
        /// getter/setter for original sap object
        /// </summary>
        public SAPbobsCOM.ExtendedTranslation_ResultLine OriginalSapObject
        {
            get
            {
                // Returns the same reference as GetOriginalSapObject, which is null after
                // DisposeImp.
                return extendedtranslation_resultline;
            }
            private set
            {
                // The setter is private, and within this class only DisposeImp uses it, to clear
                // the reference.
                extendedtranslation_resultline = value;
            }

        }
        /// <summary>
        /// field for keeping object
        /// </summary>
        SAPbobsCOM.ExtendedTranslation_ResultLine extendedtranslation_resultline;
        /// <summary>
        /// Constructor
        /// </summary>
        public ExtendedTranslation_ResultLineSap(SAPbobsCOM.ExtendedTranslation_ResultLine __extendedtranslation_resultline)
        {
            // Keeps the reference exactly as passed, with no null check, so every forwarding
            // member depends on a non-null argument here.
            extendedtranslation_resultline = __extendedtranslation_resultline;
        }
        /// <summary>
        /// Field for Token property
        /// </summary>
        string token;
        /// <summary>
        /// Property Token
        /// </summary>
        public string Token
        {
            get
            {
                // Token lives only in this wrapper, starts as null and is not read from the COM
                // object.
                return token;
            }
            set
            {
                // Assigning Token changes no state on the COM object.
                token = value;
            }

        }
        /// <summary>
        /// Property DocEntry
        /// </summary>
        public int DocEntry
        {
            get
            {
                // DocEntry, LineNumber and SubLineNumber expose only getters, so callers can read
                // these COM values but cannot set them through this wrapper.
                return extendedtranslation_resultline.DocEntry;
            }
        }
        /// <summary>
        /// Property LineNumber
        /// </summary>
        public int LineNumber
        {
            get
            {
                return extendedtranslation_resultline.LineNumber;
            }
        }
        /// <summary>
        /// Property SubLineNumber
        /// </summary>
        public int SubLineNumber
        {
            get
            {
                return extendedtranslation_resultline.SubLineNumber;
            }
        }
        /// <summary>
        /// Property LanguageCode
        /// </summary>
        public int LanguageCode
        {
            get
            {
                return extendedtranslation_resultline.LanguageCode;
            }
            set
            {
                // The write goes straight to the COM object, so it is visible to anything else
                // holding that same object.
                extendedtranslation_resultline.LanguageCode = value;
            }
        }
        /// <summary>
        /// Property TranslatedText
        /// </summary>
        public string TranslatedText
        {
            get
            {
                return extendedtranslation_resultline.TranslatedText;
            }
            set
            {
                extendedtranslation_resultline.TranslatedText = value;
            }
        }
        /// <summary> ToXMLFile
        /// </summary>
        public void ToXMLFile(string bstrFileName)
        {
            extendedtranslation_resultline.ToXMLFile(bstrFileName);
            // Execute runs only after the COM call returns, and it receives the method name as a
            // string.
            Execute(OriginalSapObject, "ToXMLFile");
        }

        /// <summary> ToXMLString
        /// </summary>
        public string ToXMLString()
        {
            // ToXMLString and GetXMLSchema return the COM result directly and do not pass through
            // Execute.
            return extendedtranslation_resultline.ToXMLString();
        }

        /// <summary> GetXMLSchema
        /// </summary>
        public string GetXMLSchema()
        {
            return extendedtranslation_resultline.GetXMLSchema();
        }

        /// <summary> FromXMLFile
        /// </summary>
        public void FromXMLFile(string bstrFileName)
        {
            extendedtranslation_resultline.FromXMLFile(bstrFileName);
            // Same pattern as ToXMLFile: COM call first, then Execute with the method name.
            Execute(OriginalSapObject, "FromXMLFile");
        }

        /// <summary> FromXMLString
        /// </summary>
        public void FromXMLString(string bstrXML)
        {
            extendedtranslation_resultline.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }

        /// <summary> Disposing the object
        /// </summary>
        public override void DisposeImp()
        {
            // Release goes through the shared Memory helper before the reference is cleared.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            // Nulling the field makes later member calls fail instead of reaching a released COM
            // object.
            OriginalSapObject = null;
        }

        /// <summary> getter for  the OriginalSapObject
        /// </summary>
        public override object GetOriginalSapObject()
        {
            return extendedtranslation_resultline;
        }

        /// <summary> setter for  the OriginalSapObject
        /// </summary>
        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic conversion is checked only at run time, so an object of the wrong type
            // fails here rather than at compile time.
            extendedtranslation_resultline = (dynamic)newObject;
        }
    }
}
