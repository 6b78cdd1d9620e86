/*
 * Represents one vehicle inspection record as a UDO document bean, with every field kept in the
 * inherited FieldDictionary rather than in backing fields. Each property reads and writes its
 * entry by a key string, and those keys are often shorter than the property names. The constructor
 * binds the bean to the "CT_PF_VehInsp" object and the "CT_PF_OCVI" table, and it subscribes to
 * value changes. BeforeAdd and BeforeUpdate check the required fields and throw a UDOException
 * with a translated message before the base save logic runs. SetDefaultSeries fills Series and
 * DocNum from the company default when no series is set, and GetAllVehicleInspectionReasons loads
 * the reason rows as simple objects, turning "Y" flags into booleans.
 */
using System;
using System.Collections.Generic;
using CylaLia.Core.Exceptions;
using CylaLia.Core.Translations;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Core.Structures;
using CylaLia.ProcessForce.API.Documents._Quality_Control_._VehicleInspections_.VehicleInspectionReason;
using CylaLia.ProcessForce.API.Enumerators;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.API.Documents.QualityControl.VehicleInspections.VehicleInspection
{
    /// <summary>
    /// Every property below is a thin accessor over FieldDictionary. The property name and the
    /// dictionary key are separate strings, and only the key decides which stored field is touched.
    /// Renaming a property therefore leaves storage alone, while editing a key string points the
    /// property at a different field.
    /// </summary>
    [Log] internal class VehicleInspection : UDOBean, IVehicleInspection
    {

        /// <summary>
        /// The properties without the U_ prefix, from Canceled through UserSign, use the same
        /// string as both property name and key.
        /// </summary>
        public string Canceled
        {
            get { return FieldDictionary["Canceled"].Value; }
            set { FieldDictionary["Canceled"].Value = value; }
        }

        public DateTime CreateDate
        {
            get { return FieldDictionary["CreateDate"].Value; }
            set { FieldDictionary["CreateDate"].Value = value; }
        }

        /// <summary>
        /// CreateTime has the same DateTime type as CreateDate and its own key, but it also carries
        /// the TimeType attribute, which CreateDate lacks.
        /// </summary>
        [CylaLia.Core.DI.Attributes.TimeType]
        public DateTime CreateTime
        {
            get { return FieldDictionary["CreateTime"].Value; }
            set { FieldDictionary["CreateTime"].Value = value; }
        }

        public string DataSource
        {
            get { return FieldDictionary["DataSource"].Value; }
            set { FieldDictionary["DataSource"].Value = value; }
        }

        /// <summary>
        /// DocEntry, DocNum and Series are read and written as int values taken straight from the
        /// dictionary entry.
        /// </summary>
        public int DocEntry
        {
            get { return FieldDictionary["DocEntry"].Value; }
            set { FieldDictionary["DocEntry"].Value = value; }
        }

        public int DocNum
        {
            get { return FieldDictionary["DocNum"].Value; }
            set { FieldDictionary["DocNum"].Value = value; }
        }

        public string Handwrtten
        {
            get { return FieldDictionary["Handwrtten"].Value; }
            set { FieldDictionary["Handwrtten"].Value = value; }
        }

        public int Instance
        {
            get { return FieldDictionary["Instance"].Value; }
            set { FieldDictionary["Instance"].Value = value; }
        }

        public int LogInst
        {
            get { return FieldDictionary["LogInst"].Value; }
            set { FieldDictionary["LogInst"].Value = value; }
        }

        public string Object
        {
            get { return FieldDictionary["Object"].Value; }
            set { FieldDictionary["Object"].Value = value; }
        }

        public int Period
        {
            get { return FieldDictionary["Period"].Value; }
            set { FieldDictionary["Period"].Value = value; }
        }

        public int Series
        {
            get { return FieldDictionary["Series"].Value; }
            set { FieldDictionary["Series"].Value = value; }
        }

        public string Status
        {
            get { return FieldDictionary["Status"].Value; }
            set { FieldDictionary["Status"].Value = value; }
        }

        public string Transfered
        {
            get { return FieldDictionary["Transfered"].Value; }
            set { FieldDictionary["Transfered"].Value = value; }
        }

        public DateTime UpdateDate
        {
            get { return FieldDictionary["UpdateDate"].Value; }
            set { FieldDictionary["UpdateDate"].Value = value; }
        }

        [CylaLia.Core.DI.Attributes.TimeType]
        public DateTime UpdateTime
        {
            get { return FieldDictionary["UpdateTime"].Value; }
            set { FieldDictionary["UpdateTime"].Value = value; }
        }

        public int UserSign
        {
            get { return FieldDictionary["UserSign"].Value; }
            set { FieldDictionary["UserSign"].Value = value; }
        }

        /// <summary>
        /// From here on, each check tends to come as a YesNoType flag paired with a string remarks
        /// property. The remarks key is an abbreviation ending in R, for example U_ChemSp with
        /// "U_ChemSpR".
        /// </summary>
        public YesNoType U_ChemSp
        {
            get { return FieldDictionary["U_ChemSp"].Value; }
            set { FieldDictionary["U_ChemSp"].Value = value; }
        }

        public string U_ChemSpills_Remarks
        {
            // The key "U_ChemSpR" does not match the property name U_ChemSpills_Remarks, so
            // searching for the property name will not find the stored field name.
            get { return FieldDictionary["U_ChemSpR"].Value; }
            set { FieldDictionary["U_ChemSpR"].Value = value; }
        }

        public YesNoType U_Clean
        {
            get { return FieldDictionary["U_Clean"].Value; }
            set { FieldDictionary["U_Clean"].Value = value; }
        }

        public string U_Clean_Remarks
        {
            get { return FieldDictionary["U_CleanR"].Value; }
            set { FieldDictionary["U_CleanR"].Value = value; }
        }

        public YesNoType U_Closed
        {
            get { return FieldDictionary["U_Closed"].Value; }
            set { FieldDictionary["U_Closed"].Value = value; }
        }

        public string U_Closed_Remarks
        {
            get { return FieldDictionary["U_ClosedR"].Value; }
            set { FieldDictionary["U_ClosedR"].Value = value; }
        }

        /// <summary>
        /// U_ContainerNumber is stored under "U_ContNo". BeforeUpdate requires it to be non-empty,
        /// but BeforeAdd does not check it.
        /// </summary>
        public string U_ContainerNumber
        {
            get { return FieldDictionary["U_ContNo"].Value; }
            set { FieldDictionary["U_ContNo"].Value = value; }
        }

        public YesNoType U_Covered
        {
            get { return FieldDictionary["U_Covered"].Value; }
            set { FieldDictionary["U_Covered"].Value = value; }
        }

        public string U_Covered_Remarks
        {
            get { return FieldDictionary["U_CoveredR"].Value; }
            set { FieldDictionary["U_CoveredR"].Value = value; }
        }

        /// <summary>
        /// U_Created is the date that BeforeAdd and BeforeUpdate both require to differ from
        /// DateTime.MinValue.
        /// </summary>
        public DateTime U_Created
        {
            get { return FieldDictionary["U_Created"].Value; }
            set { FieldDictionary["U_Created"].Value = value; }
        }

        public YesNoType U_Dry
        {
            get { return FieldDictionary["U_Dry"].Value; }
            set { FieldDictionary["U_Dry"].Value = value; }
        }

        public string U_Dry_Remarks
        {
            get { return FieldDictionary["U_DryR"].Value; }
            set { FieldDictionary["U_DryR"].Value = value; }
        }

        /// <summary>
        /// U_GRCode is required on both add and update, and changes to it are routed by
        /// OnValueChanged.
        /// </summary>
        public string U_GRCode
        {
            get { return FieldDictionary["U_GRCode"].Value; }
            set { FieldDictionary["U_GRCode"].Value = value; }
        }

        public string U_ObjType
        {
            get { return FieldDictionary["U_ObjType"].Value; }
            set { FieldDictionary["U_ObjType"].Value = value; }
        }

        public YesNoType U_OdorInsp
        {
            get { return FieldDictionary["U_OdorInsp"].Value; }
            set { FieldDictionary["U_OdorInsp"].Value = value; }
        }

        public string U_OdorInsp_Remarks
        {
            get { return FieldDictionary["U_OdorInsR"].Value; }
            set { FieldDictionary["U_OdorInsR"].Value = value; }
        }

        public YesNoType U_PestInsp
        {
            get { return FieldDictionary["U_PestInsp"].Value; }
            set { FieldDictionary["U_PestInsp"].Value = value; }
        }

        public string U_PestInsp_Remarks
        {
            get { return FieldDictionary["U_PestInsR"].Value; }
            set { FieldDictionary["U_PestInsR"].Value = value; }
        }

        public YesNoType U_PgInsp
        {
            get { return FieldDictionary["U_PgInsp"].Value; }
            set { FieldDictionary["U_PgInsp"].Value = value; }
        }

        public string U_PgInsp_Remarks
        {
            get { return FieldDictionary["U_PgInspR"].Value; }
            set { FieldDictionary["U_PgInspR"].Value = value; }
        }

        /// <summary>
        /// Each check has three reason slots numbered 1 to 3, stored under keys such as
        /// "U_RC_ChSp1" through "U_RC_ChSp3".
        /// </summary>
        public string U_RC_ChemSpills_1
        {
            get { return FieldDictionary["U_RC_ChSp1"].Value; }
            set { FieldDictionary["U_RC_ChSp1"].Value = value; }
        }

        public string U_RC_ChemSpills_2
        {
            get { return FieldDictionary["U_RC_ChSp2"].Value; }
            set { FieldDictionary["U_RC_ChSp2"].Value = value; }
        }

        public string U_RC_ChemSpills_3
        {
            get { return FieldDictionary["U_RC_ChSp3"].Value; }
            set { FieldDictionary["U_RC_ChSp3"].Value = value; }
        }

        public string U_RC_OdorInsp_1
        {
            get { return FieldDictionary["U_RC_OdIn1"].Value; }
            set { FieldDictionary["U_RC_OdIn1"].Value = value; }
        }

        public string U_RC_OdorInsp_2
        {
            get { return FieldDictionary["U_RC_OdIn2"].Value; }
            set { FieldDictionary["U_RC_OdIn2"].Value = value; }
        }

        public string U_RC_OdorInsp_3
        {
            get { return FieldDictionary["U_RC_OdIn3"].Value; }
            set { FieldDictionary["U_RC_OdIn3"].Value = value; }
        }

        public string U_RC_PestInsp_1
        {
            get { return FieldDictionary["U_RC_PeIn1"].Value; }
            set { FieldDictionary["U_RC_PeIn1"].Value = value; }
        }

        public string U_RC_PestInsp_2
        {
            get { return FieldDictionary["U_RC_PeIn2"].Value; }
            set { FieldDictionary["U_RC_PeIn2"].Value = value; }
        }

        public string U_RC_PestInsp_3
        {
            get { return FieldDictionary["U_RC_PeIn3"].Value; }
            set { FieldDictionary["U_RC_PeIn3"].Value = value; }
        }

        public string U_RC_PgInsp_1
        {
            get { return FieldDictionary["U_RC_PgIn1"].Value; }
            set { FieldDictionary["U_RC_PgIn1"].Value = value; }
        }

        public string U_RC_PgInsp_2
        {
            get { return FieldDictionary["U_RC_PgIn2"].Value; }
            set { FieldDictionary["U_RC_PgIn2"].Value = value; }
        }

        public string U_RC_PgInsp_3
        {
            get { return FieldDictionary["U_RC_PgIn3"].Value; }
            set { FieldDictionary["U_RC_PgIn3"].Value = value; }
        }

        public string U_RC_Rubbish_1
        {
            get { return FieldDictionary["U_RC_Rubb1"].Value; }
            set { FieldDictionary["U_RC_Rubb1"].Value = value; }
        }

        public string U_RC_Rubbish_2
        {
            get { return FieldDictionary["U_RC_Rubb2"].Value; }
            set { FieldDictionary["U_RC_Rubb2"].Value = value; }
        }

        public string U_RC_Rubbish_3
        {
            get { return FieldDictionary["U_RC_Rubb3"].Value; }
            set { FieldDictionary["U_RC_Rubb3"].Value = value; }
        }

        public string U_RC_SpProd_1
        {
            get { return FieldDictionary["U_RC_SpP1"].Value; }
            set { FieldDictionary["U_RC_SpP1"].Value = value; }
        }

        public string U_RC_SpProd_2
        {
            get { return FieldDictionary["U_RC_SpP2"].Value; }
            set { FieldDictionary["U_RC_SpP2"].Value = value; }
        }

        public string U_RC_SpProd_3
        {
            get { return FieldDictionary["U_RC_SpP3"].Value; }
            set { FieldDictionary["U_RC_SpP3"].Value = value; }
        }

        /// <summary>
        /// U_RC_Temp uses the key "U_RCTemp" with no underscore after RC, unlike U_RC_Temp1 and
        /// U_RC_Temp2, which use "U_RC_Temp1" and "U_RC_Temp2".
        /// </summary>
        public string U_RC_Temp
        {
            get { return FieldDictionary["U_RCTemp"].Value; }
            set { FieldDictionary["U_RCTemp"].Value = value; }
        }

        public string U_RC_Temp1
        {
            get { return FieldDictionary["U_RC_Temp1"].Value; }
            set { FieldDictionary["U_RC_Temp1"].Value = value; }
        }

        public string U_RC_Temp2
        {
            get { return FieldDictionary["U_RC_Temp2"].Value; }
            set { FieldDictionary["U_RC_Temp2"].Value = value; }
        }

        /// <summary>
        /// The general remarks live under the key "U_Rmrks", not "U_Remarks".
        /// </summary>
        public string U_Remarks
        {
            get { return FieldDictionary["U_Rmrks"].Value; }
            set { FieldDictionary["U_Rmrks"].Value = value; }
        }

        public YesNoType U_Rubbish
        {
            get { return FieldDictionary["U_Rubbish"].Value; }
            set { FieldDictionary["U_Rubbish"].Value = value; }
        }

        public string U_Rubbish_Remarks
        {
            get { return FieldDictionary["U_RubbishR"].Value; }
            set { FieldDictionary["U_RubbishR"].Value = value; }
        }

        public YesNoType U_SpProd
        {
            get { return FieldDictionary["U_SpProd"].Value; }
            set { FieldDictionary["U_SpProd"].Value = value; }
        }

        public string U_SpProducts_Remarks
        {
            get { return FieldDictionary["U_SpProdR"].Value; }
            set { FieldDictionary["U_SpProdR"].Value = value; }
        }

        public YesNoType U_Temp
        {
            get { return FieldDictionary["U_Temp"].Value; }
            set { FieldDictionary["U_Temp"].Value = value; }
        }

        public string U_Temp_Remarks
        {
            get { return FieldDictionary["U_TempR"].Value; }
            set { FieldDictionary["U_TempR"].Value = value; }
        }

        /// <summary>
        /// U_TrackLicPlate is stored under "U_TrLicPl" and must be non-empty on both add and
        /// update.
        /// </summary>
        public string U_TrackLicPlate
        {
            get { return FieldDictionary["U_TrLicPl"].Value; }
            set { FieldDictionary["U_TrLicPl"].Value = value; }
        }

        /// <summary>
        /// U_TrailerNumber is stored under "U_TrailNo" and is also required on both add and update.
        /// </summary>
        public string U_TrailerNumber
        {
            get { return FieldDictionary["U_TrailNo"].Value; }
            set { FieldDictionary["U_TrailNo"].Value = value; }
        }

        /// <summary>
        /// The constructor sets up the UDO metadata that the base class and the helper calls below
        /// rely on.
        /// </summary>
        public VehicleInspection()
        {
            NewMechanism = true;
            DocumentType = UDOTypes.Document;
            // Childs and ChildDictionary start empty with capacity 1, and nothing in this class
            // adds entries to them.
            Childs = new Dictionary<string, ChildBeans>(1);
            ChildDictionary = new Dictionary<string, string>(1);

            // UDOCode is also the key SetDefaultSeries passes to the series lookup, so changing it
            // changes which default series is found.
            UDOCode = "CT_PF_VehInsp";
            TableName = "CT_PF_OCVI";
            // The handler is attached once per instance here, so every value change on this bean
            // goes through OnValueChanged.
            ValueChanged += OnValueChanged;
        }

        /// <summary>
        /// Dispatches on eventArgs.PropertyName. Only the exact string "U_GRCode" is handled, and
        /// any other name falls through the switch and is ignored.
        /// </summary>
        private void OnValueChanged(object sender, PropertyChangedEventArgs eventArgs)
        {
            switch (eventArgs.PropertyName)
            {
                case "U_GRCode":
                    {
                        OnGRPOCodeChanged(sender, eventArgs);
                        break;
                    }
            }
        }




        private void OnGRPOCodeChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Fills Series and DocNum only when Series is 0. For example, with Series 0 the helper is
        /// asked for the default series of "CT_PF_VehInsp" on the company found from Token, and it
        /// returns the series while writing the next number into docNum. Both values are then
        /// assigned. If Series is already nonzero, for instance 5, neither Series nor DocNum is
        /// touched.
        /// </summary>
        public void SetDefaultSeries()
        {
            if (Series == 0)
            {
                int docNum = 0;
                int series = CylaLia.Core.DI.Tools.DocumentsHelper
                    .GetDefaultSeriesForDocument(CylaLia.Core.Connection.ConnectionHolder.GetCompany(Token), UDOCode, out docNum);
                Series = series;
                DocNum = docNum;
            }
        }





        /// <summary>
        /// Returns true unconditionally, so every instance reports itself as deletable regardless
        /// of its Status or Canceled values.
        /// </summary>
        public override bool CanDelete()
        {
            return true;
        }

        /// <summary>
        /// Checks run in order and the first failure throws, so only one message is reported per
        /// save attempt. For example, with both GR code and trailer number empty, only the GR code
        /// message appears. Container number is not checked on add.
        /// </summary>
        protected override bool BeforeAdd()
        {
            if (string.IsNullOrEmpty(U_GRCode))
            {
                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_U_VehicleInspectionUDO_InvalidU_GRCode"), "CT_PF_VehInsp");
            }
            if (string.IsNullOrEmpty(U_TrackLicPlate))
            {
                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_U_VehicleInspectionUDO_InvalidTruckLicPlate"), "CT_PF_VehInsp");
            }
            if (string.IsNullOrEmpty(U_TrailerNumber))
            {
                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_U_VehicleInspectionUDO_InvalidTrailerNo"), "CT_PF_VehInsp");
            }
            // DateTime.MinValue is the default of an unset DateTime, so this rejects an inspection
            // whose U_Created was never assigned.
            if (U_Created == null || U_Created == DateTime.MinValue)
            {
                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_U_VehicleInspectionUDO_InvalidDate"), "CT_PF_VehInsp");
            }

            // The base add logic runs only after every check above has passed, because any failure
            // leaves the method by throwing.
            return base.BeforeAdd();
        }

        /// <summary>
        /// Runs the same checks as BeforeAdd, but it also requires U_ContainerNumber and reports
        /// any missing truck field with one combined message.
        /// </summary>
        protected override bool BeforeUpdate()
        {
            if (string.IsNullOrEmpty(U_GRCode))
            {
                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_U_VehicleInspectionUDO_InvalidU_GRCode"), "CT_PF_VehInsp");
            }
            // The three checks are ORed together. With the plate and trailer filled in but the
            // container number empty, the code throws InvalidTruckDetails rather than a message
            // about the specific field.
            if (string.IsNullOrEmpty(U_TrackLicPlate) || string.IsNullOrEmpty(U_ContainerNumber) || string.IsNullOrEmpty(U_TrailerNumber))
            {
                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_U_VehicleInspectionUDO_InvalidTruckDetails"), "CT_PF_VehInsp");
            }
            if (U_Created == null || U_Created == DateTime.MinValue)
            {
                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_U_VehicleInspectionUDO_InvalidDate"), "CT_PF_VehInsp");
            }

            // As with adding, base.BeforeUpdate is reached only when every check passes.
            return base.BeforeUpdate();
        }
        /// <summary>
        /// Reads every row of the reason table into VehicleInspectionReasonSimpleClass objects. Any
        /// exception is swallowed and turned into an empty list.
        /// </summary>
        public List<VehicleInspectionReasonSimpleClass> GetAllVehicleInspectionReasons()
        {
            try
            {
                var list = new List<VehicleInspectionReasonSimpleClass>();

                // The query targets "@CT_PF_OCVC" with no filter set here, so all rows are
                // returned.
                var query = new CylaLia.Core.DI.Database.QueryManager() { SimpleTableName = "@CT_PF_OCVC" };
                // Columns are read by name further down, so their order in this call does not
                // affect the mapping, but any column read below must appear here.
                query.SetSimpleResultFields("Code", "U_RsnCode", "U_RsnName","U_ChSpills", "U_Rubbish", "U_SpProd", "U_OdorInsp", "U_PestInsp", "U_PgInsp", "U_Temp");
                // The using block disposes the recordset even when reading a row throws and
                // control passes to the catch.
                using (var recordset = query.ExecuteSimpleParameters(Token))
                {
                    // The loop stops at EoF. MoveNext at the end of each pass is what advances the
                    // cursor, and removing it would repeat the first row forever.
                    while (!recordset.EoF)
                    {
                        // A flag becomes true only when its text is exactly "Y", so "N", "y", an
                        // empty value or anything else gives false. The property names differ from
                        // the columns, for example U_ChSpills to ChemicalCheck, U_PgInsp to
                        // PcgCheck and U_SpProd to SpoledCheck.
                        list.Add(new VehicleInspectionReasonSimpleClass
                        {
                            Code = recordset.Fields.Item("Code").Value.ToString(),
                            RsnCode = recordset.Fields.Item("U_RsnCode").Value.ToString(),
                            RsnName = recordset.Fields.Item("U_RsnName").Value.ToString(),
                            ChemicalCheck = recordset.Fields.Item("U_ChSpills").Value.ToString() == "Y",
                            OdorCheck = recordset.Fields.Item("U_OdorInsp").Value.ToString() == "Y",
                            PcgCheck = recordset.Fields.Item("U_PgInsp").Value.ToString() == "Y",
                            RubbishCheck = recordset.Fields.Item("U_Rubbish").Value.ToString() == "Y",
                            SpoledCheck = recordset.Fields.Item("U_SpProd").Value.ToString() == "Y",
                            PestCheck = recordset.Fields.Item("U_PestInsp").Value.ToString() == "Y",
                            TempCheck = recordset.Fields.Item("U_Temp").Value.ToString() == "Y"
                        });
                        recordset.MoveNext();
                    }
                }
                // Rows keep the order the recordset returned them in, and a table with no rows
                // yields an empty list.
                return list;
            }
            catch (Exception ex)
            {
                // The exception message is passed to ExceptionHandler.RegisterError, and an empty
                // list is returned. A caller therefore sees the same result for a failed query as
                // for a table with no rows.
                ExceptionHandler.RegisterError(ex.Message, true);
                return new List<VehicleInspectionReasonSimpleClass>();
            }
        }
    }
}
