/*
 * Static helpers for MRP setup. They check whether the PO component item codes are configured.
 * When multiple branches are enabled in OADM, that means every active OBPL branch row; otherwise
 * it means the single @CT_PF_CONFIG row. The class also reads branch rows by ID or name, and
 * gathers MRP order recommendation codes for a scenario before loading them in one bulk call. For
 * vendor lead-time rules, it ranks key combinations, detects duplicate keys and validates key
 * fields. Every method takes a token, runs its own query and disposes the record set via using.
 */
using CylaLia.Core.DI.Database;
using CylaLia.Core.Translations;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents;
using CylaLia.ProcessForce.API.Documents.MRP.BPLeadTime;
using CylaLia.ProcessForce.API.Documents.MRPOrderRecomendations;
using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.ProcessForce.API.Exceptions;
using static CylaLia.ProcessForce.API.Queries.Query;
using System;
using System.Collections.Generic;
using System.Data.SqlTypes;
using System.Linq;
using System.Text;

namespace CylaLia.ProcessForce.API.Tools.MRP
{
    /// <summary>
    /// Holds no state. Every call re-queries the database, so the branch lookups below each fetch
    /// the full OBPL list again.
    /// </summary>
    public class MrpTools
    {
        /// <summary>
        /// Checks if PO component or branches PO component are filled 
        /// </summary>
        /// <param name="Token"></param>
        /// <returns></returns>
        public static bool IsPOComponentFilled(string Token)
        {
            //Branches enabled
            if (AreBranchesEnabled(Token))
            {
                // With branches enabled, the @CT_PF_CONFIG values are never consulted, even if
                // they are filled.
                return DoesAllActiveBranchesHavePOComponents(Token);
            }
            return IsPOComponentFilledNoBranch(Token);
        }

        /// <summary>
        /// Private helper method. Checks if all active branches have PO components set
        /// </summary>
        /// <param name="Token"></param>
        /// <returns></returns>
        private static bool DoesAllActiveBranchesHavePOComponents(string Token)
        {
            // Item3 is the Disabled column, so only branches marked "N" are checked. A branch
            // fails if either Item4 or Item5 is empty. If no branch rows come back, Any is false
            // and the result is true. Example: branch 1 ("N", "A", "B") and branch 2 ("Y", "", "")
            // give true, because the disabled branch is ignored.
            return !GetBranchesPOComponents(Token).Where(x => x.Item3 == "N").Any(q => string.IsNullOrEmpty(q.Item4) || string.IsNullOrEmpty(q.Item5));
        }


        public static bool IsPOComponentFilledNoBranch(string Token)
        {
            QueryManager QM = new QueryManager();
            QM.SimpleTableName = "@CT_PF_CONFIG";
            QM.SetSimpleResultFields("U_MrpHrItemCode", "U_MrpCoProdItemCode");

            string HealthRoomItemCode, CoProdItemCode;
            using (var rs = QM.ExecuteSimpleParameters(Token))
            {
                if (rs.RecordCount == 0)
                {
                    // A missing config row is treated as not filled.
                    return false;
                }
                HealthRoomItemCode = rs.Fields.Item("U_MrpHrItemCode").Value.ToString();
                CoProdItemCode = rs.Fields.Item("U_MrpCoProdItemCode").Value.ToString();

                // Both codes must be non-empty; one set and the other empty gives false.
                return !string.IsNullOrEmpty(HealthRoomItemCode) && !string.IsNullOrEmpty(CoProdItemCode);
            }
        }

        /// <summary>
        /// Checks if branches are enabled
        /// </summary>
        /// <param name="Token"></param>
        /// <returns></returns>
        public static bool AreBranchesEnabled(string Token)
        {
            QueryManager QM = new QueryManager();
            QM.SimpleTableName = "OADM";
            QM.SetSimpleResultFields("MltpBrnchs");

            // Any exception from the query or the field read is swallowed and reported as branches
            // disabled. IsPOComponentFilled then falls back to the non-branch check.
            try
            {
                using (var rs = QM.ExecuteSimpleParameters(Token))
                {
                    if (rs.RecordCount == 0)
                    {
                        return false;
                    }

                    // Only the value "Y" counts as enabled.
                    return rs.Fields.Item("MltpBrnchs").Value == "Y";
                }
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Gets info about all existing Branches 
        /// </summary>
        /// <param name="Token"></param>
        /// <returns>Tuple list</returns>
        public static List<Tuple<int, string, string, string, string>> GetBranchesPOComponents(string Token)
        {
            // Stays empty when OBPL has no rows.
            List<Tuple<int, string, string, string, string>> returnValue = new List<Tuple<int, string, string, string, string>>();

            QueryManager QM = new QueryManager();
            QM.SimpleTableName = "OBPL";
            QM.SetSimpleResultFields("BPLId", "BPLName", "Disabled", "U_DefaultComp", "U_DefaultFinalComp");
            using (var rs = QM.ExecuteSimpleParameters(Token))
            {
                if (rs.RecordCount == 0)
                {
                    return returnValue;
                }

                // Iterates by RecordCount and advances with MoveNext after each row. Tuple layout
                // is Item1 BPLId, Item2 BPLName, Item3 Disabled, Item4 U_DefaultComp, Item5
                // U_DefaultFinalComp. Disabled branches are included.
                for (int i = 0; i < rs.RecordCount; i++)
                {
                    returnValue.Add(
                        new Tuple<int, string, string, string, string>(rs.Fields.Item("BPLId").Value,
                                                                       rs.Fields.Item("BPLName").Value.ToString(),
                                                                       rs.Fields.Item("Disabled").Value.ToString(),
                                                                       rs.Fields.Item("U_DefaultComp").Value.ToString(),
                                                                       rs.Fields.Item("U_DefaultFinalComp").Value.ToString())
                    );
                    rs.MoveNext();
                }
                return returnValue;
            }
        }

        /// <summary>
        /// Gets info about specific branch by ID
        /// </summary>
        /// <param name="Token"></param>
        /// <param name="BPLId"></param>
        /// <returns>Tuple  - Item1 :PO Component | Item2 : Final PO Component</returns>
        public static Tuple<string, string> GetSpecificBranchHasPOComponentByID(string Token, int BPLId)
        {
            List<Tuple<int, string, string, string, string>> branches = GetBranchesPOComponents(Token);
            if (branches.Any(x => x.Item1 == BPLId))
            {
                // If several rows match, the first one supplies both values.
                return new Tuple<string, string>(branches.First(x => x.Item1 == BPLId).Item4, branches.First(x => x.Item1 == BPLId).Item5);
            }
            // An unknown branch yields two empty strings, the same as a known branch with empty
            // components. DoesSpecificBranchHasPOComponentByID tells the two apart.
            return new Tuple<string, string>("", "");
        }

        /// <summary>
        /// Gets info about specific branch by name
        /// </summary>
        /// <param name="Token"></param>
        /// <param name="BPLName"></param>
        /// <returns>Tuple  - Item1 :PO Component | Item2 : Final PO Component</returns>
        public static Tuple<string, string> GetSpecificBranchHasPOComponentByName(string Token, string BPLName)
        {
            List<Tuple<int, string, string, string, string>> branches = GetBranchesPOComponents(Token);
            // Name comparison is exact and case-sensitive.
            if (branches.Any(x => x.Item2 == BPLName))
            {
                return new Tuple<string, string>(branches.First(x => x.Item2 == BPLName).Item4, branches.First(x => x.Item2 == BPLName).Item5);
            }
            // Same empty-string fallback as the by-ID variant, so it cannot distinguish a missing
            // branch from an unconfigured one.
            return new Tuple<string, string>("", "");
        }


        /// <summary>
        /// Checks if specific branch exists by ID
        /// </summary>
        /// <param name="Token"></param>
        /// <param name="BPLId"></param>
        /// <returns></returns>
        public static bool DoesSpecificBranchHasPOComponentByID(string Token, int BPLId)
        {
            List<Tuple<int, string, string, string, string>> branches = GetBranchesPOComponents(Token);
            // True only means a branch row with this ID exists. Whether its component values are
            // filled, or the branch is disabled, is not checked.
            return branches.Any(x => x.Item1 == BPLId);
        }

        /// <summary>
        /// Checks if specific branch exists by name
        /// </summary>
        /// <param name="Token"></param>
        /// <param name="BPLName"></param>
        /// <returns></returns>
        public static bool DoesSpecificBranchHasPOComponentByName(string Token, string BPLName)
        {
            List<Tuple<int, string, string, string, string>> branches = GetBranchesPOComponents(Token);
            // Like the by-ID check, this tests existence only, matching the name exactly.
            return branches.Any(x => x.Item2 == BPLName);
        }

        /// <summary>
        /// Returns MRP Order Recommendations for Scenario filtered by Status'
        /// </summary>
        /// <param name="token"></param>
        /// <param name="scenarioCode"></param>
        /// <param name="statuses"></param>
        /// <returns></returns>
        public static List<IMRPOrderRecomendations> GetRecommendationsForScenario(string token, string scenarioCode, List<RecommendationStatus> statuses = null)
        {
            // The statuses list, possibly null, is passed through unchanged to the query that
            // selects the codes.
            var codes = GetRecommendationsCodesForScenario(token, scenarioCode, statuses);

            // All collected codes are turned into recommendation objects in one bulk call rather
            // than one load per code.
            var result = BulkUdoConverter.GetBulkObjects<string, IMRPOrderRecomendations>(token, ObjectTypes.MRPOrderRecomendation, codes);
            return result;
        }

        /// <summary>
        /// Returns codes for MRP Order Recommendations for Scenario filtered by Status'
        /// </summary>
        /// <param name="token"></param>
        /// <param name="scenarioCode"></param>
        /// <param name="statuses"></param>
        /// <returns></returns>
        public static List<string> GetRecommendationsCodesForScenario(string token, string scenarioCode, List<RecommendationStatus> statuses = null)
        {
            var result = new List<string>();
            using (var rs = MRPQueries.GetRecommendationsCodesForScenario(token, scenarioCode, statuses))
            {
                // Reads until EoF, so an empty result gives an empty list.
                while (!rs.EoF)
                {
                    result.Add(rs.Fields.Item("Code").Value);
                    rs.MoveNext();
                }
            }
            return result;
        }

        /// <summary>
        /// Changes Status for MRP order recommendations
        /// </summary>
        /// <param name="token"></param>
        /// <param name="scenarioCode"></param>
        /// <param name="baseStatus"></param>
        /// <param name="changeStatus"></param>
        public static void ChangeRecommendationsStatus(string token, string scenarioCode, string baseStatus, string changeStatus)
        {
            // Delegates entirely to the query layer; nothing is returned or validated here.
            MRPQueries.ChangeRecommendationsStatus(token, scenarioCode, baseStatus, changeStatus);
        }

        #region BP Lead Times

        /// <summary>
        /// Picks the most specific key combination, and card code outranks address and transport
        /// code. A TransportCode of zero or below counts as absent. Example: CardCode "C1", empty
        /// Address and TransportCode 3 return BPCardCodeTransportationCode. With nothing given, the
        /// result is NoBPInfo.
        /// </summary>
        public static int GetPriorityForVendorLeadTime(int TransportCode, string Address, string CardCode)
        {
            bool hastransport = TransportCode > 0;
            bool hasAddress = !string.IsNullOrEmpty(Address);
            bool hasBP = !string.IsNullOrEmpty(CardCode);

            if (hasBP && hastransport && hasAddress) return (int)BPLeadTimePriorities.BPCardCodeBPAddressTransportationCode;
            if (hasBP && hasAddress) return (int)BPLeadTimePriorities.BPCardCodeBPAddress;
            if (hasBP && hastransport) return (int)BPLeadTimePriorities.BPCardCodeTransportationCode;
            if (hasBP) return (int)BPLeadTimePriorities.BPCardCode;
            if (hastransport && hasAddress) return (int)BPLeadTimePriorities.BPAddressTransportationCode;
            if (hasAddress) return (int)BPLeadTimePriorities.BPAddress;
            if (hastransport) return (int)BPLeadTimePriorities.TransportationCode;
            return (int)BPLeadTimePriorities.NoBPInfo;
        }

        public static bool CheckIfGivenRuleAlreadyExists(string token, IBPLeadTime rule)
        {
            // Passes the rule's own Code, so an existing rule being updated is not flagged as a
            // duplicate of itself.
            return CheckIfGivenRuleAlreadyExists(token, rule.U_CardCode, rule.U_TrnspCode, rule.U_Address, rule.Code);
        }

        /// <summary>
        /// Code defaults to null for a new rule, so any matching row then counts as a duplicate.
        /// </summary>
        public static bool CheckIfGivenRuleAlreadyExists(string token, string CardCode, int TrnspCode, string Address, string Code = null)
        {
            bool result = false;
            using (var rs = MRPQueries.GetBPLeadTime(token, CardCode, TrnspCode, Address))
            {
                while (!rs.EoF)
                {
                    // Returns true at the first matching row whose code differs. Example: with
                    // only "R1" matching and Code "R1" the result is false; with "R1" and "R2"
                    // matching it is true.
                    if ((string)rs.Fields.Item("Code").Value != Code)
                    {
                        result = true;
                        break;
                    }
                    rs.MoveNext();
                }
            }
            return result;
        }

        /// <summary>
        /// Returns every rule code matching the key, in query order, or an empty list.
        /// </summary>
        public static List<string> GetVendorLeadTimeRuleCodes(string token, string CardCode, int TrnspCode, string Address)
        {
            List<string> result = new List<string>();
            using (var rs = MRPQueries.GetBPLeadTime(token, CardCode, TrnspCode, Address))
            {
                while (!rs.EoF)
                {
                    string ruleCode = rs.Fields.Item("Code").Value;
                    result.Add(ruleCode);

                    rs.MoveNext();
                }
            }
            return result;
        }

        /// <summary>
        /// Scans all shipping types linearly. Returning inside the loop still disposes the record
        /// set through using.
        /// </summary>
        public static bool CheckShippingType(string Token, int TransportCode)
        {
            using (var rs = MRPQueries.GetShippingTypes(Token))
            {
                while (!rs.EoF)
                {
                    // The cast assumes TrnspCode is stored as an int.
                    if ((int)rs.Fields.Item("TrnspCode").Value == TransportCode)
                        return true;

                    rs.MoveNext();
                }
            }
            return false;
        }

        /// <summary>
        /// Existence is inferred from the business partner address query returning at least one
        /// row.
        /// </summary>
        public static bool CheckIfCardCodeExists(string Token, string CardCode)
        {
            using (var rs = BusinessPartnersQueries.GetBusinessPartnerAddresses(Token, CardCode))
            {
                if (rs.RecordCount == 0)
                    return false;
            }
            return true;
        }

        /// <summary>
        /// The Address value must match exactly; stops at the first hit.
        /// </summary>
        public static bool CheckIfAddressExists(string Token, string CardCode, string Address)
        {
            using (var rs = BusinessPartnersQueries.GetBusinessPartnerAddresses(Token, CardCode))
            {
                bool found = false;
                while (!rs.EoF)
                {
                    if ((string)rs.Fields.Item("Address").Value == Address)
                    {
                        found = true;
                        break;
                    }
                    rs.MoveNext();
                }
                if (!found)
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Each key field is checked in its own try block, so one failure does not stop the later
        /// checks. Every failure adds a line to ErrorMessage and a (parameter name, message) pair
        /// to FailedFields. Example: an empty U_CardCode plus an unknown U_TrnspCode 99 gives false
        /// with two entries.
        /// </summary>
        public static bool ValidateRuleKeyParameters(string Token, string U_CardCode, string U_Address, int U_TrnspCode, out string ErrorMessage, out List<(string Field, string Message)> FailedFields)
        {
            bool isValid = true;

            StringBuilder sb = new StringBuilder();

            FailedFields = new List<(string Field, string Message)>();

            try
            {
                // A blank or whitespace-only card code is rejected before any database lookup.
                if (string.IsNullOrWhiteSpace(U_CardCode))
                    throw new Exception(Translation.GetTranslatedMessage("CT_PF_BPLeadTimeCardCodeIsRequired"));

                if (!CheckIfCardCodeExists(Token, U_CardCode))
                    throw new Exception(Translation.GetTranslatedMessage("CT_PF_BPLeadTimeIncorrectCardCode", U_CardCode));
            }
            catch (Exception ex)
            {
                sb.AppendLine(ex.Message);
                isValid = false;
                FailedFields.Add((nameof(U_CardCode), ex.Message));
            }

            try
            {
                // Address is optional and is checked only when not blank. It is looked up under
                // U_CardCode even if the card code check above already failed.
                if (!string.IsNullOrWhiteSpace(U_Address))
                    if (!CheckIfAddressExists(Token, U_CardCode, U_Address))
                        throw new Exception(Translation.GetTranslatedMessage("CT_PF_BPLeadTimeIncorrectAddress", U_Address));
            }
            catch (Exception ex)
            {
                sb.AppendLine(ex.Message);
                isValid = false;
                FailedFields.Add((nameof(U_Address), ex.Message));
            }

            try
            {
                // A transport code of zero or below is treated as not given and is skipped.
                if (U_TrnspCode > 0)
                    if (!CheckShippingType(Token, U_TrnspCode))
                        throw new Exception(Translation.GetTranslatedMessage("CT_PF_BPLeadTimeIncorrectTrnspCode", U_TrnspCode));
            }
            catch (Exception ex)
            {
                sb.AppendLine(ex.Message);
                isValid = false;
                FailedFields.Add((nameof(U_TrnspCode), ex.Message));
            }

            // Stays an empty string when every check passed.
            ErrorMessage = sb.ToString();
            return isValid;
        }


        #endregion
    }
}
