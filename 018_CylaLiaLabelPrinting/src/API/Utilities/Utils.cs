using System;
using System.Text.RegularExpressions;
using CylaLia.LabelPrinting.Core;
using CylaLia.LabelPrinting.Core.Tools;

namespace CylaLia.LabelPrinting.API.Utilities
{
    public class Utils
    {
        /// <summary>
        /// Sets the static SAPAdmin.DB before reading SAPAdmin.DataPath, so the profile is read
        /// from a path based on that database name.
        /// </summary>
        internal static SAPAdmin GetSAPAdminFromCurrentAdminProfile(string DatabaseName)
        {
            SAPAdmin.DB = DatabaseName;
            var serializer = new Serializer();
            var adminProfile = serializer.DeSerializeObject<SAPAdmin>(SAPAdmin.DataPath);
            return adminProfile;

        }

        /// <summary>
        /// Turns a SQL LIKE pattern into an anchored, case-insensitive regex: "%" becomes ".*" and
        /// "_" becomes "."; other regex metacharacters are not escaped.
        /// </summary>
        public static Regex LikeExpressionToRegexPattern(string likePattern)
        {
            const string charGroupPlaceholder = "~~~"; // At this point we don't know if the string has asterix inside brackets, but if so, we want those asterixes to be translated to regex .* expressions so we need the string to have a placeholder character.
            string newPattern = likePattern.Replace("_", charGroupPlaceholder).Replace("%", ".*");
            // A bracket group containing an underscore is kept as a literal "_"; the match is
            // greedy, from the first "[" to the last "]".
            newPattern = Regex.Replace(newPattern, @"\[.*" + charGroupPlaceholder + ".*\\]", "_");
            newPattern = newPattern.Replace(charGroupPlaceholder, ".");
            return new Regex("^" + newPattern + "$", RegexOptions.IgnoreCase);

        }
    }
}
