/*
 * Records the add-on's database version in the single ProcessForce configuration record and holds
 * named version numbers for each release line. SetCurrentDBVersion first makes sure a
 * configuration exists, then loads the record with code "1" through the DI API general service for
 * "CT_PF_Config", writes DatabaseSetup.DatabaseVersion into its U_DbVer field, and reports that
 * number back to the caller. The nested classes carry only constants and static values, and
 * DatabaseSetup.DatabaseVersion is the one value the method reads.
 */
using CylaLia.Core.Connection;
using CylaLia.Core.DI.Setup.UDO;
using CylaLia.Core.UI.Tools.Converters;
using PostSharp.Patterns.Diagnostics;
using SAPbobsCOM;
using System;
using System.Runtime.InteropServices;

namespace CylaLia.ProcessForce.API
{
    /// <summary>
    /// Groups the version numbers under one nested class per product line, next to the license
    /// minimum and the current setup values.
    /// </summary>
    public static class ProcessForceVersionSettings
    {
        public static class License
        {
            /// <summary>
            /// As a const string it is compiled into every assembly that references it instead of
            /// being read at run time.
            /// </summary>
            public const string MinimalLicenseServerVersion = "5.10.1.1";
        }

        /// <summary>
        /// Token is passed only to the configuration checks; a failure ends in an exception rather
        /// than a result.
        /// </summary>
        internal static void SetCurrentDBVersion(String Token, out Double newDbVerValue)
        {
            GeneralService generalService;
            GeneralDataParams generalParams;
            GeneralData generalData;
            String value;

            // An out parameter must be assigned on every path, so it starts at 0 and is
            // overwritten only after a successful Add or Update.
            newDbVerValue = 0;

            try
            {
                // When no configuration exists yet for this token, defaults are written before the
                // record is looked up.
                if (!Setup.PFConfigurationExists(Token))
                {
                    Setup.SetPFDefaultSettings(Token);
                }

                // The configuration is kept as a single record keyed by code "1", and the lookup
                // parameters select it by that key.
                generalService = ConnectionHolder.Company.GetCompanyService().GetGeneralService("CT_PF_Config");
                generalParams = (GeneralDataParams)(generalService.GetDataInterface(GeneralServiceDataInterfaces.gsGeneralDataParams));
                generalParams.SetProperty("Code", "1");
                generalData = generalService.GetByParams(generalParams);

                // A null result means there is no record to update, so a new one is built from the
                // gsGeneralData interface with code 1 and the current version, then added.
                if (generalData == null)
                {
                    generalData = (GeneralData)(generalService.GetDataInterface(GeneralServiceDataInterfaces.gsGeneralData));
                    generalData.SetProperty("Code", 1);
                    generalData.SetProperty("U_DbVer", DoubleConverter.Converter.Convert(DatabaseSetup.DatabaseVersion));
                    generalService.Add(generalData);
                }
                else
                {
                    // The converter turns the numeric version into the string form stored in
                    // U_DbVer; the Add branch stores the same converted value.
                    value = DoubleConverter.Converter.Convert(DatabaseSetup.DatabaseVersion);
                    generalData.SetProperty("U_DbVer", value);
                    generalService.Update(generalData);
                }

                // Reached only after Add or Update has returned, so the caller's value matches
                // what was stored; with the values below it is 4.4551.
                newDbVerValue = DatabaseSetup.DatabaseVersion;
            }
            catch (Exception e)
            {
                // A COMException with error code -2028 causes the default settings to be written
                // again before the error is passed on; any other exception goes straight to the
                // rethrow.
                if(e is COMException && (e as COMException).ErrorCode == -2028)
                {
                    Setup.SetPFDefaultSettings(Token);
                }
                // Every failure is rethrown as a plain Exception with the same message and the
                // original as its inner exception, including after the -2028 handling.
                throw new Exception(e.Message, e);
            }
        }


        public static class DatabaseSetup
        {
            /// <summary>
            /// A mutable static rather than a const; its value 4.4551 equals PF10.RL42, the release
            /// named in AddonVersion.
            /// </summary>
            public static Double DatabaseVersion = 4.4551;
            public static String AddonVersion = "CylaLia ProcessForce 10.0 (10.0.42.1), Release 42";
        }

        /// <summary>
        /// Named database version numbers for each release; none of them is read by the code in
        /// this file.
        /// </summary>
        public static class PF93
        {
            public const double PL14R11 = 3.9958;
            public const double PL14R10 = 3.9948;
            public const double PL14R9 = 3.9943;
            public const double PL14R8 = 3.9933;
            public const double PL14R7HF1 = 3.9917;
            public const double PL14R7 = 3.9916;
            public const double PL14R6 = 3.9908;
            public const double PL14R5 = 3.99;
            public const double PL14R4 = 3.9894;
            public const double PL14R3 = 3.9888;
            public const double PL14R2 = 3.9861;
            public const double PL14 = 3.9832;
            public const double PL13 = 3.9707;

            public const double PL12 = 3.9514;
            public const double PL11 = 3.9022;
            public const double PL10 = 3.8514;
            public const double PL09 = 3.8221;
            public const double PL08R2 = 3.753;
            public const double PL08 = 3.751;
            public const double PL07 = 3.7;
            public const double PL06 = 3.65;
            public const double PL05 = 3.61;
            public const double PL04 = 3.551;
            public const double PL03 = 3.5;
        }

        public static class PF92
        {
            public const double PL12 = 3.4002;
            public const double PL11R3 = 3.3589;
            public const double PL11R2 = 3.358;
            public const double PL11 = 3.35210;

            public const double PL10R7 = 3.355;
            public const double PL10R6 = 3.3102;
            public const double PL10R5 = 3.30610;
            public const double PL10R4 = 3.30535;
            public const double PL10R3 = 3.30534;
            public const double PL10 = 3.30532;

            public const double PL09 = 3.2501;
            public const double PL08 = 3.2026;

            public const double PL07 = 3.15;
            public const double PL06 = 3.1;

            public const double PL05 = 3.091;
            public const double PL04 = 3;
        }

        public static class PF91
        {
            public const double PL13HF2 = 2.31;
            public const double PL13 = 2.3;
            public const double PL12 = 2.2;

            public const double PL11HF = 2.19150;
            public const double PL11 = 2.19130;
        }

        /// <summary>
        /// Newest line listed here; its RL42 value matches DatabaseSetup.DatabaseVersion.
        /// </summary>
        public static class PF10
        {
            public const double RL42 = 4.45510;
            public const double RL41 = 4.455;

            public const double RL40 = 4.45470;
            public const double RL39 = 4.45430;
            public const double RL38 = 4.45420;
            public const double RL37 = 4.45410;
            public const double RL36 = 4.45390;
            public const double RL35 = 4.45370;
            public const double RL34 = 4.45360;
            public const double RL33 = 4.45350;
            public const double RL32 = 4.45320;
            public const double RL31 = 4.45310;
            public const double RL30 = 4.45280;
            public const double RL29 = 4.45300;
            public const double RL28 = 4.45190;
            public const double RL27 = 4.45180;
            public const double RL26 = 4.45093;
            public const double RL25 = 4.45010;
            public const double RL24 = 4.44960;
            public const double RL23 = 4.44930;
            public const double RL22 = 4.44850;
            public const double RL21 = 4.44750;
            public const double RL20 = 4.44650;
            public const double RL19 = 4.44590;
            public const double RL18 = 4.44530;
            public const double RL17 = 4.44460;
            public const double RL16 = 4.44400;
            public const double RL15 = 4.44320;
            public const double RL14 = 4.44180;
            public const double RL13 = 4.44130;
            public const double RL12 = 4.44030;
            public const double RL11HF1 = 4.43920;
            public const double RL11 = 4.43910;
            public const double RL10 = 4.43830;
            public const double RL9 = 4.43700;
            public const double RL8 = 4.43690;
            public const double RL7 = 4.43610;
            public const double RL6 = 4.43050;
            public const double RL5 = 4.42030;
            public const double RL4 = 4.41240;
            public const double RL3 = 4.25000;
            public const double RL2 = 4.20000;
            public const double RL1 = 4.01810;
        }
    }
}
