/*
 * Holds the data for one printer, as returned in the list from LabelsConnector.GetDevices. Every
 * property is publicly settable.
 */
using System;

namespace CylaLia.LabelsService.LabelsClientAPI.Models
{
    public class PrinterDefinition
    {
        public PrinterDefinition()
        {
        }

        public String ID { set; get; }
        public String Name { set; get; }
        public String Type { set; get; }
        public bool Driver { set; get; }
        public String Localization { set; get; }

        public bool IsEnabled { set; get;}
    }
}
