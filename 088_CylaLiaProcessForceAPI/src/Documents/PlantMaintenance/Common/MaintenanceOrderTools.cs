/*
 * Replaces the entries of a form combo box, or of a combo box column in a matrix item, with a
 * dictionary's key/description pairs. Both helpers clear old values back to front, add the new
 * pairs and ignore errors in that step. In a finally block they show descriptions only and pass
 * each fetched UI object to Memory.ReleaseComObject.
 */
using CylaLia.Core.DI.Tools;
using SAPbouiCOM;
using System;
using System.Collections.Generic;
using System.Linq;


namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common
{
    partial class MaintenanceOrderTools
    {
        /// <summary>
        /// Dictionary keys become the stored values and dictionary values the shown descriptions;
        /// selectValue, when given, is matched against the keys.
        /// </summary>
        internal static void LoadValidValues(SAPbouiCOM.Items items, string comboBoxId, Dictionary<string, string> data, object selectValue = null)
        {

            // These lookups run before the try, so a missing item throws to the caller without the
            // finally block running. A control that is not a ComboBox makes comboBox null, and the
            // next line then throws.
            var item = items.Item(comboBoxId);
            var comboBox = (item.Specific as SAPbouiCOM.ComboBox);

            var validValues = comboBox.ValidValues;
            try
            {
                // Removing by index from the end keeps the lower indices valid, so three entries
                // are removed as 2, 1, then 0.
                for (int i = validValues.Count - 1; i >= 0; i--)
                {
                    validValues.Remove(i, SAPbouiCOM.BoSearchKey.psk_Index);
                }

                foreach (var keyValuePair in data)
                {
                    validValues.Add(keyValuePair.Key, keyValuePair.Value);
                }
                if (selectValue != null)
                {
                    // A failed selection is caught here, so the values just added stay loaded.
                    try
                    {
                        comboBox.Select(selectValue, SAPbouiCOM.BoSearchKey.psk_ByValue);
                    }
                    catch
                    {
                    }
                    
                }    
               
            }
            catch (Exception)
            {

            }
            finally
            {
                comboBox.ExpandType = SAPbouiCOM.BoExpandType.et_DescriptionOnly;
                Memory.ReleaseComObject(validValues);
                Memory.ReleaseComObject(comboBox);
                Memory.ReleaseComObject(item);          
            }
        }


        internal static void LoadValidValuesToColumnComboBox(SAPbouiCOM.Form form, string matrixId, string columnId, Dictionary<string, string> data)
        {

            var items = form.Items;
            var item = items.Item(matrixId);
            dynamic matrix = item.Specific;
            dynamic columns = matrix.Columns;
            dynamic column = columns.Item(columnId);
            dynamic validValues = column.ValidValues;

            try
            {
                for (int i = validValues.Count - 1; i >= 0; i--)
                {
                    validValues.Remove(i, SAPbouiCOM.BoSearchKey.psk_Index);

                }

                foreach (var keyValuePair in data)
                {
                    validValues.Add(keyValuePair.Key, keyValuePair.Value);
                }




            }
            catch (Exception)
            {

            }
            finally
            {

                // This runs in the finally block, so the display mode is set even when loading
                // threw; objects are then released from the innermost out to the form's Items
                // collection.
                column.ExpandType = BoExpandType.et_DescriptionOnly;


                Memory.ReleaseComObject(validValues);
                Memory.ReleaseComObject(column);
                Memory.ReleaseComObject(columns);
                Memory.ReleaseComObject(matrix);
                Memory.ReleaseComObject(item);
                Memory.ReleaseComObject(items);
            }
        }
    }
}
