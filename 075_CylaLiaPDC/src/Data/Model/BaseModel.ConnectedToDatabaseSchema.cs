/*
 * Runs when the database connection is ready: it reads number, date and time settings from one
 * query on OADM, turns them into .NET format strings, and puts them into the current thread's
 * culture. If RFID is enabled, it then sets up RFID reading. Unless the old-engine flag is set, it
 * also stores the current schema name. The label connection check runs first, and errors are
 * logged, not rethrown.
 */
using CylaLia.AppEngine.Base.Infrastructure;
using CylaLia.AppEngine.Base.Infrastructure.Models;
using CylaLia.LabelPrinting.WebApiClient;
using CylaLia.LogEmitter;
using CylaLia.PDC.RFID.Model;
using CylaLia.RFIDBase;
using NLog;
using System;
using System.ComponentModel;
using System.Globalization;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using SAPItems = CylaLia.PDC.Data.Items;
namespace CylaLia.PDC.Data.Model
{
    public partial class BaseModel : INotifyPropertyChanged
    {
        private void ConnectedToDatabase()
        {
            try
            {
                CheckConnectToLabel();
                // Result blocks until the query task finishes, so a failed query shows up as an
                // AggregateException; only the first row is read.
                dynamic res = AppEngineClient.Commands.GetQueryResult<object>(@"SELECT ""QtyDec"", ""DecSep"", ""ThousSep"", ""DateSep"", ""DateFormat"", ""TimeFormat""  FROM ""OADM""").Result;
                // int.Parse throws on a non-numeric value, and the general catch handles it, so
                // none of the later settings are assigned.
                DecimalPlaces = int.Parse(res.First.QtyDec.Value);
                decimalSeparator = res.First.DecSep.Value;
                thausendSeparator = res.First.ThousSep.Value;
                DateSeparator = res.First.DateSep.Value;
                // Only the code "0" gives the 24-hour pattern; any other value gives the 12-hour
                // pattern with AM/PM.
                TimeFormat = res.First.TimeFormat.Value == "0" ? "HH:mm" : "hh:mm tt";
                string df = (res.First.DateFormat.Value as string);
                if (df != null)
                {
                    // Only single-character codes '0' to '6' map to a pattern, for example "3"
                    // gives "MM/dd/yyyy"; an empty, longer or unknown code falls back to
                    // "dd/MM/yy".
                    switch (df.Length)
                    {
                        case 1:
                            switch (df[0])
                            {
                                case '0':
                                    DateFormat = "dd/MM/yy";
                                    break;

                                case '1':
                                    DateFormat = "dd/MM/yyyy";
                                    break;

                                case '2':
                                    DateFormat = "MM/dd/yy";
                                    break;

                                case '3':
                                    DateFormat = "MM/dd/yyyy";
                                    break;

                                case '4':
                                    DateFormat = "yyyy/MM/dd";
                                    break;

                                case '5':
                                    DateFormat = "ddMMMyyyy";
                                    break;

                                case '6':
                                    DateFormat = "yy/MM/dd";
                                    break;

                                default:
                                    DateFormat = "dd/MM/yy";
                                    break;
                            }
                            break;

                        default:
                            DateFormat = "dd/MM/yy";
                            break;
                    }
                }
                else
                {
                    DateFormat = "dd/MM/yy";
                }

                // The patterns are edited on a new CultureInfo instance rather than on the current
                // culture object, and that instance is then made the thread culture.
                CultureInfo ci = CultureInfo.CreateSpecificCulture(CultureInfo.CurrentCulture.Name);

                ci.DateTimeFormat.ShortDatePattern = DateFormat;
                // The long date pattern is also set to the database format, so long dates print
                // the same as short ones.
                ci.DateTimeFormat.LongDatePattern = DateFormat;
                ci.DateTimeFormat.DateSeparator = DateSeparator;

                // This changes only the thread that runs this method.
                System.Threading.Thread.CurrentThread.CurrentCulture = ci;

                if (Configuration.RFIDEnabled)
                {
                    if (RFIDModel == null)
                        RFIDModel = new RFID.Model.RFIDModel();

                    // The handler is detached before it is attached again below, so repeated
                    // connections don't subscribe it twice.
                    if (RFIDModel != null && RFIDModel.CurrentControler != null)
                        RFIDModel.CurrentControler.RFIDReaded -= CurrentControler_RFIDReaded;

                    // Listening starts and the handler is attached only when Initialize returns
                    // true.
                    if (RFIDModel.Initialize())
                    {
                        RFIDModel.StartListening();
                        RFIDModel.CurrentControler.RFIDReaded += CurrentControler_RFIDReaded;
                    }
                }
                if (!Configuration.IsOldAE)
                {
                    // HANA reads CURRENT_SCHEMA from dummy; any other database uses DB_NAME() with
                    // the same column alias, so one property read works for both.
                    if (Configuration.IsHana)
                    {
                        SchemaName = AppEngineClient.Commands.GetQueryResult<dynamic>(@"SELECT CURRENT_SCHEMA FROM dummy").Result.First.CURRENT_SCHEMA.Value;
                    }
                    else
                    {
                        SchemaName = AppEngineClient.Commands.GetQueryResult<dynamic>(@"SELECT DB_NAME() as CURRENT_SCHEMA").Result.First.CURRENT_SCHEMA.Value;
                    }
                }
            }
            catch (AggregateException aex)
            {
                // The inner exception is logged when present, because it holds the error raised
                // inside the awaited query task.
                if (aex.InnerException != null)
                    logger.LogException(LogLevel.Error, aex.InnerException.Message, aex.InnerException);
                else
                    logger.LogException(LogLevel.Error, aex.Message, aex);
            }
            catch (Exception ex)
            {
                logger.Log(LogLevel.Error, ex.Message, ex);
            }
        }
    }
}
