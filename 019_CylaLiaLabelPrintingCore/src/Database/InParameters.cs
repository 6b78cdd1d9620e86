/*
 * Turns one IN-list filter into numbered command parameters plus the matching placeholder text, or
 * joins its values directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.LabelPrinting.Core.Database
{
    public class InParameters
    {
        public string Name { get; set; }
        public IList<string> Value { get; set; }
        public Type ParameterType { get; set; }

        /// <summary>
        /// The GUID prefix is drawn once per instance, so two IN lists in one command get distinct
        /// names such as in&lt;guid&gt;_0.
        /// </summary>
        private readonly string parameterPrefix = "in" + Guid.NewGuid().ToString("N");

        private string ParameterName(int index)
        {
            return parameterPrefix + "_" + index;
        }

        public IList<BaseParameters> GetBaseParametersList()
        {
            IList<BaseParameters> list = new List<BaseParameters>();
            for (int i = 0; i < Value.Count; i++)
            {
                list.Add(new BaseParameters { Name = "@" + ParameterName(i), ParameterType = ParameterType, Value = Value[i] });
            }
            return list;
        }

        public string JoinedString()
        {
            return string.Join(",@", Enumerable.Range(0, Value.Count).Select(ParameterName).ToArray());
        }

        public string NoModifiedJoin()
        {
            return string.Join(",", Value.ToArray());
        }
        /// <summary>
        /// For [a,b] this gives a','b and leaves the outer quotes to the caller.
        /// </summary>
        public string ModifiedJoin()
        {
            return string.Join("','", Value.ToArray());
        }
    }

}
