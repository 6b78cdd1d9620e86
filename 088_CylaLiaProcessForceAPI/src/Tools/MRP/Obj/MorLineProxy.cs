/*
 * Presents a manufacturing order to the MRP engine as a single document line and item. Most
 * properties read and write fields on the wrapped order directly, so setting them changes the
 * order itself, while a few plain values are kept only on the proxy. Move shifts the order in
 * time: it sets the release and due dates, then re-anchors enabled every-X-days order intervals on
 * the owners of the attached MRP entities. Finally it moves the MRP entities of each other line of
 * the order to the start or end date, depending on the line's kind.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CylaLia.ProcessForce.API.Documents.ManufacturingOrder;
using CylaLia.ProcessForce.API.Tools.MRP.Data;
using CylaLia.ProcessForce.API.Tools.MRP.Engine.SupplyGenerators;

namespace CylaLia.ProcessForce.API.Tools.MRP.Obj
{
    class MorLineProxy : IDocLine, IItem
    {
        /// <summary>
        /// The wrapped order that every pass-through property reads and writes; Move skips any
        /// MorLineProxy found among this order's lines.
        /// </summary>
        internal readonly ManufacturingOrder _Mor;

        /// <summary>
        /// MRP entities tied to this line; Move reads each entity's Owner to adjust its order
        /// interval, and the list starts empty rather than null.
        /// </summary>
        public IList<IMRPEntity> Entities { get; set; } = new List<IMRPEntity>();

        public MorLineProxy(ManufacturingOrder mor)
        {
            _Mor = mor;
        }

        #region fields
        /// <summary>
        /// These values are held only on the proxy; unlike the matching ToSave properties below,
        /// setting them leaves the order unchanged.
        /// </summary>
        public string Project { get; set; }
        public string Classification { get; set; }
        public string OcrCode { get; set; }
        public string OcrCode2 { get; set; }
        public string OcrCode3 { get; set; }
        public string OcrCode4 { get; set; }
        public string OcrCode5 { get; set; }
        #endregion
        #region IDocLineImplementation
        /// <summary>
        /// Writes through to the order's user field, so the change is stored on the order rather
        /// than on the proxy.
        /// </summary>
        public string ProjectToSave
        {
            get
            {
                return _Mor.U_Project;
            }
            set
            {
                _Mor.U_Project = value;
            }
        }
        public string ClassificationToSave
        {
            get
            {
                return _Mor.U_Classification;
            }
            set
            {
                _Mor.U_Classification = value;
            }
        }
        public string U_OcrCodeToSave
        {
            get
            {
                return _Mor.U_OcrCode;
            }
            set
            {
                _Mor.U_OcrCode = value;
            }
        }
        public string U_OcrCode2ToSave
        {
            get
            {
                return _Mor.U_OcrCode2;
            }
            set
            {
                _Mor.U_OcrCode2 = value;
            }
        }

        public string U_OcrCode3ToSave
        {
            get
            {
                return _Mor.U_OcrCode3;
            }
            set
            {
                _Mor.U_OcrCode3 = value;
            }
        }

        public string U_OcrCode4ToSave
        {
            get
            {
                return _Mor.U_OcrCode4;
            }
            set
            {
                _Mor.U_OcrCode4 = value;
            }
        }

        public string U_OcrCode5ToSave
        {
            get
            {
                return _Mor.U_OcrCode5;
            }
            set
            {
                _Mor.U_OcrCode5 = value;
            }
        }
        public string ItemCode
        {
            get
            {
                return _Mor.U_ItemCode;
            }
            set
            {
                _Mor.U_ItemCode = value;
            }
        }
        public string Revision
        {
            get
            {
                return _Mor.U_Revision;
            }
            set
            {
                _Mor.U_Revision = value;
            }
        }
        /// <summary>
        /// Combines the stored date with the hour and minute of the stored time, dropping seconds;
        /// a stored time of 14:30 adds 14*60+30 = 870 minutes to the date.
        /// </summary>
        public DateTime DueDate
        {
            get
            {
                return _Mor.U_RequiredDate.AddMinutes(_Mor.U_RequiredTime.Hour * 60 + _Mor.U_RequiredTime.Minute);
            }
            set
            {
                // The date field keeps only the day at midnight, while the time field gets the
                // full value, of which the getter uses only hour and minute.
                _Mor.U_RequiredDate = value.Date;
                _Mor.U_RequiredTime = value;
            }
        }

        #endregion
        public IDoc Header
        {
            get
            {
                return _Mor;
            }
        }

        /// <summary>
        /// The order appears as one line, so both line numbers are fixed at zero.
        /// </summary>
        public int LineNum
        {
            get
            {
                return 0;
            }
        }

        public int ParentLineNum
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// Always inbound, whatever the order's state.
        /// </summary>
        public Direction Direction
        {
            get
            {
                return Direction.In;
            }
        }

        public bool IsConsumeForecast { get; set; }

        public decimal DocumentQuantity
        {
            get
            {
                // Casting the stored double to decimal throws OverflowException for NaN, infinity
                // or values outside the decimal range.
                return (decimal)_Mor.U_Quantity;
            }
            set
            {
                _Mor.U_Quantity = (double)value;
            }
        }

        public decimal ConsumedQuantity
        {
            get
            {
                return (decimal)_Mor.U_ActualQty;
            }
            set
            {
                _Mor.U_ActualQty = (double)value;
            }
        }

        public decimal OpenQuantity
        {
            get
            {
                // Planned minus actual quantity: 10 planned and 4 done gives 6, and the result
                // goes negative if actual exceeds planned.
                return DocumentQuantity - ConsumedQuantity;
            }
        }

        public string WhsCode
        {
            get
            {
                return _Mor.U_Warehouse;
            }
            set
            {
                _Mor.U_Warehouse = value;
            }
        }

        public DateTime DemandDate { get; set; }

        public IList<ILink> Links { get; set; }

        public RecomendationArg CreationArguments { get; set; }

        public void Move(DateTime startDate, DateTime endDate)
        {
            try
            {
                // The release date goes on the header; the DueDate setter then splits endDate into
                // the order's date and time fields.
                Header.ReleaseDate = startDate;
                DueDate = endDate;
                foreach (var mrpEntity in Entities)
                {
                    var path = mrpEntity.Owner;
                    // Only enabled intervals in every-X-days mode are re-anchored, to the new
                    // start date.
                    if (path.OrderInterval.IsEnabled && path.OrderInterval.Mode == OrderIntervalMode.EveryXDays)
                    {
                        path.OrderInterval.Date = startDate;
                    }
                }

                foreach (var line in _Mor.Lines.Where(p => !(p is MorLineProxy)))
                {
                    // Scrap and coproduct lines take endDate as their due date and their entities
                    // move to it; the entities of every other line move to startDate.
                    if (line is ManufacturingOrderScraps || line is ManufacturingOrderCoproducts)
                    {
                        line.DueDate = endDate;
                        foreach (var proxy in line?.Entities)
                        {
                            proxy.Move(endDate);
                        }
                    }
                    else
                    {
                        foreach (var proxy in line?.Entities)
                        {
                            proxy.Move(startDate);
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Rethrows unchanged, keeping the original stack trace.
                throw;
            }
        }
    }
}
