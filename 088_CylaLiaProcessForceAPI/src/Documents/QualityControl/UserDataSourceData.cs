/*
 * Describes one user data source by type, code and name, plus a table code and three loosely typed
 * extra values. Both parameterised constructors run the empty one first, so fields they leave
 * unset end up as empty strings rather than null.
 */
using System;

namespace CylaLia.ProcessForce.API.Documents.QualityControl
{
    class UserDataSourceData
    {
        public UserDataSourceType Type { get; set; }
        public string Code { get; set; }
        public string Name { get; set; }
        public string TableCode { get; set; }
        /// <summary>
        /// The Additional values are typed object, but every constructor stores strings in them.
        /// </summary>
        public object Additional1 { get; set; }
        public object Additional2 { get; set; }
        public object Additional3 { get; set; }
        public UserDataSourceData()
        {
            // Stays Unknown until a chained constructor replaces it.
            Type = UserDataSourceType.Unknown;
            Code = "";
            Name = "";
            TableCode = "";
            Additional1 = "";
            Additional2 = "";
            Additional3 = "";
        }

        public UserDataSourceData(UserDataSourceType userDataSourceType, string code, string name) :this()
        {
            Type = userDataSourceType;
            Code = code;
            Name = name;
        }

        public UserDataSourceData(UserDataSourceType userDataSourceType, string code, string name, string tableCode, string additional1, string additional2, string additional3):this()
        {
            Type = userDataSourceType;
            Code = code;
            Name = name;
            TableCode = tableCode;
            Additional1 = additional1;
            Additional2 = additional2;
            Additional3 = additional3;
        }
    }
}
