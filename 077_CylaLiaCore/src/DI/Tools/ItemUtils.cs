/*
 * Static helpers that look up item, employee and company settings through Query.Queries for a
 * given token. Holiday information, quantity precision and the smallest quantity derived from it
 * are loaded on the first call and kept in static fields. Later calls ignore the token and return
 * the cached values. GetMinQuantityValue builds on GetQuantity_Precision.
 */
using CylaLia.Core.DI.Database;
using CylaLia.Core.DI.Queries;
using SAPbobsCOM;
using System;
using System.Collections.Concurrent;

namespace CylaLia.Core.DI.Tools
{
    public partial class ItemUtils
    {
        static ConcurrentDictionary<string, string> _itemNames;
        static ConcurrentDictionary<string, string> inventoryUomCache;

        public static bool IsMRPMakeItem(string Token, string ItemCode)
        {
            try
            {
                return Query.Queries.IsMRPItem(Token, ItemCode);
            }

            catch
            {
                throw;
            }
        }

        public static string GetEmplName(string Token, int EmplID)
        {
            try
            {
                return Query.Queries.GetEmployeeName(Token, EmplID);
            }

            catch
            {
                throw;
            }
        }

        public static HolidaysInfo GetHolidayInfo(string Token)
        {
            try
            {
                // Built once from the first token passed, so later tokens get the same instance.
                if (_hinfo == null)
                {
                    _hinfo = HolidaysInfo.GenerateHolidayInfo(Token);
                }

                return _hinfo;
            }

            catch
            {
                throw;
            }
        }

        public static int GetQuantity_Precision(string Token)
        {
            try
            {
                // A value of -1 means the precision has not been read yet.
                if (_Quantity_Precision == -1)
                {
                    CTRecordset rs = Query.Queries.GetQuantityPrecision(Token);
                    // Takes the first field of the returned recordset, then frees the recordset.
                    _Quantity_Precision = rs.Fields.Item(0).Value;
                    rs.CleanMemory();
                }
                return _Quantity_Precision;
            }

            catch
            {
                throw;
            }
        }

        public static decimal GetMinQuantityValue(string Token)
        {
            try
            {
                // A negative value means this has not been computed yet; a precision of 2 gives
                // 10^-2 = 0.01, the smallest nonzero quantity at that precision.
                if (_minQuantityValue < 0) _minQuantityValue = (decimal)Math.Pow(10, -(double)GetQuantity_Precision(Token));
                return _minQuantityValue;
            }

            catch
            {
                throw;
            }
        }

    }
}
