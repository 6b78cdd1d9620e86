/*
 * Adds a production WIP type enum, and alias properties on AccountsData that read and write its
 * AccountCode, AccountName and AccountGroup members while keeping no data of their own.
 */
using CylaLia.BaseLayer.DI;
using Newtonsoft.Json;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.Core2.DI.Tools.Accounting
{
    public partial class AccountPicker
    {
        public enum ProductionWipType
        {
            /// <summary>
            /// Explicit numbers keep stored values stable if members are reordered.
            /// </summary>
            Component = 0,
            MasterItem = 1
        }

        public partial class AccountsData
        {
            public string VipAcct
            {
                get => AccountCode;
                set => AccountCode = value;
            }

            /// <summary>
            /// Setting this also changes AccountName, because both share one value.
            /// </summary>
            public string VipVarianceAcct
            {
                get => AccountName;
                set => AccountName = value;
            }

            public string ExpensesAct
            {
                get => AccountGroup;
                set => AccountGroup = value;
            }

            public AccountsData()
            {
            }
        }
    }
}
