/*
 * Declares a log record of one scale reading, keyed by a settable int Code. It stores the nett and
 * gross weights, the scale serial number and name, U_PDC_ID, U_ComputerName, the whole message
 * text, and the source entry and line.
 */
using System;
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Documents._Production_Planing_._Manufacturing_Order_.WeightProcess
{
    [AppEngineUDOBean(Ignore = false, ObjectType = "WeightLog", ObjectCode = "CT_PF_WeightLog", TableName = "@CT_PF_OWLG")]
    public interface IWeightLog : IUDOBean
    {
        [AppEngineProperty(IsMasterKey = true)]
        int Code { get; set; }

        int U_EmpID { get; set; }
        DateTime U_Date { get; set; }
        DateTime U_Time { get; set; }
        double U_Nett { get; set; }
        double U_Gross { get; set; }
        string U_WeightScaleSerialNumber { get; set; }
        string U_WeightScaleName { get; set; }
        string U_PDC_ID { get; set; }
        string U_ComputerName { get; set; }
        string U_WholeMessage { get; set; }
        int U_SourceEntry { get; set; }
        int U_SourceLineNum { get; set; }
    }
}
