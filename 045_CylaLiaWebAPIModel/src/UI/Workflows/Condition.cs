/*
 * Describes one workflow condition: a field name or comma-separated list of names, flags that
 * choose the test, a compare type, and an expected value kept as text. GetValue converts that text
 * for a data type, and Clone gives a member copy, which is enough since every member is a string
 * or bool.
 */
using System;

namespace CylaLia.WebAPI.Model.UI.Workflows
{
    public class Condition : ICloneable
    {
        public Condition()
        {
            Field = "";
            CompareType = "";
            Value = "";
            IgnoreNextActions = false;
        }

        public string Field { get; set; }

        public bool RequiredValue { get; set; }

        public bool Empty { get; set; }

        public bool CompareValue { get; set; }

        public bool IgnoreNextActions { get; set; }

        public string CompareType { get; set; }

        public string Value { get; set; }

        /// <summary>
        /// Only BOBool and BOString convert; other types give default(T). bool.Parse throws on
        /// anything but "true" or "false" in any letter case, and T must be the converted type or
        /// the cast throws InvalidCastException.
        /// </summary>
        public T GetValue<T>(PropertyDataType datatype)
        {
            T ret;
            if (datatype == PropertyDataType.BOBool) { ret = (T)(object)(bool.Parse(Value)); }
            else if (datatype == PropertyDataType.BOString) { ret = (T)(object)Value; }
            else { ret = default(T); }

            return ret;
        }

        public object Clone()
        {
            Condition cond = this.MemberwiseClone() as Condition;
            return cond;
        }
    }
}
