/*
 * Holds one forecast row with a forecast code and a selected flag, stored in the inherited
 * FieldDictionary under the names given in each Field attribute. The row counts as filled once a
 * forecast code is set, and it enumerates its rows as IScenarioForecast items through
 * ChildBeansEnum. The DS_ properties query the @CT_PF_OMFC table by U_ForecastCode, using the
 * bean's Token, on every read. U_ForecastCode must therefore be set before they can return useful
 * values.
 */
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Enumerators;
using PostSharp.Patterns.Diagnostics;
using System;
using System.Collections;
using System.Collections.Generic;
using CylaLia.ProcessForce.API.Core.Annotations;

namespace CylaLia.ProcessForce.API.Documents.MRP.Scenario
{
    [Log]
    [NotCodeTest]
    internal class ScenarioForecast : ChildBeans, IScenarioForecast
    {
        /// <summary>
        /// All three constructors only forward to ChildBeans, so any setup happens there.
        /// </summary>
        public ScenarioForecast(bool master) : base(master)
        {
        }

        public ScenarioForecast(ChildBeans childBeans) : base(childBeans)
        {
        }

        public ScenarioForecast(bool master, IUDOBean masterbean) : base(master, masterbean)
        {
        }

        /// <summary>
        /// A row with a null or empty forecast code counts as unfilled, whatever U_Selected holds.
        /// </summary>
        public override bool IsRowFilled()
        {
            return !String.IsNullOrEmpty(U_ForecastCode);
        }

        /// <summary>
        /// Hides the base enumerator with a typed one, so foreach over this collection yields
        /// IScenarioForecast items.
        /// </summary>
        public new IEnumerator<IScenarioForecast> GetEnumerator()
        {
            return new ChildBeansEnum<IScenarioForecast>(this);
        }

        /// <summary>
        /// The non-generic interface forwards to the typed enumerator, so both paths walk the rows
        /// the same way.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        #region Properties

        /// <summary>
        /// Each property reads and writes FieldDictionary by a string key that matches the name in
        /// its Field attribute, so renaming one without the other breaks the link.
        /// </summary>
        [Key]
        [Field("Code", "Scenario Forecast Code", typeof(string), Size = 10, QueryOnly = true)]
        public string Code
        {
            get
            {
                return FieldDictionary["Code"].Value;
            }
            set
            {
                FieldDictionary["Code"].Value = value;
            }
        }

        [Field("LineId", "Scenario Forecast LineId", typeof(int), QueryOnly = true)]
        public int LineId { get { return FieldDictionary["LineId"].Value; } set { FieldDictionary["LineId"].Value = value; } }

        /// <summary>
        /// Object and LogInst have getters only, so they can be read but not assigned through this
        /// type.
        /// </summary>
        [Field("Object", "Scenario Forecast Object", typeof(string), QueryOnly = true)]
        public string Object { get { return FieldDictionary["Object"].Value; } }

        [Field("LogInst", "Scenario Forecast LogInst", typeof(int), QueryOnly = true)]
        public int LogInst { get { return FieldDictionary["LogInst"].Value; } }

        [Field("U_ForecastCode", "Forecast Code", typeof(string))]
        public string U_ForecastCode
        {
            get { return FieldDictionary["U_ForecastCode"].Value; }
            set { FieldDictionary["U_ForecastCode"].Value = value; }
        }

        [Field("U_Selected", "Selected Forecast", typeof(YesNoType))]
        public YesNoType U_Selected
        {
            get { return FieldDictionary["U_Selected"].Value; }
            set { FieldDictionary["U_Selected"].Value = value; }
        }

        #endregion Properties

        #region Displayed Values

        [DispalyedValue]
        public string DS_ForecastName
        {
            get
            {
                string result = string.Empty;

                // A new QueryManager is built on every read, so each access runs a fresh query and
                // nothing is cached.
                QueryManager QM = new QueryManager();

                QM.SimpleTableName = "@CT_PF_OMFC";

                QM.SetSimpleResultFields(new string[] { "U_ForecastName" });

                QM.SetSimpleWhereFields(new string[] { "U_ForecastCode" });

                using (var recordset = QM.ExecuteSimpleParameters(this.Token, this.U_ForecastCode))
                {
                    // Takes the first column of the recordset, which is the only result field
                    // requested.
                    result = recordset.Fields.Item(0).Value.ToString();
                }

                return result;
            }
        }

        [DispalyedValue]
        public DateTime DS_StartDate
        {
            get
            {
                var result = DateTime.MinValue;

                QueryManager QM = new QueryManager();

                QM.SimpleTableName = "@CT_PF_OMFC";

                QM.SetSimpleResultFields(new string[] { "U_StartDate" });

                QM.SetSimpleWhereFields(new string[] { "U_ForecastCode" });

                using (var recordset = QM.ExecuteSimpleParameters(this.Token, this.U_ForecastCode))
                {
                    // A missing row, or a stored value equal to 30 Dec 1899, leaves result at
                    // DateTime.MinValue. Callers should therefore test against MinValue rather
                    // than the 1899 value.
                    if (recordset.RecordCount > 0 && (DateTime)recordset.Fields.Item(0).Value != new DateTime(1899, 12, 30))
                        result = (DateTime)recordset.Fields.Item(0).Value;
                }

                return result;
            }
        }

        [DispalyedValue]
        public DateTime DS_EndDate
        {
            get
            {
                var result = DateTime.MinValue;

                QueryManager QM = new QueryManager();

                QM.SimpleTableName = "@CT_PF_OMFC";

                QM.SetSimpleResultFields(new string[] { "U_EndDate" });

                QM.SetSimpleWhereFields(new string[] { "U_ForecastCode" });

                using (var recordset = QM.ExecuteSimpleParameters(this.Token, this.U_ForecastCode))
                {
                    // Follows the same rule as DS_StartDate: only a found row whose date is not 30
                    // Dec 1899 replaces MinValue.
                    if (recordset.RecordCount > 0 && (DateTime)recordset.Fields.Item(0).Value != new DateTime(1899, 12, 30))
                        result = (DateTime)recordset.Fields.Item(0).Value;
                }

                return result;
            }
        }

        #endregion Displayed Values
    }
}
