/*
 * Gives callers three tool services as static properties, each created on first read and then
 * handed out as one shared instance.
 */
namespace CylaLia.Serialization.Tools
{

    public class Tools
    {
        /// <summary>
        /// Each field stays null until its property is first read, and nothing here resets or
        /// replaces it, so every later caller gets the same object.
        /// </summary>
        private static IDataValidationTools dataValidation = null;
        private static ISerializationTools serializationRulesTools = null;
        private static ICommonTools commonTools = null;

        public static IDataValidationTools DataValidation
        {
            get
            {
                // The instance is built only here, on the first read, so creation cost is paid
                // once per process.
                if (dataValidation == null)
                {
                    dataValidation = new DataValidationTools();
                }

                return dataValidation;
            }
        }

        public static ISerializationTools SerializationTools
        {
            get
            {
                if (serializationRulesTools == null)
                {
                    serializationRulesTools = new SerializationTools();
                }

                return serializationRulesTools;
            }
        }

        public static ICommonTools CommonTools
        {
            get
            {
                if (commonTools == null)
                {
                    commonTools = new CommonTools();
                }

                return commonTools;
            }
        }
    }
}
