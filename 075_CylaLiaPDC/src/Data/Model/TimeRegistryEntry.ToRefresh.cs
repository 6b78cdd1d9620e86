/*
 * Refreshes one time entry under a lock and returns whether it is finished: downtime tiles reload
 * downtime only while the parent hides it and finish on status F; other entries reload unless
 * frozen and finish when closed.
 */
using SAPbobsCOM;
using System;
using System.ComponentModel;

namespace CylaLia.PDC.Data.Model
{
    public partial class TimeRegistryEntry : INotifyPropertyChanged
    {
        #region ToRefresh

        public bool Refresh()
        {
            lock (_lock)
            {
                if (IsDownTimeTile)
                {
                    if (Parent.DownVisible == false)
                    {
                        InitializeDownTime();
                        // Status is compared ignoring case.
                        if (!DownTimeStatus.Equals("F", StringComparison.InvariantCultureIgnoreCase))
                            return false;
                        return true;
                    }
                    return false;
                }
                if (this.FreezeRefresh == false)
                {
                    // Quotes in code are doubled so the value stays inside the SQL string literal.
                    if (!string.IsNullOrEmpty(code))
                        ResourceLineNum = int.Parse(BaseModel.AppEngineClient.Commands.GetQueryResult<object>(@"SELECT ""U_RscLine"" FROM ""@CT_PF_OTRT"" WHERE ""Code"" = '" + code.Replace("'", "''") + "'").Result.First.U_RscLine.Value);
                    UpdateData();
                }
                if (!IsClosed)
                    return false;
                return true;
            }
        }

        #endregion ToRefresh
    }
}
