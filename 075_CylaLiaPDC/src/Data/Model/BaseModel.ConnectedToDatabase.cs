/*
 * Loads regional formatting settings from the OADM table through the AppEngine client and stores
 * them on the model. It then applies them to the current thread's culture and, when RFID is
 * enabled in the configuration, starts the RFID listener. Any failure is logged and not rethrown,
 * so settings assigned before the failing step stay in place.
 */
using System;
using System.ComponentModel;
using NLog;
using CylaLia.PDC.Data.Configurations;
using CylaLia.PDC.RFID.Model;
using CylaLia.PDC.Data.Model.AppEngine;

namespace CylaLia.PDC.Data.Model
{
    public partial class BaseModel : INotifyPropertyChanged
    {
        private void ConnectedToDatabase()
        {
            try
            {
                // Reading .Result blocks until the query finishes, and a faulted task throws
                // AggregateException. Only the first returned row is read.
                dynamic result = AppEngineClient.Commands.GetQueryResult<dynamic>($"SELECT \"QtyDec\", \"DecSep\", \"ThousSep\", \"DateSep\", \"DateFormat\", \"TimeFormat\"  FROM \"OADM\"").Result;

                // If QtyDec is not numeric, int.Parse throws, and the separators and formats below
                // are left unchanged.
                DecimalPlaces = int.Parse(result.First.QtyDec.Value);
                decimalSeparator = result.First.DecSep.Value;
                thausendSeparator = result.First.ThousSep.Value;
                DateSeparator = result.First.DateSep.Value;


                // Codes "0" to "6" select a .NET date pattern. Any other value falls back to
                // "dd/MM/yy", the same as "0".
                switch (result.First.DateFormat.Value as string)
                {
                    case "0":
                        DateFormat = "dd/MM/yy";
                        break;
                    case "1":
                        DateFormat = "dd/MM/yyyy";
                        break;
                    case "2":
                        DateFormat = "MM/dd/yy";
                        break;
                    case "3":
                        DateFormat = "MM/dd/yyyy";
                        break;
                    case "4":
                        DateFormat = "yyyy/MM/dd";
                        break;
                    case "5":
                        DateFormat = "ddMMMyyyy";
                        break;
                    case "6":
                        DateFormat = "yy/MM/dd";
                        break;
                    default:
                        DateFormat = "dd/MM/yy";
                        break;
                }
                // "0" selects 24-hour time. Any other value selects 12-hour time with an AM/PM
                // designator.
                TimeFormat = result.First.TimeFormat.Value == "0" ? "HH:mm" : "hh:mm tt";

                // Creates a writable culture from the current culture's name so its patterns can
                // be changed. Only the current thread receives it.
                var culture = System.Globalization.CultureInfo.CreateSpecificCulture(System.Globalization.CultureInfo.CurrentCulture.Name);

                culture.DateTimeFormat.ShortDatePattern = DateFormat;
                culture.DateTimeFormat.LongDatePattern = DateFormat;
                // A "/" in the pattern is replaced by this separator, so "dd/MM/yy" with "."
                // prints 05.03.24.
                culture.DateTimeFormat.DateSeparator = DateSeparator;
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;


                if(Configuration.RFIDEnabled)
                {
                    if (RFIDModel ==  null)
                        RFIDModel = new RFIDModel();

                    // Detaching first keeps repeated calls from attaching the handler twice.
                    if (RFIDModel != null && RFIDModel.CurrentControler != null)
                        RFIDModel.CurrentControler.RFIDReaded -= new CylaLia.RFIDBase.RFIDReaded(CurrentControler_RFIDReaded);

                    if (RFIDModel.Initialize())
                    {
                        RFIDModel.StartListening();

                        RFIDModel.CurrentControler.RFIDReaded += new CylaLia.RFIDBase.RFIDReaded(CurrentControler_RFIDReaded);
                    }
                }
            }
            catch (AggregateException aggEx)
            {
                // Logs the inner exception when present, so the log shows the query's own error
                // rather than the task wrapper.
                if(aggEx.InnerException != null)
                {
                    logger.LogException(LogLevel.Error, aggEx.InnerException.Message, aggEx.InnerException);
                }
                else
                {
                    logger.LogException(LogLevel.Error, aggEx.Message, aggEx);
                }

            }
            catch (Exception ex)
            {
                logger.Log(LogLevel.Error, ex.Message, ex);
            }
        }
        
    }
}
