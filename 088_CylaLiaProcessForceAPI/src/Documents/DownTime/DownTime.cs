/*
 * Maps one down-time document record onto typed properties and adds checks and follow-up work
 * around saving it. Each property reads and writes a named entry in the base bean's field
 * dictionary, and the single child collection, "Reasons", is a DownTimeLines bean wired up in the
 * constructor. Adding a document checks that the resource, document date and start date are
 * filled, that the resource exists, and that the resource has no open down time; updating runs the
 * first three checks and records the stored status. After a successful add or update, open lines
 * on temporary time-registration entries for the resource's tasks are closed, unless the document
 * is Fixed or a configuration flag is off. FillAllUserDataSource fills the display-only name
 * fields before the base class uses them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using CylaLia.Core.DI.Attributes;
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Core.Factory;
using CylaLia.ProcessForce.API.Core.Structures;
using CylaLia.ProcessForce.API.Documents.TimeTempRegEntry;
using CylaLia.ProcessForce.API.Enumerators;
#pragma warning disable 1591

namespace CylaLia.ProcessForce.API.Documents.DownTime
{
    class DownTime : UDOBean, IDownTime
    {
        /// <summary>
        /// Every field-backed property follows this pattern: the dictionary key equals the property
        /// name, and the getter casts the stored object. The int and DateTime getters therefore
        /// throw if the stored value is null or boxed as another type, while string getters return
        /// null.
        /// </summary>
        public int DocEntry { get { return (int)this.FieldDictionary["DocEntry"].Value; } set { this.FieldDictionary["DocEntry"].Value = value; } }
        public int DocNum { get { return (int)this.FieldDictionary["DocNum"].Value; } set { this.FieldDictionary["DocNum"].Value = value; } }
        /// <summary>
        /// Period, Instance, Canceled, Object, Transfered and Status have only getters, so this
        /// type cannot set them.
        /// </summary>
        public int Period { get { return (int)this.FieldDictionary["Period"].Value; } }
        public int Instance { get { return (int)this.FieldDictionary["Instance"].Value; } }
        public int Series { get { return (int)this.FieldDictionary["Series"].Value; } set { this.FieldDictionary["Series"].Value = value; } }
        public string Handwrtten { get { return (string)this.FieldDictionary["Handwrtten"].Value; } set { this.FieldDictionary["Handwrtten"].Value = value; } }
        public string Canceled { get { return (string)this.FieldDictionary["Canceled"].Value; } }
        public string Object { get { return (string)this.FieldDictionary["Object"].Value; } }
        public int LogInst { get { return (int)this.FieldDictionary["LogInst"].Value; } set { this.FieldDictionary["LogInst"].Value = value; } }
        public int UserSign { get { return (int)this.FieldDictionary["UserSign"].Value; } set { this.FieldDictionary["UserSign"].Value = value; } }
        public string Transfered { get { return (string)this.FieldDictionary["Transfered"].Value; } }
        public string Status { get { return (string)this.FieldDictionary["Status"].Value; } }
        public DateTime CreateDate { get { return (DateTime)this.FieldDictionary["CreateDate"].Value; } set { this.FieldDictionary["CreateDate"].Value = value; } }
        [TimeType()]
        public DateTime CreateTime { get { return (DateTime)this.FieldDictionary["CreateTime"].Value; } set { this.FieldDictionary["CreateTime"].Value = value; } }
        public DateTime UpdateDate { get { return (DateTime)this.FieldDictionary["UpdateDate"].Value; } set { this.FieldDictionary["UpdateDate"].Value = value; } }
        [TimeType()]
        public DateTime UpdateTime { get { return (DateTime)this.FieldDictionary["UpdateTime"].Value; } set { this.FieldDictionary["UpdateTime"].Value = value; } }
        public string DataSource { get { return (string)this.FieldDictionary["DataSource"].Value; } set { this.FieldDictionary["DataSource"].Value = value; } }
        public string U_RscCode { get { return (string)this.FieldDictionary["U_RscCode"].Value; } set { this.FieldDictionary["U_RscCode"].Value = value; } }
        public int U_MorDE { get { return (int)this.FieldDictionary["U_MorDE"].Value; } set { this.FieldDictionary["U_MorDE"].Value = value; } }
        public int U_MorDN { get { return (int)this.FieldDictionary["U_MorDN"].Value; } set { this.FieldDictionary["U_MorDN"].Value = value; } }
        public int U_TechnicID { get { return (int)this.FieldDictionary["U_TechnicID"].Value; } set { this.FieldDictionary["U_TechnicID"].Value = value; } }
        public int U_ReporterID { get { return (int)this.FieldDictionary["U_ReporterID"].Value; } set { this.FieldDictionary["U_ReporterID"].Value = value; } }
        public int U_ClosedBy { get { return (int)this.FieldDictionary["U_ClosedBy"].Value; } set { this.FieldDictionary["U_ClosedBy"].Value = value; } }
        /// <summary>
        /// The stored value is cast straight to the enum here, whereas GetCurrentStatus maps the
        /// single-letter codes read from the database.
        /// </summary>
        public DownTimeStatus U_Status { get { return (DownTimeStatus)this.FieldDictionary["U_Status"].Value; } set { this.FieldDictionary["U_Status"].Value = value; } }
        public DateTime U_DocDate { get { return (DateTime)this.FieldDictionary["U_DocDate"].Value; } set { this.FieldDictionary["U_DocDate"].Value = value; } }
        public string U_Remarks { get { return (string)this.FieldDictionary["U_Remarks"].Value; } set { this.FieldDictionary["U_Remarks"].Value = value; } }
        public string U_OprCode { get { return (string)this.FieldDictionary["U_OprCode"].Value; } set { this.FieldDictionary["U_OprCode"].Value = value; } }
        public int U_RscLine { get { return (int)this.FieldDictionary["U_RscLine"].Value; } set { this.FieldDictionary["U_RscLine"].Value = value; } }
        public DateTime U_StartDate { get { return (DateTime)this.FieldDictionary["U_StartDate"].Value; } set { this.FieldDictionary["U_StartDate"].Value = value; } }
        [DefaultValue(typeof(DateTime), "01/01/0001 00:00")]
        public DateTime U_StartTime { get { return (DateTime)this.FieldDictionary["U_StartTime"].Value; } set { this.FieldDictionary["U_StartTime"].Value = value; } }
        public DateTime U_EndDate { get { return (DateTime)this.FieldDictionary["U_EndDate"].Value; } set { this.FieldDictionary["U_EndDate"].Value = value; } }
        public string U_BaseCode { get { return (string)this.FieldDictionary["U_BaseCode"].Value; } set { this.FieldDictionary["U_BaseCode"].Value = value; } }
        [DefaultValue(typeof(DateTime), "01/01/0001 00:00")]
        public DateTime U_EndTime { get { return (DateTime)this.FieldDictionary["U_EndTime"].Value; } set { this.FieldDictionary["U_EndTime"].Value = value; } }
        /// <summary>
        /// Reads and writes the current child of the "Reasons" entry created in the constructor;
        /// the `as` casts yield null instead of throwing when the types do not match.
        /// </summary>
        public IDownTimeLines Reasons { get { return this.Childs["Reasons"].CurrentChild as IDownTimeLines; } set { this.Childs["Reasons"].CurrentChild = value as ChildBeans; } }
        /// <summary>
        /// Display-only text declared in the constructor and filled from U_MorDN in
        /// FillAllUserDataSource.
        /// </summary>
        public string MorDe { get { return (string)this.FieldDictionary["MorDe"].Value; } set { this.FieldDictionary["MorDe"].Value = value; } }
        /// <summary>
        /// Series takes the helper's return value for this UDO code and the token's company, the
        /// out value is discarded, and DocNum is reset to 0.
        /// </summary>
        void SetDefaultSeries()
        {
            int DefaultSeries = 0;
            Series = CylaLia.Core.DI.Tools.DocumentsHelper.GetDefaultSeriesForDocument(CylaLia.Core.Connection.ConnectionHolder.GetCompany(this.Token), UDOCode, out DefaultSeries);
            DocNum = 0;
        }
        /// <summary>
        /// ResourceName through ReporeterName are display values declared as user data sources in
        /// the constructor and filled in FillAllUserDataSource.
        /// </summary>
        public string ResourceName { get { return (string)this.FieldDictionary["ResourceName"].Value; } set { this.FieldDictionary["ResourceName"].Value = value; } }
        public string TechnicalNAmew { get { return (string)this.FieldDictionary["TechnicalNAmew"].Value; } set { this.FieldDictionary["TechnicalNAmew"].Value = value; } }
        public string Createbyname { get { return (string)this.FieldDictionary["Createbyname"].Value; } set { this.FieldDictionary["Createbyname"].Value = value; } }
        public string ReporeterName { get { return (string)this.FieldDictionary["ReporeterName"].Value; } set { this.FieldDictionary["ReporeterName"].Value = value; } }

        /// <summary>
        /// The default series is applied only after base initialisation has run.
        /// </summary>
        public override void Init()
        {
            base.Init();
            SetDefaultSeries();
        }
     
        /// <summary>
        /// Set in BeforeUpdate from the database, so it holds the status stored before the pending
        /// update; until then it is Reported.
        /// </summary>
        DownTimeStatus prevoiusStatus = DownTimeStatus.Reported;

       
        /// <summary>
        /// The key "Reasons" has to stay the same in ChildDictionary, MatrixInformation, Childs and
        /// the Reasons property, because each looks the child up by that string.
        /// </summary>
        public DownTime()
        {
            NewMechanism = true;
            DocumentType = UDOTypes.Document;
            Childs = new Dictionary<string, ChildBeans>();
            ChildDictionary = new Dictionary<string, string>();
            ChildDictionary.Add("CT_PF_DTM1", "Reasons");
            UDOCode = "CT_PF_DownTime";
            TableName = "CT_PF_ODTM";
            List_DynamicFields = new Dictionary<string, string>();
            // The first argument of each declaration is the FieldDictionary key used by the
            // matching property below.
            UDSDeclaration resourceName = new UDSDeclaration("ResourceName", "RscName", typeof(string));
            UDSDeclaration.Add(resourceName);
            UDSDeclaration technicalNAmew = new UDSDeclaration("TechnicalNAmew", "Tech", typeof(string));
            UDSDeclaration.Add(technicalNAmew);
            UDSDeclaration morDoc = new UDSDeclaration("MorDe", "DocNum", typeof(string));
            UDSDeclaration.Add(morDoc);
            UDSDeclaration createbyname = new UDSDeclaration("Createbyname", "CB", typeof(string));
            UDSDeclaration.Add(createbyname);
            UDSDeclaration reporetername = new UDSDeclaration("ReporeterName", "RI", typeof(string));
            UDSDeclaration.Add(reporetername);
            MatrixInformation = new Dictionary<string, List<string>>();
            List<string> mtrxlst = new List<string>();
            mtrxlst.Add("Reasons");
            MatrixInformation.Add(UDOCode, mtrxlst);
            // The lines bean gets a reference to this header, and the same instance is registered
            // under "Reasons".
            DownTimeLines downTimeLines = new DownTimeLines(true, this);
            Childs.Add("Reasons", downTimeLines);
        }
        /// <summary>
        /// Unsaved documents (DocEntry 0 or below) return Reported without a query. Otherwise
        /// U_Status is read for this DocEntry and mapped by letter, so "W" gives Working. "R", any
        /// other letter and a null result all fall to default and give Reported.
        /// </summary>
        private DownTimeStatus GetCurrentStatus()
        {
            if (DocEntry <= 0)
                return DownTimeStatus.Reported;
            string status = CylaLia.Core.DI.Database.QueryManager.ExecuteSimpleQuery<string>(Token, "@CT_PF_ODTM", "U_Status", "DocEntry", DocEntry);
            switch(status)
            {
                case "I":
                    return DownTimeStatus.InProgress;
                case "W":
                    return DownTimeStatus.Working;
                case "F":
                    return DownTimeStatus.Fixed;
                case "R":
                default:
                    return DownTimeStatus.Reported;
            }
        }
        /// <summary>
        /// Runs before the other checks in both BeforeAdd and BeforeUpdate, so
        /// CheckIfResourceCodeExists and ChechIfDownTimeExists never see an empty code.
        /// </summary>
        private void ValidateResource()
        {
            if (string.IsNullOrEmpty(U_RscCode))
                throw new UDOException(CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_DTRscMustBeFilled"), UDOCode);
        }
        private void ValidateDocDate()
        {
            // Both DateTime extremes count as "not filled"; any other date passes.
            if(U_DocDate == DateTime.MinValue || U_DocDate == DateTime.MaxValue)
                throw new UDOException(CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_DTFilDocDate"), UDOCode);
        }

        private void ValidateStartDate()
        {
            if (U_StartDate == DateTime.MinValue || U_StartDate == DateTime.MaxValue)
                throw new UDOException(CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_DTFilStartDate"), UDOCode);
        }
        /// <summary>
        /// The validations throw before the status snapshot is taken, so a rejected update leaves
        /// prevoiusStatus unchanged.
        /// </summary>
        protected override bool BeforeUpdate()
        {
            ValidateResource();
            ValidateDocDate();
            ValidateStartDate();
      
            prevoiusStatus = GetCurrentStatus();
            return base.BeforeUpdate();
        }
        /// <summary>
        /// Closes open time registrations for the resource's tasks after a save. Every exception is
        /// swallowed here, so a save that has already succeeded never fails because of this step.
        /// </summary>
        private void PauseTempTimeRegister()
        {
            try
            {
                if (U_Status != DownTimeStatus.Fixed)
                {
                    var pauseAfterDownTime = CylaLia.Core.DI.Database.QueryManager.ExecuteSimpleQuery<string>(Token, "@CT_PF_CONFIG", "U_PDCPauseAfDown");
                    // If the configuration query returns null, this call throws and the outer
                    // catch ends the method with nothing paused.
                    if (pauseAfterDownTime.Equals("Y", StringComparison.CurrentCultureIgnoreCase))
                    {
                        var tasksToPause = CylaLia.ProcessForce.API.Queries.Query.MaintananceBaseQueries.GetTasksToPause(Token, U_RscCode);
                        // The using block disposes the record set even when an exception leaves
                        // the loop.
                        using (tasksToPause)
                        {
                            // MoveNext sits at the end of each pass, outside the open-line check,
                            // so rows without an open line still advance the cursor. An exception
                            // from CreateDocument or GetByKey jumps to the outer catch and skips
                            // all remaining rows.
                            for (int i = 0; i < tasksToPause.RecordCount; i++)
                            {
                                ITimeTempRegEntry tempRegEntryToPause = CylaLia.ProcessForce.API.Core.Factory.UdoFactoryClass.CreateDocument(Token, ObjectTypes.TimeTempRegEntry);
                                string recordToPauseCode = tasksToPause.Fields.Item("Code").Value;
                                (tempRegEntryToPause as IUDOBean).GetByKey(recordToPauseCode);

                                // Only the first filled line whose end date is MinValue or
                                // MaxValue is closed; any further open lines on the same entry
                                // stay open.
                                var taskTempReg = tempRegEntryToPause.Lines.Where(p => (p as ChildBeans).IsRowFilled() && (p.U_EndDate == DateTime.MinValue || p.U_EndDate == DateTime.MaxValue)).FirstOrDefault();
                                if (taskTempReg != null)
                                {

                                    // Combines the calendar date of U_StartDate with the clock
                                    // time of U_StartTime, keeping whole seconds and dropping
                                    // milliseconds.
                                    DateTime startDateTime = new DateTime(taskTempReg.U_StartDate.Year, taskTempReg.U_StartDate.Month, taskTempReg.U_StartDate.Day, taskTempReg.U_StartTime.Hour, taskTempReg.U_StartTime.Minute, taskTempReg.U_StartTime.Second);
                                    // Example: a line started at 08:15 today with company time
                                    // 10:30 ends at company time. A line whose start lies after
                                    // company time ends at its own start, giving zero length
                                    // rather than a negative one.
                                    if (startDateTime < CylaLia.Core.Connection.ConnectionHolder.GetCompanyDateTime(this.Token))
                                    {
                                        // Both end fields get a full DateTime, and each one comes
                                        // from its own call to GetCompanyDateTime.
                                        taskTempReg.U_EndDate = CylaLia.Core.Connection.ConnectionHolder.GetCompanyDateTime(this.Token);
                                        taskTempReg.U_EndTime = CylaLia.Core.Connection.ConnectionHolder.GetCompanyDateTime(this.Token);
                                    }
                                    else
                                    {
                                        taskTempReg.U_EndDate = startDateTime;
                                        taskTempReg.U_EndTime = startDateTime;
                                    }
                                    try
                                    {
                                        // A failed update of one entry is swallowed so that the
                                        // loop moves on to the next task.
                                        tempRegEntryToPause.Update();
                                    }
                                    catch { }
                                }
                                tasksToPause.MoveNext();
                            }
                        }

                    }
                }


            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Pausing runs only after a successful save, and the base handler is called in both
        /// outcomes.
        /// </summary>
        public override void AfterUpdate(bool sucess)
        {
            if (sucess)
            {
                PauseTempTimeRegister();            
            }
            base.AfterUpdate(sucess);
        }
        public override void AfterAdd(bool sucess)
        {
            if (sucess)
            {
                PauseTempTimeRegister();
            }
            base.AfterAdd(sucess);
        }
        /// <summary>
        /// Order matters: the cheap field checks run first, then the two database lookups, and the
        /// first failure throws a UDOException that stops the add.
        /// </summary>
        protected override bool BeforeAdd()
        {
            string isSeries = Series.ToString();
            ValidateResource();
            ValidateDocDate();
            ValidateStartDate();
            CheckIfResourceCodeExists();
            ChechIfDownTimeExists();
            return base.BeforeAdd();
        }

        private void CheckIfResourceCodeExists()
        {
            CylaLia.Core.DI.Database.QueryManager qm = new CylaLia.Core.DI.Database.QueryManager();
            qm.SimpleTableName = "@CT_PF_ORSC";
            qm.SetSimpleResultFields(new string[] { "Code" });
            qm.SetSimpleWhereFields(new string[] { "U_RscCode" });
            using (var recordSet = qm.ExecuteSimpleParameters(this.Token, U_RscCode))
            {
                if (recordSet.RecordCount == 0)
                {
                    UDOException e = new UDOException(string.Format(CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_ValidationNotResourceCodeExists", U_RscCode)), this.UDOCode);
                    throw e;
                }
            }
        }
        /// <summary>
        /// Any open down time already recorded for the resource blocks the add. The check runs only
        /// in BeforeAdd, so updating an existing open document is not blocked by its own record.
        /// </summary>
        private void ChechIfDownTimeExists()
        {
            var recordSet = CylaLia.ProcessForce.API.Queries.Query.TechnologyQueries.GetOpenedDownTimeForResources(Token, U_RscCode);
            using (recordSet)
            {
                if (recordSet.RecordCount > 0)
                {
                    UDOException e = new UDOException(CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_DTResourceIsInDownTime"), UDOCode);
                    throw e;
                }
                
            }
        }
        /// <summary>
        /// The names are filled before base.FillAllUserDataSource runs, so the base call can pass
        /// the filled values on to the form.
        /// </summary>
        public override void FillAllUserDataSource(SAPbouiCOM.Form frm)
        {
            if (!string.IsNullOrEmpty(U_RscCode))
            {
                ResourceName = CylaLia.ProcessForce.API.Tools.ItemUtils.Technology.GetResourceName(Token, U_RscCode);
            }
            // A zero U_MorDN shows as empty text, while 1234 shows as "1234".
            MorDe = U_MorDN != 0 ? U_MorDN.ToString() : "";
            TechnicalNAmew = CylaLia.Core.DI.Tools.ItemUtils.GetEmplName(Token, U_TechnicID);
            ReporeterName = CylaLia.Core.DI.Tools.ItemUtils.GetEmplName(Token, U_ReporterID);
            // Createbyname is looked up from U_ClosedBy, not from the user who created the
            // document.
            Createbyname = CylaLia.Core.DI.Tools.ItemUtils.GetEmplName(Token, U_ClosedBy); 

            // Only filled rows get a reason name, and each one comes from its own lookup by
            // U_ReasonCode.
            foreach (var reason in Reasons.Where(p => (p as DownTimeLines).IsRowFilled()))
            {
                (reason as DownTimeLines).ReasonName = CylaLia.ProcessForce.API.Tools.ItemUtils.Maintanance.GetDownTimeReasonName(Token, reason.U_ReasonCode);
            }
            base.FillAllUserDataSource(frm);
        }


    }
}
