/*
 * Writes and removes UDO master-data records through the company's general service, driven by a
 * BaseModel's property dictionary and child tables. Saving checks whether a row with the model's
 * Code exists, then loads that record or creates an empty one. It copies the header properties and
 * rebuilds every child collection from the model's rows, then calls Add or Update. Deleting
 * repeats the existence check and deletes by Code only when a row is found. Each method gets the
 * company service itself and disposes it at the end.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.Connection;
using System;
using System.Collections.Generic;

namespace CylaLia.Base.Packaging
{
    public static class WMSConnectionExtension
    {
        public static void SaveMasterDataUdo(this WMSConnection connection, BaseModel data)
        {
            var companyService = connection.Company.GetCompanyService();
            var gs = companyService.GetGeneralService(data.UdoKey);
            GeneralData document = null;

            // The result controls both the Add-or-Update choice and whether old child rows are
            // first deleted through SQL.
            var exists = connection.ExecuteScalar<int>($@"SELECT COUNT(*) FROM ""{data.TableName}"" WHERE ""Code"" = '{EscapeSqlValue(data.Properties["Code"])}'") > 0;

            if (exists)
            {
                var fp = (GeneralDataParams)gs.GetDataInterface(GeneralServiceDataInterfaces.gsGeneralDataParams);
                fp.SetProperty("Code", data.Properties["Code"]);
                document = gs.GetByParams(fp);
            }
            else
                document = (GeneralData)gs.GetDataInterface(GeneralServiceDataInterfaces.gsGeneralData);

            foreach (var property in data.Properties)
            {
                // Null model values are skipped, so the field keeps whatever the loaded or new
                // record already holds.
                if (property.Value == null)
                    continue;

                // Code and Name are the only header keys written under their own names; all other
                // keys get the "U_" prefix.
                if (property.Key.Equals("Code", StringComparison.InvariantCultureIgnoreCase) || property.Key.Equals("Name", StringComparison.InvariantCultureIgnoreCase))
                {
                    document.SetProperty(property.Key, property.Value);
                    continue;
                }

                dynamic value = property.Value;
                dynamic dbValue = document.GetProperty("U_" + property.Key);

                // Narrows the value when the model holds an Int64 but the field currently reads as
                // Int32, so the type passed to SetProperty matches the field's.
                if (value.GetType().Name == "Int64" && dbValue.GetType().Name == "Int32")
                {
                    document.SetProperty("U_" + property.Key, (int)property.Value);
                    continue;
                }
                else
                    document.SetProperty("U_" + property.Key, property.Value);
            }

            if (data.Children.Count > 0)
            {

                foreach (var tableChild in data.Children)
                {
                    // For an existing record, the child table's rows for this Code are removed
                    // directly before the collection is rebuilt.
                    if (exists)
                        connection.ExecuteQuery($@"DELETE FROM ""{tableChild.TableName}"" WHERE ""Code"" = '{EscapeSqlValue(data.Code)}'");

                    var childs = document.Child(tableChild.UdoKey);

                    // Removal runs from the last index down, so removing a line does not shift the
                    // indexes still to visit.
                    for (int i = childs.Count - 1; i >= 0; i--)
                        childs.Remove(i);

                    foreach (var rowdata in tableChild.Rows)
                    {
                        var newChild = childs.Add();
                        foreach (var property in rowdata.Properties)
                        {
                            if (property.Value == null)
                                continue;

                            // Child rows never take Code, and take Name only in tables whose name
                            // starts with the "@CT_WMS_BAR" prefix.
                            if (property.Key.Equals("Code", StringComparison.InvariantCultureIgnoreCase))
                                continue;

                            if (property.Key.Equals("Name", StringComparison.InvariantCultureIgnoreCase) && !tableChild.TableName.StartsWith("@CT_WMS_BAR", StringComparison.InvariantCultureIgnoreCase))
                                continue;

                            dynamic value = property.Value;
                            dynamic dbValue = newChild.GetProperty("U_" + property.Key);

                            if (value.GetType().Name == "Int64" && dbValue.GetType().Name == "Int32")
                            {
                                newChild.SetProperty("U_" + property.Key, (int)property.Value);
                                continue;
                            }
                            else
                                newChild.SetProperty("U_" + property.Key, property.Value);
                        }
                    }
                }
            }

            // A new record is added, an existing one updated, using the same GeneralData built
            // above.
            if (!exists)
                gs.Add(document);
            else
                gs.Update(document);


            ((IDisposable)companyService).Dispose();
        }

        public static void DeleteMasterDataUdo(this WMSConnection connection, BaseModel data)
        {
            // If no row matches, nothing is deleted and no error is raised.
            var exists = connection.ExecuteScalar<int>($@"SELECT COUNT(*) FROM ""{data.TableName}"" WHERE ""Code"" = '{EscapeSqlValue(data.Code)}'") > 0;

            if (exists)
            {

                var companyService = connection.Company.GetCompanyService();
                var gs = companyService.GetGeneralService(data.UdoKey);

                var fp = (GeneralDataParams)gs.GetDataInterface(GeneralServiceDataInterfaces.gsGeneralDataParams);
                fp.SetProperty("Code", data.Properties["Code"]);

                gs.Delete(fp);
                ((IDisposable)companyService).Dispose();

            }
        }

        /// <summary>
        /// Doubles each single quote so the value stays inside its quoted SQL literal, e.g. ab'c
        /// becomes ab''c.
        /// </summary>
        private static string EscapeSqlValue(object value)
        {
            return Convert.ToString(value)?.Replace("'", "''");
        }
    }
}
