/*
 * A government payment code record. AbsId is read-only; code, description, state-tax flag and
 * periodicity are settable; Authorities is a read-only list. It has XML conversion, and
 * GovPayCodesService reads and writes it.
 */
using System;
using System.Reflection.Emit;
using JetBrains.Annotations;


namespace CylaLia.BaseLayer.DI
{
    [SAP]
    [PublicAPI]
    public partial interface GovPayCode : System.IDisposable, IBaseSap
    {
        int AbsId { get; }
        string Code { get; set; }
        string Description { get; set; }
        DI.BoYesNoEnum StateTax { get; set; }
        DI.GovPayCodePeriodicityEnum Periodicity { get; set; }

        DI.GovPayCodeAuthorities Authorities { get; }

        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }
}
