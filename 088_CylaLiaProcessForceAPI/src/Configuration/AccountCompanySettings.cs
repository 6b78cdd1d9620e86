/*
 * Loads company-level settings for advanced G/L determination and the user-defined dimension
 * fields it uses. GetSettings reads a flag from OADM and, only when it is "Y", reads the UDF rows
 * of ODMC, sorts them by Priority and turns each into an AdvGLDeterminationUDFInfo numbered in
 * that order. GetUDFDefinitions then hands out copies of the enabled entries.
 */
using CylaLia.Core.DI.Database;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.ProcessForce.API.Configuration
{
    public class AccountCompanySettings:CompanyBasedSettings
    {
        public bool AdvancedGLDeterminationEbabled { get; private set; }
        private List<AdvGLDeterminationUDFInfo> _DIMs { get; set; }



        protected override bool GetSettings(string Token)
        {
            AdvancedGLDeterminationEbabled= QueryManager.ExecuteSimpleQuery<string>(Token, "OADM","NewAcctDe").Equals("Y", StringComparison.OrdinalIgnoreCase);
            // Reset on every load, so a disabled flag leaves GetUDFDefinitions returning an empty
            // list.
            _DIMs = new List<AdvGLDeterminationUDFInfo>();
            if (AdvancedGLDeterminationEbabled)
            {
                var qm = new QueryManager();
                qm.SimpleTableName = "ODMC";
                qm.SetSimpleResultFields("Active", "DmcAlias", "Priority");
                qm.SetSimpleWhereFields("IsUDF");
                using (var rs = qm.ExecuteSimpleParameters(Token, "Y"))
                {
                    // The counter is bumped inside the last Select, which ToList runs after
                    // sorting, so numbers go 0, 1, 2 in Priority order and inactive rows also take
                    // a number.
                    int i = 0;
                    _DIMs = rs.Select(p => new
                    {
                        Acive = p.Get<string>("Active").Equals("Y"),
                        Alias = p.Get<string>("DmcAlias"),
                        Prriority = p.Get<int>("Priority")
                    }
                ).OrderBy(p => p.Prriority)
                .Select(p => new AdvGLDeterminationUDFInfo(p.Acive, p.Alias, i++)).ToList();
                }
            }
            return true;
        }

        public List<AdvGLDeterminationUDFInfo> GetUDFDefinitions()
        {
            return _DIMs.Where(p => p.Enabled).Select(p => p.Clone() as AdvGLDeterminationUDFInfo).ToList();
        }
        public class AdvGLDeterminationUDFInfo : ICloneable
        {
            public bool Enabled { get; private set; }
            private string Alias;
            public string TableName { get; private set; }
            public string FieldName { get; private set; }
            public int UDFNr { get; private set; }
            internal AdvGLDeterminationUDFInfo(bool acive, string alias, int priority)
            {
                Enabled = acive;
                UDFNr = priority;
                Alias = alias;
                if (Enabled)
                {
                    // The alias holds the table and the field joined by '-': "OINV-Proj" gives
                    // TableName "OINV" and FieldName "U_Proj". Disabled entries keep both null.
                    var splits = alias.Split('-');
                    TableName = splits[0];
                    FieldName = $"U_{splits[1]}";
                }
            }

            public bool Required => !Enabled ? false : TableName.Contains("INV");

            public object Clone()
            {
                // UDFNr goes into the priority argument, so the copy keeps the same number and
                // rebuilds the table and field from Alias.
                return new AdvGLDeterminationUDFInfo(Enabled, Alias, UDFNr);
            }
        }

    }
}
