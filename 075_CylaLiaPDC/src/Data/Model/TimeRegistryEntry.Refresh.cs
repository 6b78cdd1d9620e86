/*
 * Refreshes the entry under its lock and reports whether it is finished. Down-time tiles return
 * true only when their status is "F"; other entries reload their data unless refresh is frozen.
 */
using System;
using CylaLia.PDC.Data;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace CylaLia.PDC.Data.Model
{
    public partial class TimeRegistryEntry : INotifyPropertyChanged
    {
        public bool Refresh()
        {
            lock (_lock)
            {
                // Down-time tiles return here and never reach the reload or UpdateData below.
                if (IsDownTimeTile)
                {
                    if (!Parent.DownVisible)
                    {
                        InitializeDownTime();

                        if (!DownTimeStatus.Equals("F", StringComparison.InvariantCultureIgnoreCase))
                        {
                            return false;
                        }
                        return true;
                    }
                    return false;

                }

                if (!FreezeRefresh)
                {
                    if (!String.IsNullOrEmpty(code))
                    {
                        // Single quotes in code are doubled to keep one SQL string literal; the
                        // first row's U_RscLine is parsed as an integer.
                        ResourceLineNum = Int32.Parse(BaseModel.AppEngineClient.Commands.GetQueryResult<dynamic>(@"SELECT ""U_RscLine"" FROM ""@CT_PF_OTRT"" WHERE ""Code"" = '" + code.Replace("'", "''") + "'").Result.First.U_RscLine.Value);
                    }

                    UpdateData();
                }
                // Reports IsClosed even when FreezeRefresh skipped the reload.
                if (!IsClosed)
                {
                    return false;
                }


                return true;
            }
        }

    }
}
