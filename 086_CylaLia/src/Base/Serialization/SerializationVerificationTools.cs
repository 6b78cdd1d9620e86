/*
 * Answers scanner questions about storage units, identified by SSCC, and their serial numbers for
 * one document. Each answer comes from SQL text built with ParseParameter and run through
 * WMSConnection against the "@CT_SR_ODSU" unit table and the "@CT_SR_OSDS" serial table, filtered
 * by an "In" or "Out" direction and usually by U_BaseEntry. GetOutSSCC maps a scanned code to an
 * outgoing SSCC. It accepts a known Out unit directly, otherwise traces the In unit's serials to
 * the serials derived from them, and its second overload starts from GS1 data. Several checks
 * share one unit-hierarchy query, which needs GetBaseParentCodeSU to run first. ScannerAddSU and
 * SSCCRemoveSUChild keep an indented unit tree in the item's first child collection, with
 * Header["SSCC"] marking the unit that new scans nest under.
 */
using CylaLia.Base.Enums.Serialization;
using CylaLia.Base.Extensions;
using CylaLia.Base.Serialization.Extensions;
using CylaLia.Base.Serialization.SerializationVerification;
using CylaLia.Connection;
using CylaLia.Core.DI.Database;
using CylaLia.Core2.DI.Database;
using CylaLia.WebAPI.Model.BusinessItem;
using CylaLia.WebAPI.Tools;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.Base.Serialization
{
    /// <summary>
    /// Holds no instance state, so the one shared instance returned by Manager serves every caller.
    /// </summary>
    public class SerializationVerificationTools
    {
        /// <summary>
        /// Backing store for Manager; stays null until Manager is first read.
        /// </summary>
        private static SerializationVerificationTools _manager { get; set; }

        /// <summary>
        /// Creates the instance on first access and returns that same instance on every later call.
        /// </summary>
        public static SerializationVerificationTools Manager
        {
            get
            {
                if (_manager == null)
                {
                    _manager = new SerializationVerificationTools();
                }
                return _manager;
            }
        }

        /// <summary>
        /// Get SSCC from serialNumberCode
        /// </summary>
        public string GetToSSCC(WMSConnection conn, string serialNumberCode)
        {
            // Reads the U_ToSSCC column, not U_SSCC, of the serial row whose Code equals the given
            // code.
            string query = @"
SELECT 
    T0.""U_ToSSCC"" 
FROM ""@CT_SR_OSDS"" T0
WHERE 
    T0.""Code"" = " + serialNumberCode.ParseParameter() + @"";
            string result = conn.ExecuteScalar<string>(query);
            return result;
        }

        #region Out

        /// <summary>
        /// Returns the scanned SSCC unchanged when it is already an Out unit of the document,
        /// otherwise defers to FindSSCC_Out. Both lookups take the document entry from
        /// value["DocEntry"], and the baseDocEntry argument is not read.
        /// </summary>
        public SerializationVerificationResult GetOutSSCC(WMSConnection conn, CylaLia.WebAPI.Model.BusinessItem.BusinessItem value, int baseDocEntry, string inSSCC)
        {
            var result = new SerializationVerificationResult();
            if (CheckIsSSCC_Out(conn, value["DocEntry"], inSSCC))
            {
                result.Result = inSSCC;
            }
            else
            {
                result = FindSSCC_Out(conn, value["DocEntry"], inSSCC);
            }
            return result;
        }

        /// <summary>
        /// Find SSCC
        /// </summary>
        public SerializationVerificationResult GetOutSSCC(WMSConnection conn, CylaLia.Base.ServiceLayer.ServiceLayerConnection slConn, CylaLia.WebAPI.Model.BusinessItem.BusinessItem value, int baseDocEntry, Dictionary<string, string> gs1Data)
        {
            string SSCC = "";
            SerializationVerificationResult result = new SerializationVerificationResult();
            // Resolves the GS1 fields to serial codes; exactly one match is required, and zero or
            // several matches end with a translated error and StatusReturnMessage set to true.
            var findSerials = Extensions.SerializationExtensions.Manager.FindSerialsCodeVerification(slConn, gs1Data, SearchOption.All, baseDocEntry);
            if (findSerials.Count == 0)
            {
                result.StatusReturnMessage = true;
                result.MessageReturn = ResponseTools.GetErrorResponse(conn.Translator().Translate("Serial Number not found"));
                return result;
            }
            if (findSerials.Count > 1)
            {
                result.StatusReturnMessage = true;
                result.MessageReturn = ResponseTools.GetErrorResponse(conn.Translator().Translate("Find more than 1 serial number"));
                return result;
            }

            string itemCode = findSerials.First();
            // Rejects a scan that resolves to the serial already held in
            // value["SerialNumberCode"], compared without regard to case.
            if (itemCode.Equals(value["SerialNumberCode"], StringComparison.InvariantCultureIgnoreCase))
            {
                result.StatusReturnMessage = true;
                result.MessageReturn = ResponseTools.GetErrorResponse(conn.Translator().Translate("You scanned the same serial number. Please scan different"));
                return result;

            }
            SSCC = FindSSCCForSerialNumberCode(conn, itemCode);
            // A serial with no SSCC yields an empty Result rather than null, with
            // StatusReturnMessage left at its default.
            if (string.IsNullOrEmpty(SSCC))
                SSCC = "";
            result.Result = SSCC;
            return result;
        }


        /// <summary>
        /// Maps an In unit to the one Out unit holding the serials derived from its serials. It
        /// yields the SSCC with StatusReturnMessage false, or an error when no such unit or more
        /// than one is found.
        /// </summary>
        private SerializationVerificationResult FindSSCC_Out(WMSConnection conn, int baseDocEntry, string inSSCC)
        {
            SerializationVerificationResult result = new SerializationVerificationResult();
            string baseParentCode = GetBaseParentCodeSU(conn, inSSCC, baseDocEntry, "In");
            // The first branch takes the scanned unit only if it is top-level (empty
            // U_ParentSSCC). The second reads the table itself, not the CTE, adding every In row
            // of the document with the looked-up U_BaseParentCode whose U_ParentSSCC is some
            // unit's SSCC. The final join goes from these units' In serials (T1) to serials whose
            // U_SNSourceCode is a T1 Code (T2), then counts their distinct SSCCs.
            string query = @"
WITH SUHierarchy AS
(
    SELECT 
        T0.""Code"",
        T0.""U_Code"",
        T0.""U_SSCC"",
        T0.""U_ParentSSCC""
    FROM ""@CT_SR_ODSU"" T0
    WHERE 
        T0.""U_Direction"" = " + "In".ParseParameter() + @"
        AND T0.""U_BaseEntry"" = " + baseDocEntry.ParseParameter() + @"
        AND T0.""U_SSCC"" = " + inSSCC.ParseParameter() + @"
        AND T0.""U_ParentSSCC"" = " + "".ParseParameter() + @"
    UNION ALL
    SELECT 
		T0.""Code"",
		T0.""U_Code"",
        T0.""U_SSCC"" ,
        T0.""U_ParentSSCC""
    FROM ""@CT_SR_ODSU"" T0, ""@CT_SR_ODSU"" T1
    WHERE 
        T0.""U_Direction"" = " + "In".ParseParameter() + @"
        AND T0.""U_BaseEntry"" = " + baseDocEntry.ParseParameter() + @"
        AND T0.""U_BaseParentCode"" = " + baseParentCode.ParseParameter() + @"
    	AND T1.""U_SSCC"" = T0.""U_ParentSSCC""
)
SELECT 
    MIN(T2.""U_SSCC"") AS ""SSCC"", 
    COUNT(DISTINCT T2.""U_SSCC"") AS ""Count""
FROM SUHierarchy T0
    INNER JOIN ""@CT_SR_OSDS"" T1 ON T1.""U_SSCC"" = T0.""U_SSCC"" AND T1.""U_Direction"" = " + "In".ParseParameter() + @"
    INNER JOIN ""@CT_SR_OSDS"" T2 ON T2.""U_SNSourceCode"" = T1.""Code"";
";
            var SSCCInfo = conn.ExecuteMultiFieldQuery(query);
            // A missing Count column or a count of zero means no derived serials were found; a
            // count of 1 makes MIN the single SSCC, while 2 or more means the In unit spans
            // several Out units and a narrower scan is asked for.
            if (SSCCInfo.Header.Exists(prp => prp.Name.Equals("Count", StringComparison.InvariantCultureIgnoreCase)) && SSCCInfo.Header["Count"] != 0)
            {

                if (SSCCInfo.Header["Count"] == 1)
                {
                    result.StatusReturnMessage = false;
                    result.Result = SSCCInfo.Header["SSCC"];
                }
                else
                {
                    result.StatusReturnMessage = true;
                    result.MessageReturn = ResponseTools.GetErrorResponse(conn.Translator().Translate("Please scanner inside SU or SerialNumber"));
                }

            }
            else
            {
                result.StatusReturnMessage = true;
                result.MessageReturn = ResponseTools.GetErrorResponse(conn.Translator().Translate("Storage Unit not exist on this document"));
            }
            return result;
        }
        /// <summary>
        /// True when at least one Out row of the document carries this SSCC.
        /// </summary>
        private bool CheckIsSSCC_Out(WMSConnection conn, int baseDocEntry, string SSCC)
        {
            string query = @"          
SELECT 
	COUNT(T0.""U_SSCC"") AS ""Count"" 
FROM ""@CT_SR_ODSU"" T0
WHERE
    ""U_Direction"" = " + "Out".ParseParameter() + @"
    AND ""U_BaseEntry"" = " + baseDocEntry.ParseParameter() + @"
    AND T0.""U_SSCC"" = " + SSCC.ParseParameter() + @"
";
            int result = conn.ExecuteScalar<int>(query);
            return result > 0;
        }
        /// <summary>
        /// Reads U_BaseParentCode of the unit with this SSCC, direction and document; the hierarchy
        /// queries use it to gather the other rows of the same tree.
        /// </summary>
        private string GetBaseParentCodeSU(WMSConnection conn, string sscc, int baseDocEntry, string direction)
        {
            string query = @"          
SELECT 
	T0.""U_BaseParentCode""
FROM ""@CT_SR_ODSU"" T0
WHERE
    ""U_Direction"" = " + direction.ParseParameter() + @"
    AND ""U_BaseEntry"" = " + baseDocEntry.ParseParameter() + @"
    AND T0.""U_SSCC"" = " + sscc.ParseParameter() + @"
";
            var result = conn.ExecuteScalar<string>(query);
            return result;
        }

        /// <summary>
        /// Counts only rows whose U_Accepted is exactly 'N', so rows with any other value do not
        /// block the result.
        /// </summary>
        public bool CheckIsAllSerialNumberAccepted(WMSConnection conn, int baseDocEntry)
        {
            string query = @"
SELECT 
    COUNT(T0.""Code"") 
FROM ""@CT_SR_OSDS"" T0
WHERE 
    T0.""U_Direction"" = " + "Out".ParseParameter() + @"
    AND T0.""U_BaseEntry"" = " + baseDocEntry.ParseParameter() + @"
    AND	T0.""U_Accepted"" = " + "N".ParseParameter() + @"
";
            var count = conn.ExecuteScalar<int>(query);
            return count == 0;
        }

        /// <summary>
        /// True when the unit's tree has no Out unit that still contains a serial marked 'N'.
        /// </summary>
        public bool CheckIsAllSerialNumberInSUAccepted(WMSConnection conn, int baseDocEntry, string SSCC)
        {
            return GetCountSerialNumberNotAccepted(conn, baseDocEntry, SSCC) <= 0;
        }
        /// <summary>
        /// Uses the same hierarchy query as FindSSCC_Out but with direction "Out". It counts
        /// distinct unit SSCCs, not serials, so three unaccepted serials in one unit give 1.
        /// </summary>
        public int GetCountSerialNumberNotAccepted(WMSConnection conn, int baseDocEntry, string SSCC)
        {
            string baseParentCode = GetBaseParentCodeSU(conn, SSCC, baseDocEntry, "Out");
            string query = @"
WITH SUHierarchy AS
(
    SELECT 
        T0.""Code"",
        T0.""U_Code"",
        T0.""U_SSCC"",
        T0.""U_ParentSSCC""
    FROM ""@CT_SR_ODSU"" T0
    WHERE 
        T0.""U_Direction"" = " + "Out".ParseParameter() + @"
        AND T0.""U_BaseEntry"" = " + baseDocEntry.ParseParameter() + @"
        AND T0.""U_SSCC"" = " + SSCC.ParseParameter() + @"
        AND T0.""U_ParentSSCC"" = " + "".ParseParameter() + @"
    UNION ALL
    SELECT 
		T0.""Code"",
		T0.""U_Code"",
        T0.""U_SSCC"" ,
        T0.""U_ParentSSCC""
    FROM ""@CT_SR_ODSU"" T0, ""@CT_SR_ODSU"" T1
    WHERE 
        T0.""U_Direction"" = " + "Out".ParseParameter() + @"
        AND T0.""U_BaseEntry"" = " + baseDocEntry.ParseParameter() + @"
        AND T0.""U_BaseParentCode"" = " + baseParentCode.ParseParameter() + @"
    	AND T1.""U_SSCC"" = T0.""U_ParentSSCC""
)
SELECT 
    COUNT(DISTINCT T1.""U_SSCC"") AS ""Count""
FROM SUHierarchy T0
    INNER JOIN ""@CT_SR_OSDS"" T1 ON T1.""U_SSCC"" = T0.""U_SSCC"" AND T1.""U_Direction"" = " + "Out".ParseParameter() + @"
WHERE 
	T1.""U_Accepted"" = " + "N".ParseParameter() + @";
";
            var result = conn.ExecuteScalar<int>(query);
            return result;
        }

        #endregion Out

        /// <summary>
        /// A missing row or any value other than 'Y', in either case, gives false.
        /// </summary>
        public bool CheckIsSerialNumberAccepted(WMSConnection conn, string serialNumberCode)
        {

            string query = @"
SELECT 
    T0.""U_Accepted"" 
FROM ""@CT_SR_OSDS"" T0
WHERE 
    T0.""Code"" = " + serialNumberCode.ParseParameter();
            var result = conn.ExecuteScalar<string>(query);
            return string.Equals(result, "Y", StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// A serial counts as transferred when its U_ToSSCC is neither null nor empty.
        /// </summary>
        public bool CheckIsTransaferSerialNumber(WMSConnection conn, string serialNumberCode)
        {
            string query = @"
SELECT 
    T0.""U_ToSSCC"" 
FROM ""@CT_SR_OSDS"" T0
WHERE 
    T0.""Code"" = " + serialNumberCode.ParseParameter();
            var result = conn.ExecuteScalar<string>(query);
            return !string.IsNullOrEmpty(result);
        }

        /// <summary>
        /// Checks one level only: true when childSSC lists parentSSCC directly as its U_ParentSSCC
        /// in this document's Out rows, with no check on grandparents.
        /// </summary>
        public bool IsChildSU(WMSConnection conn, int baseDocEntry, string parentSSCC, string childSSC)
        {

            string query = @"
SELECT 
	COUNT(T0.""Code"") AS ""Count""
FROM ""@CT_SR_ODSU"" T0
WHERE 
	 ""U_Direction"" = " + "Out".ParseParameter() + @"
     AND ""U_BaseEntry"" = " + baseDocEntry.ParseParameter() + @"
     AND T0.""U_SSCC"" = " + childSSC.ParseParameter() + @"
     AND T0.""U_ParentSSCC"" = " + parentSSCC.ParseParameter() + @"
";
            var result = conn.ExecuteScalar<int>(query);
            return result > 0;
        }

        /// <summary>
        /// True when no Out unit of the document names this SSCC as its parent, which also holds
        /// for an SSCC that does not exist.
        /// </summary>
        public bool IsBottomSU(WMSConnection conn, int baseDocEntry, string SSCC)
        {
            string query = @"
SELECT 
	COUNT(T0.""Code"") AS ""Count""
FROM ""@CT_SR_ODSU"" T0
WHERE 
	 ""U_Direction"" = " + "Out".ParseParameter() + @"
     AND ""U_BaseEntry"" = " + baseDocEntry.ParseParameter() + @"
     AND T0.""U_ParentSSCC"" = " + SSCC.ParseParameter() + @"
";
            var result = conn.ExecuteScalar<int>(query);
            return result == 0;
        }

        public bool CheckIsParentSU(WMSConnection conn, int baseDocEntry, string ssccChecked, string sourceSSCC)
        {
            // A unit is never treated as its own parent.
            if (ssccChecked.Equals(sourceSSCC, StringComparison.InvariantCultureIgnoreCase))
                return false;

            // The base parent code must be read before the hierarchy query, which filters on it;
            // the result is true when sourceSSCC appears among the rows gathered for ssccChecked.
            string baseParentCode = GetBaseParentCodeSU(conn, ssccChecked, baseDocEntry, "Out");
            string query = @"
WITH SUHierarchy AS
(
    SELECT 
        T0.""Code"",
        T0.""U_Code"",
        T0.""U_SSCC"",
        T0.""U_ParentSSCC""
    FROM ""@CT_SR_ODSU"" T0
    WHERE 
        T0.""U_Direction"" = " + "Out".ParseParameter() + @"
        AND T0.""U_BaseEntry"" = " + baseDocEntry.ParseParameter() + @"
        AND T0.""U_SSCC"" = " + ssccChecked.ParseParameter() + @"
        AND T0.""U_ParentSSCC"" = " + "".ParseParameter() + @"
    UNION ALL
    SELECT 
		T0.""Code"",
		T0.""U_Code"",
        T0.""U_SSCC"" ,
        T0.""U_ParentSSCC""
    FROM ""@CT_SR_ODSU"" T0, ""@CT_SR_ODSU"" T1
    WHERE 
        T0.""U_Direction"" = " + "Out".ParseParameter() + @"
        AND T0.""U_BaseEntry"" = " + baseDocEntry.ParseParameter() + @"
        AND T0.""U_BaseParentCode"" = " + baseParentCode.ParseParameter() + @"
    	AND T1.""U_SSCC"" = T0.""U_ParentSSCC""
)
SELECT 
   COUNT(T0.""U_SSCC"") AS ""Count""
FROM SUHierarchy T0
WHERE 
	T0.""U_SSCC"" = " + sourceSSCC.ParseParameter() + @";
";
            int result = conn.ExecuteScalar<int>(query);
            return result > 0;
        }

        /// <summary>
        /// Applies one unit scan to the on-screen tree. Each container carries SSCC, ParentSSCC and
        /// an indented ShowSSCC, and Header["SSCC"] points to the current unit. An empty header
        /// makes the scan the root, a scan of a listed unit closes it, and any other scan opens a
        /// child under the current unit.
        /// </summary>
        public void ScannerAddSU(WMSConnection conn, CylaLia.WebAPI.Model.BusinessItem.BusinessItem value, int baseDocEntry, string SSCC)
        {
            value.Header["ScannedSSCC"] = true;

            // With no current unit, the scanned one becomes the root with no indentation and an
            // empty parent.
            if (string.IsNullOrEmpty(value.Header["SSCC"]))
            {
                value.Header["SSCC"] = SSCC;
                var newcontent = new SubBusinessItemContainer();
                newcontent["SSCC"] = SSCC;
                newcontent["ShowSSCC"] = SSCC;
                newcontent["ParentSSCC"] = "";
                value.Childs[0].Properties.Add(newcontent);
            }
            else if (value.Childs[0].Properties.Exists(prp => prp.Properties["SSCC"].Equals(SSCC, StringComparison.InvariantCultureIgnoreCase)))
            {
                // Rescanning a listed unit steps back to its parent and removes the unit with its
                // descendants. It returns early, so the final header assignment does not run, and
                // ScannedSSCC ends false.
                var currentContainer = value.Childs[0].Properties.First(prp => prp.Properties["SSCC"].Equals(SSCC, StringComparison.InvariantCultureIgnoreCase));
                value.Header["SSCC"] = currentContainer["ParentSSCC"];
                value.Header["ScannedSSCC"] = false;
                SSCCRemoveSUChild(value.Childs[0].Properties, SSCC);
                return;
            }
            else
            {
                // The current header SSCC must match a listed container, or First throws.
                string currentSSCC = value.Header.GetValue<string>("SSCC");
                // Indentation depth is the number of whitespace characters in the parent's
                // ShowSSCC.
                int paddingWith = value.Childs[0].Properties.First(prp => prp.Properties["SSCC"].Equals(currentSSCC, StringComparison.InvariantCultureIgnoreCase)).Properties.GetValue<string>("ShowSSCC").Count(char.IsWhiteSpace);
                string newShowSSCC = SSCC;
                // The do-while adds one more space than the parent has. A root with 0 spaces gives
                // the child 1 (the loop runs once, 0 becomes -1), and a parent with 2 spaces gives
                // 3.
                do
                {
                    newShowSSCC = " " + newShowSSCC;
                    paddingWith--;
                }
                while (paddingWith >= 0);

                var newContainer = new SubBusinessItemContainer();
                newContainer["SSCC"] = SSCC;
                newContainer["ParentSSCC"] = value.Header["SSCC"];
                newContainer["ShowSSCC"] = newShowSSCC;
                value.Childs[0].Properties.Add(newContainer);
            }
            // Makes the new unit current, so the next unknown scan nests beneath it.
            value.Header["SSCC"] = SSCC;
        }

        /// <summary>
        /// Returns the U_SSCC of the serial row whose Code matches; GetOutSSCC turns a null result
        /// into an empty string itself.
        /// </summary>
        public string FindSSCCForSerialNumberCode(WMSConnection conn, string serialNumberCode)
        {
            string query = @"
SELECT 
    T0.""U_SSCC"" 
FROM ""@CT_SR_OSDS"" T0
WHERE 
    T0.""Code"" = " + serialNumberCode.ParseParameter();
            return conn.ExecuteScalar<string>(query);
        }

        /// <summary>
        /// Filters by SSCC and Out direction only, not by document entry.
        /// </summary>
        public double GetMaxPackSizeSSCCOut(WMSConnection conn, string sscc)
        {
            var query = @"
SELECT 
    T0.""U_MaxPackSize"" 
FROM ""@CT_SR_ODSU"" T0
WHERE 
    T0.""U_SSCC"" = " + sscc.ParseParameter() + @"
    AND T0.""U_Direction"" =  " + "Out".ParseParameter();
            return conn.ExecuteScalar<double>(query);
        }

        /// <summary>
        /// Returns the direct parent only, again without a document filter; top-level units have an
        /// empty U_ParentSSCC.
        /// </summary>
        public string GetParentOutSSCCForSSCC(WMSConnection conn, string sscc)
        {
            var query = @"
SELECT 
    T0.""U_ParentSSCC"" 
FROM ""@CT_SR_ODSU"" T0
WHERE 
    T0.""U_SSCC"" = " + sscc.ParseParameter() + @"
    AND T0.""U_Direction"" =  " + "Out".ParseParameter();

            var result = conn.ExecuteScalar<string>(query);
            return result;

        }

        /// <summary>
        /// Writes the share of the document's Out serials marked 'Y' into value["ProgressValue"] as
        /// a whole percentage.
        /// </summary>
        public void UpdateDispayPercentAcceptedValueOnUI(WMSConnection conn, CylaLia.WebAPI.Model.BusinessItem.BusinessItem value)
        {
            var query_1 = @"
SELECT
    COUNT(T0.""Code"")
FROM 
    ""@CT_SR_OSDS"" T0
WHERE
    T0.""U_Direction"" = {0}
    AND T0.""U_BaseEntry"" = {1}
";
            var direction = ParamBuilder.ParseParameter("Out");

            var command = string.Format(query_1, direction, ParamBuilder.ParseParameter(value["DocEntry"]));


            var query_2 = @"
SELECT
    COUNT(T0.""Code"")
FROM 
    ""@CT_SR_OSDS"" T0
WHERE
    T0.""U_Direction"" = {0}
    AND T0.""U_BaseEntry"" = {1}
    AND T0.""U_Accepted"" = {2}
";
            var direction_2 = ParamBuilder.ParseParameter("Out");
            var command_2 = string.Format(query_2, direction_2, ParamBuilder.ParseParameter(value["DocEntry"]), ParamBuilder.ParseParameter("Y"));


            // The accepted count is read as double so the division below is not integer division.
            int valueTotal = conn.ExecuteScalar<int>(command);
            double valueAccepted = conn.ExecuteScalar<double>(command_2);

            // The ratio is truncated, not rounded: 7 accepted of 9 gives 77.77 and shows "77 %",
            // and a document with no Out serials shows "0 %" instead of dividing by zero.
            int result = valueTotal == 0 ? 0 : (int)((valueAccepted / (double)valueTotal) * 100);
            value["ProgressValue"] = result.ToString() + " %";
        }
        #region private method
        /// <summary>
        /// Removes a unit from the tree. It first recurses into each container whose parent is this
        /// unit, so nested entries are removed before the unit itself.
        /// </summary>
        private void SSCCRemoveSUChild(SubBusinessItemContainers subContainers, string removeSSCC)
        {
            // ToList takes a snapshot because the recursive calls run RemoveAll on the same list,
            // which would break enumeration of a lazy Where over it.
            var childContainers = subContainers.Where(prp => prp.Properties["ParentSSCC"].Equals(removeSSCC, StringComparison.InvariantCultureIgnoreCase)).ToList();

            foreach (var currentContainer in childContainers)
            {
                SSCCRemoveSUChild(subContainers, currentContainer["SSCC"]);
            }
            subContainers.RemoveAll(prp => prp.Properties["SSCC"].Equals(removeSSCC, StringComparison.InvariantCultureIgnoreCase));
        }
        #endregion private method
    }
}
