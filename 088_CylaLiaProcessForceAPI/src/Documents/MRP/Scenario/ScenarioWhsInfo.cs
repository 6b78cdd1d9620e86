/*
 * Holds rows of a scenario child table whose values live in the inherited FieldDictionary, keyed
 * by column name, so each property reads or writes one entry. Enumerating the object yields
 * IScenarioWhsInfo rows through ChildBeansEnum, and a row counts as filled only once U_WhsCode is
 * non-empty. The two DS_ properties are not stored: each get runs a database query with the
 * current Token and U_WhsCode, so they reflect whatever code is set at the time of reading.
 */
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.ProcessForce.API.Queries.MRP;
using System;
using System.Collections;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Documents.MRP.Scenario
{
    internal class ScenarioWhsInfo : ChildBeans, IScenarioWhsInfo, IUDOChildBean, IEnumerable<IScenarioWhsInfo>, IEnumerable
    {
        public ScenarioWhsInfo(bool master) : base(master)
        {
        }

        public ScenarioWhsInfo(ChildBeans childBeans) : base(childBeans)
        {
        }

        public ScenarioWhsInfo(bool master, IUDOBean masterbean) : base(master, masterbean)
        {
        }

        public IEnumerator<IScenarioWhsInfo> GetEnumerator()
        {
            // Passing this lets ChildBeansEnum walk the rows through the inherited ChildBeans
            // state.
            return new ChildBeansEnum<IScenarioWhsInfo>(this);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            // Non-generic enumeration delegates to the generic one so both paths yield the same
            // rows.
            return GetEnumerator();
        }

        public override bool IsRowFilled()
        {
            // Whitespace-only codes still count as filled, since only null and empty are rejected;
            // the flag and date columns play no part in this check.
            return !string.IsNullOrEmpty(U_WhsCode);
        }

        public string Code { get => FieldDictionary["Code"].Value; set => FieldDictionary["Code"].Value = value; }
        public int LineId { get => FieldDictionary["LineId"].Value; set => FieldDictionary["LineId"].Value = value; }
        /// <summary>
        /// Object and LogInst have no setter, so callers can only read them.
        /// </summary>
        public string Object => FieldDictionary["Object"].Value;
        public int LogInst => FieldDictionary["LogInst"].Value;
        public string U_WhsCode { get => FieldDictionary["U_WhsCode"].Value; set => FieldDictionary["U_WhsCode"].Value = value; }
        public YesNoType U_Demand { get => FieldDictionary["U_Demand"].Value; set => FieldDictionary["U_Demand"].Value = value; }
        public YesNoType U_Supply { get => FieldDictionary["U_Supply"].Value; set => FieldDictionary["U_Supply"].Value = value; }
        public YesNoType U_BatchReleased { get => FieldDictionary["U_BatchReleased"].Value; set => FieldDictionary["U_BatchReleased"].Value = value; }
        public YesNoType U_BatchNotAcc { get => FieldDictionary["U_BatchNotAcc"].Value; set => FieldDictionary["U_BatchNotAcc"].Value = value; }
        public YesNoType U_BatchLocked { get => FieldDictionary["U_BatchLocked"].Value; set => FieldDictionary["U_BatchLocked"].Value = value; }
        public YesNoType U_BatchExpDate { get => FieldDictionary["U_BatchExpDate"].Value; set => FieldDictionary["U_BatchExpDate"].Value = value; }
        public DateTime U_BatchExpFrom { get => FieldDictionary["U_BatchExpFrom"].Value; set => FieldDictionary["U_BatchExpFrom"].Value = value; }
        public DateTime U_BatchExpTo { get => FieldDictionary["U_BatchExpTo"].Value; set => FieldDictionary["U_BatchExpTo"].Value = value; }
        public YesNoType U_InclInventory { get => FieldDictionary["U_InclInventory"].Value; set => FieldDictionary["U_InclInventory"].Value = value; }
        public string DS_WhsName
        {
            get
            {
                // Starts empty so an unmatched or empty code yields an empty name rather than
                // null.
                string retVal = string.Empty;
                QueryManager qMng = new QueryManager();
                qMng.SimpleTableName = "OWHS";
                qMng.SetSimpleResultFields("WhsName");
                qMng.SetSimpleWhereFields("WhsCode");
                // Single-column lookup on OWHS matching WhsCode to U_WhsCode; a code with one
                // match gives that row's WhsName.
                CTRecordset rec = qMng.ExecuteSimpleParameters(Token, U_WhsCode);
                if (rec.RecordCount > 0)
                    retVal = rec.Fields.Item(0).Value;
                // Releases the recordset only after the value has been copied into retVal.
                rec.CleanMemory();
                return retVal;
            }
        }
        public string DS_Location
        {
            get
            {
                // Returns the first field of the result, or an empty string when no row matches.
                CTRecordset qCatCode = new MRPBaseQueries().GetWarehouseLocationName(Token, U_WhsCode);
                if (qCatCode.RecordCount > 0)
                    return qCatCode.Fields.Item(0).Value;
                else
                    return string.Empty;
            }
        }
    }
}
