namespace CylaLia.ProcessForce.API.Generators
{
    using System;
    using CylaLia.Core.Connection;
    using CylaLia.Core.DI.Database;
    using CylaLia.Core.Translations;
    using static CylaLia.ProcessForce.API.Queries.Query;
    using PostSharp.Patterns.Diagnostics;
    
    
    /// <summary>
    /// Generator daty przydatności do użycia dla podanego asortymentu.
    /// </summary>
    /// <remarks>
    /// Generowanie formatowanej daty wykorzystuje format szablonu ExpiryDateDefinition.
    /// Lista formatów umieszczona została poniżej w opisie poszczególnych parametrów funkcji. W formacie mogą zostać użyte:
    /// %ItemCode% - wymiana na kod asortymentu
    /// %Class% - wymiana na klasyfikację
    /// %PORDN% - wymiana na wartość parametru PORDN
    /// %MORDN% - wymiana na numer dokumentu ProductionOrder
    /// Przykłady:
    /// Dodanie dwóch miesięcy: Select Dateadd(month,2,getdate())
    /// Dodanie jednego roku: Select Dateadd(year,1,getdate())
    /// Pobranie daty z tabel: Select top 1 FechaProdLote From materiales
    /// Przesunięcie daty przydatności o jeden dzień: SELECT Dateadd(dd,-1,getdate())
    /// </remarks>
    public class ExpiryDateGenerator
    {
        /// <summary>
        /// Generuje datę przydatności na podstawie typu daty przydatności zdefiniowanego dla asortymentu.
        /// </summary>
        /// <param name="Token">ID połączenia z bazą danych.</param>
        ///<param name="itemCode">Kod przedmiotu, dla którego obliczana jest data przydatności.</param>
        ///<param name="Classification">
        ///Klasyfikacja. Parametr nie jest wymaganym parametrem i domyślnie nie jest używany w wyliczeniu daty.
        ///W przypadu podania parametru należy użyć formatow umieszczonym w szablonie,
        ///aby generator podmienił parametry podane w poszczególnych parametrach funkcji na odpowiednie wartości.
        ///</param>
        /// <param name="MORDE">
        /// Numer dokumentu (DocNum) zlecenia produkcyjnego.
        /// Służy do pobrania daty ze zlecenia produkcyjnego oraz jest używany w przypadku szablonu daty przydatności.
        ///</param>
        /// <param name="PORDN">
        ///Wartość wstawiana w miejsce %PORDN% w szablonie daty przydatności.
        ///</param>
        /// <returns>Wyliczona wartość daty przydatności</returns>
        [Log("extreeme")]
        public static System.DateTime Generate(string Token, string itemCode, string Classification = "", string MORDE = "", string PORDN = "")
        {
            System.DateTime result;
            string expiryDate = GetExpiryDateTypeForItem(Token, itemCode);
            // Type codes are compared case-sensitively. "S" without an order number falls back to
            // the company date, while "R", "E" and "C" without one fall through to the final else,
            // which also returns the company date.
            if ("S".Equals(expiryDate) && string.IsNullOrEmpty(MORDE))
            {
                result = ConnectionHolder.GetCompanyDate(Token);
                
            }
            else if ("S".Equals(expiryDate))
            {
                // MORDE is a DocNum and must parse as an Int32. Otherwise Convert.ToInt32 throws
                // FormatException or OverflowException before any query runs.
                result = QueryManager.ExecuteSimpleQuery<System.DateTime>(Token, "@CT_PF_OMOR", "U_PlannedStartDate", "DocNum", Convert.ToInt32(MORDE));
                
            }
            else if (("R".Equals(expiryDate) && !string.IsNullOrEmpty(MORDE)))
            {
                result = QueryManager.ExecuteSimpleQuery<System.DateTime>(Token, "@CT_PF_OMOR", "U_RequiredDate", "DocNum", Convert.ToInt32(MORDE));
                
            }
            else if (("E".Equals(expiryDate) && !string.IsNullOrEmpty(MORDE)))
            {
                result = QueryManager.ExecuteSimpleQuery<System.DateTime>(Token, "@CT_PF_OMOR", "U_PlannedEndDate", "DocNum", Convert.ToInt32(MORDE));
                
            }
            else if (("C".Equals(expiryDate) && !string.IsNullOrEmpty(MORDE)))
            {
                result = QueryManager.ExecuteSimpleQuery<System.DateTime>(Token, "@CT_PF_OMOR", "CreateDate", "DocNum", Convert.ToInt32(MORDE));
                
            }
            else if (("Q".Equals(expiryDate)))
            {
                string templateName = GetExpiryDateTemplateForItem(Token, itemCode);
                if (string.IsNullOrEmpty(templateName))
                {
                    // A "Q" item without a template name raises a translated error rather than
                    // running an empty query.
                    throw new System.Exception(Translation.GetTranslatedMessage("CT_PF_ExpiryTemplateForItemNotDefined", itemCode));
                }
                string query = QueryManager.ExecuteSimpleQuery<string>(Token, "@CT_PF_OEET", "U_Template", "Code", templateName);
                result = GenerateFromTemplate(Token, query, itemCode, Classification, MORDE, PORDN);
                
            }
            else
            {
                // This branch is reached for any unrecognised type code and for order-based types
                // when no order number is given.
                result = ConnectionHolder.GetCompanyDate(Token);
                
            }
            return result;
        }

        /// <summary>
        /// This works like Generate, but takes DocEntry keys instead of DocNum, and zero means "no
        /// document".
        /// </summary>
        [Log("detailed")]
        internal static DateTime GenerateByDocEtries(string token, string itemCode, string classification, int morDocEntry, int pickDocEntry)
        {
            DateTime result;
            string expiryDate = GetExpiryDateTypeForItem(token, itemCode);
            if ("S".Equals(expiryDate) && morDocEntry != 0)
            {
                result = QueryManager.ExecuteSimpleQuery<System.DateTime>(token, "@CT_PF_OMOR", "U_PlannedStartDate", "DocEntry", morDocEntry);

            }
            else if (("R".Equals(expiryDate) && morDocEntry != 0))
            {
                result = QueryManager.ExecuteSimpleQuery<System.DateTime>(token, "@CT_PF_OMOR", "U_RequiredDate", "DocEntry", morDocEntry);

            }
            else if (("E".Equals(expiryDate) && morDocEntry != 0))
            {
                result = QueryManager.ExecuteSimpleQuery<System.DateTime>(token, "@CT_PF_OMOR", "U_PlannedEndDate", "DocEntry", morDocEntry);

            }
            else if (("C".Equals(expiryDate) && morDocEntry != 0))
            {
                result = QueryManager.ExecuteSimpleQuery<System.DateTime>(token, "@CT_PF_OMOR", "CreateDate", "DocEntry", morDocEntry);

            }
            else if (("Q".Equals(expiryDate)))
            {
                string templateName = GetExpiryDateTemplateForItem(token, itemCode);
                if (string.IsNullOrEmpty(templateName))
                {
                    throw new System.Exception(Translation.GetTranslatedMessage("CT_PF_ExpiryTemplateForItemNotDefined", itemCode));
                }
                string query = QueryManager.ExecuteSimpleQuery<string>(token, "@CT_PF_OEET", "U_Template", "Code", templateName);
                // Templates expect document numbers, so each DocEntry is mapped to its DocNum
                // here. A zero entry leaves the placeholder as an empty quoted string.
                string MorNum = morDocEntry != 0 ? QueryManager.ExecuteSimpleQuery<int>(token, "@CT_PF_OMOR", "DocNum", "DocEntry", morDocEntry).ToString() : "";
                // The pick document's DocNum is what fills %PORDN% in the template.
                string PoNum = pickDocEntry != 0 ? QueryManager.ExecuteSimpleQuery<int>(token, "@CT_PF_OPRE", "DocNum", "DocEntry", pickDocEntry).ToString() : "";
                result = GenerateFromTemplate(token, query, itemCode, classification, MorNum, PoNum);

            }
            else
            {
                result = ConnectionHolder.GetCompanyDate(token);

            }
            return result;
        }

        /// <summary>
        /// Gets ExpiryDateDefinition by ItemCode.
        /// </summary>
        /// <param name="Token">Connection Token.</param>
        /// <param name="ItemCode">ItemCode.</param>
        /// <returns>ExpiryDateDefinition</returns>
        private static string GetExpiryDateTypeForItem(string Token, string ItemCode)
        {
            using (var rs = SystemQueries.GetExpiryDateType(Token, ItemCode))
            {
                // The first column of the first row is taken as the single-letter type code.
                return rs.Fields.Item(0).Value;
            }
        }

        /// <summary>
        /// Gets ExpiryDateFormat name by ItemCode.
        /// </summary>
        /// <param name="Token">Connection Token.</param>
        /// <param name="ItemCode">ItemCode.</param>
        /// <returns>ExpiryDateFormat name</returns>
        private static string GetExpiryDateTemplateForItem(string Token, string ItemCode)
        {
            using (var rs = SystemQueries.GetExpiryDateTemplate(Token, ItemCode))
            {
                return rs.Fields.Item(0).Value;
            }
        }

        /// <summary>
        /// Generuje datę z podanego szablonu
        /// </summary>
        /// <param name="Token">Connection Token</param>
        /// <param name="Format">Template</param>
        /// <param name="ItemCode">ItemCode</param>
        /// <param name="Classification">Wartość wstawiana w miejsce %Class%</param>
        /// <param name="MORDE">Wartość wstawiana w miejsce %MORDN%</param>
        /// <param name="PORDN">Wartość wstawiana w miejsce %PORDN%</param>
        /// <returns>Data zwrócona przez zapytanie szablonu</returns>
        /// <exception cref="ExpiryDateGenerationException">Zapytanie nie powiodło się, nie zwróciło wyniku lub wynik nie jest datą.</exception>
        [Log("extreeme")]
        public static DateTime GenerateFromTemplate(string Token, string Format, string ItemCode, string Classification = "", string MORDE = "", string PORDN = "")
        {
            //Zamena nazw na dane z modułu:
            string query = Format;
            // Each placeholder is replaced with a single-quoted literal, with embedded quotes
            // doubled. For example, item A'1 turns %ItemCode% into 'A''1'. Templates should
            // therefore use the placeholders unquoted.
            if (query.Contains("%Class%"))
            {
                // Classification and ItemCode must not be null here, because Replace is called on
                // them directly.
                query = query.Replace("%Class%", string.Format("'{0}'", Classification.Replace("'", "''")));
            }
            if (query.Contains("%ItemCode%"))
            {
                query = query.Replace("%ItemCode%", string.Format("'{0}'", ItemCode.Replace("'", "''")));
            }

            if (query.Contains("%PORDN%"))
            {
                // A null PORDN yields '' because string.Format renders null as empty.
                query = query.Replace("%PORDN%", string.Format("'{0}'", PORDN?.Replace("'", "''")));
            }

            if (query.Contains("%MORDN%"))
            {
                query = query.Replace("%MORDN%", string.Format("'{0}'", MORDE?.Replace("'", "''")));
            }

            DateTime result;
            QueryManager queryManager = new QueryManager();
            try
            {
                queryManager.CommandText = query;
                CTRecordset rs;
                try
                {
                    rs = queryManager.Execute(Token);
                }
                catch (Exception ex)
                {
                    // Any execution failure is rethrown as ExpiryDateGenerationException, with the
                    // original message passed into the translated text.
                    throw new ExpiryDateGenerationException(Translation.GetTranslatedMessage("CT_PF_EXPDException", ex.Message));
                }
                if (rs.RecordCount == 0)
                {
                    // An empty result set is reported separately, so it is never read as a default
                    // date.
                    throw new ExpiryDateGenerationException(Translation.GetTranslatedMessage("CT_PF_EXPDNoResutl"));
                }
                object rawValue = rs.Fields.Item(0).Value;
                // Only a value whose runtime type is exactly DateTime is accepted. A date returned
                // as text or as a number is rejected.
                if (rawValue.GetType() != typeof(System.DateTime))
                {
                    throw new ExpiryDateGenerationException(Translation.GetTranslatedMessage("CT_PF_EXPDResultNotDate"));
                }
                result = (System.DateTime)rawValue;
            }
            finally
            {
                // The record set is released both after success and after any of the exceptions
                // thrown above.
                queryManager.RecordSet.Dispose();
            }

            return result;
        }
    }
}
