/*
 * Input object for MaterialRevaluationSNBService holding only a settable ItemCode; both Add and
 * GetList take it, and the five XML methods move it to or from a file or a string.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
    /// <summary>
    /// Soap wrapper for CylaLia.Core2.DI.ICoreMaterialRevaluationSNBParam
    /// </summary>
    [SAP("CylaLia.Core2.DI.ICoreMaterialRevaluationSNBParam", Version = "2.0")]
    public interface MaterialRevaluationSNBParam : System.IDisposable, IBaseSap
    {
        string ItemCode
        {
            get; set;
        }

        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

}
