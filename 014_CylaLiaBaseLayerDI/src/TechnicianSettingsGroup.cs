/*
 * Technician settings group: Code is get-only, while Name, CustomizedGroup and the Enable yes/no
 * switches are settable, and XML members round-trip the group. AdvancedDashBoard is a plain int
 * rather than a yes/no value, so its type fixes no range.
 */
using PostSharp.Patterns.Diagnostics;
using System;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface TechnicianSettingsGroup : IBaseSap, IDisposable
    {
        int Code { get; }

        string Name { get; set; }

        BoYesNoEnum CustomizedGroup { get; set; }

        BoYesNoEnum EnableEditTime { get; set; }

        BoYesNoEnum EnableReject { get; set; }

        BoYesNoEnum EnableResign { get; set; }

        BoYesNoEnum EnableFollowup { get; set; }

        BoYesNoEnum EnableSignature { get; set; }

        BoYesNoEnum EnableStarRating { get; set; }

        BoYesNoEnum EnableActualDuration { get; set; }

        int AdvancedDashBoard { get; set; }

        void ToXMLFile(string bstrFileName);

        string ToXMLString();

        string GetXMLSchema();

        void FromXMLFile(string bstrFileName);

        void FromXMLString(string bstrXML);
    }
}
