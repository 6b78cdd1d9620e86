/*
 * Declares one alert recipient: a read-only Code, a settable UserCode and four independent yes/no
 * delivery switches, plus the XML methods.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
    [CylaLia.BaseLayer.SAP]
    public interface AlertManagementRecipient : IDisposable, IBaseSap
    {

        int Code { get; }

        int UserCode { get; set; }

        BoYesNoEnum SendEmail { get; set; }

        BoYesNoEnum SendSMS { get; set; }

        BoYesNoEnum SendFax { get; set; }

        BoYesNoEnum SendInternal { get; set; }

        void ToXMLFile(string bstrFileName);

        string ToXMLString();

        string GetXMLSchema();

        void FromXMLFile(string bstrFileName);

        void FromXMLString(string bstrXML);
    }
}
