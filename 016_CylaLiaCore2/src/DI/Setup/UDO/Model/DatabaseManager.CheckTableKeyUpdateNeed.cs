/*
 * Decides whether a UDO table key must be added, updated or left alone by comparing the wanted key
 * with the key already defined. It returns "A" when no key of that name exists for the table, "U"
 * when the uniqueness flag or the set of columns differs, and "N" when both match. The first
 * method reads the definition through QueryManager queries against OUKD and then UKD1. The second
 * does the same checks against an already loaded TableRepresentation, with no database access.
 */
using System;
using System.Linq;
using CylaLia.BaseLayer.DI;
using CylaLia.Core2.DI.Database;

using PostSharp.Patterns.Diagnostics;
using CylaLia.Core2.DI.Setup.UDO.Model.Representation;

namespace CylaLia.Core2.DI.Setup.UDO.Model
{
    public partial class DatabaseManager
    {
        /// <summary>
        /// Runs two queries in sequence, because the KeyId read from the OUKD row is needed as the
        /// filter for the UKD1 column lookup.
        /// </summary>
        private string CheckTableKeyUpdateNeed(IUDOTableKey key)
        {
            try
            {
                var qm = new QueryManager();
                qm.SimpleTableName = "OUKD";
                qm.SetSimpleResultFields("UniqueKey", "KeyId");
                qm.SetSimpleWhereFields("TableName", "KeyName");
                        // The table name gets an "@" prefix here and again in the UKD1 query, so
                        // both lookups must use the same prefixed form.
                        var keys = qm.ExecuteSimpleParameters(Token,"@" + key.TableName, key.Keyname);
                        if (keys.RecordCount == 0)
                {
                            keys.CleanMemory();
                            return "A";
                }
                        var uniqueKeyString = keys.Fields.Item("UniqueKey").Value.ToString();
                        // The Unique enum is turned into the stored text form, "Y" for tYES and
                        // "N" otherwise, before the string comparison.
                        if(!(  uniqueKeyString.Equals(key.Unique.Equals(BoYesNoEnum.tYES)?"Y":"N")))
                   {
                            keys.CleanMemory();
                            return "U";
                }
                        var id = (int)keys.Fields.Item("KeyId").Value;
                        qm.SimpleTableName = "UKD1";
                        qm.SetSimpleResultFields("ColAlias");
                        qm.SetSimpleWhereFields("KeyId", "TableName");

                        var Ukd1 = qm.ExecuteSimpleParameters(Token, id, "@" + key.TableName);
                        // Comparing counts first means the loop only has to check that each stored
                        // alias is among the key fields. For example, wanted fields {A,B} against
                        // stored {A,C} pass the count check, then C fails the lookup and the
                        // result is "U".
                        if ((Ukd1.RecordCount).Equals(key.Fields.Count))
                        {
                            Ukd1.MoveFirst();
                            while (!Ukd1.EoF)
                            {
                                try
                                {
                                    if (!key.Fields.Contains(Ukd1.Fields.Item("ColAlias").Value.ToString()))
                                    {
                                        Ukd1.CleanMemory();
                                        return "U";
                                    }
                                }
                                finally
                                {
                                }
                                Ukd1.MoveNext();
                            }

                            Ukd1.CleanMemory();
                            return "N";
                        }
                        else
                        {
                            Ukd1.CleanMemory();
                            return "U";
                        }
            }
            finally
            {
            }
        }


        private string CheckTableKeyUpdateNeedNew(TableRepresentation dbtable, IUDOTableKey key)
        {
            try
            {
                var key1 = key;
              var datakey = dbtable.Keys.FirstOrDefault(p => p.KeyName==key1.Keyname);
                if (datakey==null)
                    return "A";
                // UniqueKey is compared as a bool against whether Unique equals tYES.
                if (datakey.UniqueKey != key1.Unique.Equals(BoYesNoEnum.tYES))
                    return "U";
                
                // The same count check comes before the containment check, but here the loop runs
                // over the wanted fields and not over the stored values.
                if (datakey.Values.Count()!= key1.Fields.Count())
                    return "U";
                foreach (var item in key1.Fields)
                {
                    if (!datakey.Values.Any(p => p.ColAlias == item))
                        return "U";
                }

                return "N";

            }
            finally
            {
            }
        }


    }
}
