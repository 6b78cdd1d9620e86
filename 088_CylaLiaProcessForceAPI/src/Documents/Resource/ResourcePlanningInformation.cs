/*
 * Represents one row of a resource's planning-information child table, keeping every column value
 * in the inherited FieldDictionary under the column's name. IsRowFilled decides whether a row has
 * enough data to count. SetSqlVariable derives U_SqlVariable from the other columns, using
 * GetSqlVariableTableName to map the table choice to an alias. Set U_IsSqlQueryEnabled,
 * U_SqlQuery, U_Table and U_Field before calling SetSqlVariable, because it reads them once and
 * does not update the result when they change later.
 */
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.ProcessForce.API.Extensions;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using DefaultValueAttribute = System.ComponentModel.DefaultValueAttribute;

namespace CylaLia.ProcessForce.API.Documents.Resource
{
    internal class ResourcePlanningInformation : ChildBeans, IUDOChildBean, IResourcePlanningInformation, IEnumerable<IResourcePlanningInformation>
    {
        #region Constructors

        public ResourcePlanningInformation(bool master) : base(master)
        {
        }

        public ResourcePlanningInformation(ChildBeans childBeans) : base(childBeans)
        {
        }

        public ResourcePlanningInformation(bool master, IUDOBean masterbean) : base(master, masterbean)
        {
        }

        #endregion Constructors

        #region UDO Properties

        public string Code
        {
            // Every property reads and writes its FieldDictionary entry by a literal key, so
            // renaming a key breaks that column's access.
            get => FieldDictionary["Code"].Value;
            set => FieldDictionary["Code"].Value = value;
        }

        public int LineId
        {
            get => FieldDictionary["LineId"].Value;
            set => FieldDictionary["LineId"].Value = value;
        }

        public string Object
        {
            get => FieldDictionary["Object"].Value;
            set => FieldDictionary["Object"].Value = value;
        }

        public int LogInst
        {
            get => FieldDictionary["LogInst"].Value;
            set => FieldDictionary["LogInst"].Value = value;
        }

        public string U_PlanningInfo
        {
            get => FieldDictionary["U_PlanningInfo"].Value;
            set => FieldDictionary["U_PlanningInfo"].Value = value;


        }

        /// <summary>
        /// Undefined is the default, so a new row is not filled through the table path until a
        /// table is chosen.
        /// </summary>
        [DefaultValue(ResourcePlanningInformationTableType.Undefined)]
        public ResourcePlanningInformationTableType U_Table
        {
            get => FieldDictionary["U_Table"].Value;
            set => FieldDictionary["U_Table"].Value = value;
        }

        public string U_Field
        {
            get => FieldDictionary["U_Field"].Value;
            set => FieldDictionary["U_Field"].Value = value;
        }

        public string U_SqlVariable
        {
            get => FieldDictionary["U_SqlVariable"].Value;
            set => FieldDictionary["U_SqlVariable"].Value = value;
        }

        [DefaultValue(YesNoType.No)]
        public YesNoType U_IsSqlQueryEnabled
        {
            get => FieldDictionary["U_IsSqlQueryEnabled"].Value;
            set => FieldDictionary["U_IsSqlQueryEnabled"].Value = value;
        }

        public string U_SqlQuery
        {
            get => FieldDictionary["U_SqlQuery"].Value;
            set => FieldDictionary["U_SqlQuery"].Value = value;
        }

        #endregion UDO Properties
        /// <summary>
        /// Lets the collection of rows be iterated as IResourcePlanningInformation items through
        /// ChildBeansEnum.
        /// </summary>
        public IEnumerator<IResourcePlanningInformation> GetEnumerator() => new ChildBeansEnum<IResourcePlanningInformation>(this);
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        public override void InitChild()
        {
            // Fixes the row-number name for this child table when the child is initialised.
            RowNumUDS = "RSC3_RowNo";
        }

        /// <summary>
        /// The checks run in priority order. An empty U_PlanningInfo always fails. If SQL is
        /// enabled, only U_SqlQuery is checked. Otherwise a defined table plus a field is needed.
        /// For example, with U_PlanningInfo "X", SQL disabled and U_Table Undefined, the result is
        /// false even when U_Field is set.
        /// </summary>
        public override bool IsRowFilled()
        {
            if (string.IsNullOrEmpty(U_PlanningInfo))
            {
                return false;
            }
            if (U_IsSqlQueryEnabled == YesNoType.Yes)
            {
                return !string.IsNullOrEmpty(U_SqlQuery);
            }
            if (U_Table != ResourcePlanningInformationTableType.Undefined)
            {
                return !string.IsNullOrEmpty(U_Field);
            }
            return false;
        }


        public void SetSqlVariable()
        {
            if (U_IsSqlQueryEnabled == YesNoType.Yes)
            {
                U_SqlVariable = U_SqlQuery;
                return;
            }

            // Sets an empty string so that a value left from earlier settings does not stay
            // behind.
            if (U_Table == ResourcePlanningInformationTableType.Undefined || string.IsNullOrEmpty(U_Field))
            {
                U_SqlVariable = "";
                return;
            }

            string tableAlias = GetSqlVariableTableName();
            // An empty alias comes back for any table type that GetSqlVariableTableName does not
            // map.
            if (string.IsNullOrEmpty(tableAlias))
            {
                U_SqlVariable = "";
                return;
            }
            U_SqlVariable = $@"{tableAlias}.{U_Field}";

        }

        /// <summary>
        /// Returns a fixed alias for each of the four mapped table types and an empty string for
        /// any other value, including Undefined.
        /// </summary>
        private string GetSqlVariableTableName()
        {
            if (U_Table == ResourcePlanningInformationTableType.ManufacturingOrder)
            {
                return "@OMOR";
            }
            if (U_Table == ResourcePlanningInformationTableType.Operation)
            {
                return "@MOR12";
            }
            if (U_Table == ResourcePlanningInformationTableType.Resource)
            {
                return "@MOR16";
            }
            if (U_Table == ResourcePlanningInformationTableType.Dynamic)
            {
                return "@Dyn";
            }
            return "";
        }
    }
}
