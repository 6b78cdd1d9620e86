using System;
using System.Linq;
using System.Collections.Generic;
using CylaLia.Base.Extensions;
using CylaLia.WebAPI.Model.BusinessItem;

namespace CylaLia.Base.Tools
{
    /// <summary>
    /// Walks nested storage units and totals item quantities held in them.
    /// </summary>
    public class SUToolsExt
    {
        /// <summary>
        /// Необходим для отбора определенных элементов устройства (SU)
        /// Нужны лишь те элементы, для code у которых соответствие как указано в переменной funcTest
        /// Код для теста:         (lpChild) => (string)lpChild["SUCode"] == test
        /// <example>Пример отбора устройства по SUCode<c> (box) => (string)box["SUCode"] == subItem.Code </c></example>
        /// </summary>
        public static List<LicensePlate> IterateActionOverItemsLicencePlates(BusinessItem header, List<LicensePlate> items, Func<LicensePlate, bool> funcTest)
        {
            // A null list is replaced so a first call can pass null and recursive calls share one
            // list.
            if (items == null)
            {
                items = new List<LicensePlate>();
            }

            // A unit is added once per SUCode, so a plate reached twice through nesting is not
            // counted twice in the list, though funcTest still runs on it each time it is met.
            if (header is LicensePlate && funcTest((LicensePlate)header) && !items.Any(e => e["SUCode"] == header["SUCode"]))
            {
                items.Add((LicensePlate)header);
            }

            foreach (var lp in header.LicensePlates)
            {
                if (lp != null)
                {
                    if (funcTest(lp) && !items.Any(e => e["SUCode"] == lp["SUCode"]))
                    {
                        items.Add(lp);
                    }

                    // Only lines of the first child whose ItemType is "SU" lead deeper; each names
                    // a nested unit by ItemCode, which is matched to a child plate's SUCode
                    // ignoring case.
                    foreach (SubBusinessItemContainer item in lp.Childs[0].Properties.Where(k => k.Properties.Exists(z => z.Name.EqualsICIC("ItemType")) && k["ItemType"] == "SU"))
                    {
                        LicensePlate lpItem = lp.LicensePlates.FirstOrDefault(s => s["SUCode"].Equals(item["ItemCode"], StringComparison.InvariantCultureIgnoreCase));
                        if (lpItem != null)
                        {
                            IterateActionOverItemsLicencePlates(lpItem, items, funcTest);
                        }
                            
                    }
                }
            }
            return items;
        }

        /// <summary>
        /// Функция расчета доступного количества в разрезе устройства (SU) с учетом складской ячейки и нарезки.
        /// </summary>
        /// <param name="value">BusinessItem со перечнем ТСД для расчета</param>
        /// <param name="itemCode">Элемент, для которого ищем остаток</param>
        /// <param name="whsCode">Код склада (сравнивать регистрозависимо)</param>
        /// <param name="distNumber">Нарезка (Serial/Batch) (сравнивать регистрозависимо)</param>
        /// <param name="binAbs">Складская ячейка</param>
        /// <param name="verifyInDB"><c>TRUE</c> - передается только из Portal. где контроль InDB=False желателен.</param>
        /// <param name="filterSU">Устройство (SU)</param>
        /// <returns>Количество в складских единицах измерения</returns>
        public static float BatchQtyBaseUnitsExistInSULines(BusinessItem value, string itemCode, string whsCode, string distNumber, int binAbs = 0, bool verifyInDB = true, string filterSU = "")
        {
            BusinessItem tempValue = new BusinessItem();
            // An empty filterSU keeps every top-level unit of the warehouse; otherwise only the
            // unit with that SUCode. Nested units are not filtered by warehouse here.
            if (string.IsNullOrEmpty(filterSU))
            {
                tempValue.LicensePlates.AddRange(value.LicensePlates.Where(k => k["WhsCode"] == whsCode));
            }
            else
            {
                tempValue.LicensePlates.AddRange(value.LicensePlates.Where(k => k["SUCode"] == filterSU && k["WhsCode"] == whsCode));
            }


            List<LicensePlate> items = null;
            float quantityInSus = 0;
            // По всем документам
            items = IterateActionOverItemsLicencePlates(tempValue, items,
                stu =>
                {
                    // Если документ  не был подтвержден
                    if (stu?["InDB"] == false && verifyInDB || !verifyInDB)
                    {
                        // если есть не пустой binAbs
                        if (binAbs > 0)
                        {
                            // Получим список распределений по ячейкам для элемента
                            List<SubBusinessItemContainer> lines = stu.Childs[0].Properties.Where(it => it["ItemCode"] == itemCode)
                                .SelectMany(sel => sel.BinAllocations).ToList();
                    
                            // When a bin is given, only bin allocations with that BinAbsEntry are
                            // summed and distNumber is ignored.
                            quantityInSus += lines.Where(k => k["BinAbsEntry"] == binAbs).ToList().Sum(s => s.GetValue<float>("Quantity"));
                        }
                        else
                        {
                            List<SubBusinessItemContainer> lines = stu.Childs[0].Properties.Where(it => it["ItemCode"] == itemCode)
                                .SelectMany(sel => sel.SubLines).ToList();
                            // An empty or null distNumber sums all sub-lines of the item
                            // regardless of batch or serial.
                            if (!string.IsNullOrEmpty(distNumber))
                            {
                                quantityInSus += lines.Where(k => k["DistNumber"] == distNumber).ToList()
                                    .Sum(s => s.GetValue<float>("Quantity"));
                            }
                            else
                            {
                                quantityInSus += lines.Sum(s => s.GetValue<float>("Quantity"));
                            }
                        }
                    }

                    // The predicate never selects a unit; it is called only to add each visited
                    // unit's quantity to quantityInSus, so the returned list stays empty and the
                    // total is the result.
                    return false;
                });
      
            return quantityInSus;
        }
    }
}
