/*
 * A change-log request holding a PrimaryKey string, a BoChangeLogEnum object type and a
 * UDOObjectCode string, all settable, plus XML conversion methods.
 */
using System;
using System.Reflection.Emit;
using JetBrains.Annotations;


namespace CylaLia.BaseLayer.DI
{
    [SAP]
    [PublicAPI]
    public partial interface GetChangeLogParams : System.IDisposable, IBaseSap
    {
        string PrimaryKey { get; set; }
        DI.BoChangeLogEnum Object { get; set; }
        string UDOObjectCode { get; set; }

        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }
}
