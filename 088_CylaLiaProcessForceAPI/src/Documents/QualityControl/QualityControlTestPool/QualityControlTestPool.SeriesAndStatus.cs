/*
 * Holds the series and status logic of a quality control test pool. One part fills the manual
 * series combo from the pool's transaction type and selects its last entry. Another duplicates the
 * form's pool into add mode with its dates and statuses reset. The pool also gets a default series
 * when it has none. Its pass/fail test status is worked out from sample counts and saved, and
 * deletability is checked through a shared helper.
 */
using CylaLia.ProcessForce.API.Extensions;
using SAPbouiCOM;
using System;
using System.Collections.Generic;
using System.Linq;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Core.Factory;
using CylaLia.Core.Connection;

namespace CylaLia.ProcessForce.API.Documents.QualityControl.QualityControlTestPool
{
    internal partial class QualityControlTestPool : UDOBean, IQualityControlTestPool
    {
        /// <summary>
        /// Rebuilds the combo's list for U_TransType. The last loaded entry's value goes to
        /// TrMfSerDs and its description to DS_ManufacturingSeries, or both are emptied when
        /// nothing loads.
        /// </summary>
        void SetManualSeries(SAPbouiCOM.Form frm)
        {
            ComboBox comboBox = frm.Items.Item("MnfSerCmb").Specific as ComboBox;
            // Removing from the highest index keeps the remaining indices valid while the list
            // shrinks.
            while (comboBox.ValidValues.Count > 0)
                comboBox.ValidValues.Remove(comboBox.ValidValues.Count - 1, BoSearchKey.psk_Index);
            var current = U_TransType;
            switch (current)
            {
                case "MN":
                case "MO":
                    comboBox.ValidValues.LoadSeries("CT_PF_ManufacOrd", BoSeriesMode.sf_View); break;
                case "PR": comboBox.ValidValues.LoadSeries("CT_PF_PickReceipt", BoSeriesMode.sf_View); break;
                case "GR": comboBox.ValidValues.LoadSeries("59", BoSeriesMode.sf_View); break;
                case "PG": comboBox.ValidValues.LoadSeries("20", BoSeriesMode.sf_View); break;
                case "PP": comboBox.ValidValues.LoadSeries("22", BoSeriesMode.sf_View); break;
                case "PI": comboBox.ValidValues.LoadSeries("18", BoSeriesMode.sf_View); break;
                case "SS": comboBox.ValidValues.LoadSeries("17", BoSeriesMode.sf_View); break;
                case "SD": comboBox.ValidValues.LoadSeries("15", BoSeriesMode.sf_View); break;
                case "SI": comboBox.ValidValues.LoadSeries("13", BoSeriesMode.sf_View); break;
                case "BT":
                case "ST":
                case "IT": comboBox.ValidValues.LoadSeries("67", BoSeriesMode.sf_View); break;
            }
            var valids = new List<Tuple<string, string>>();
            foreach (SAPbouiCOM.ValidValue vv in comboBox.ValidValues)
                valids.Add(Tuple.Create(vv.Value, vv.Description));
            // With entries ("1","A") and ("5","B") loaded, TrMfSerDs becomes "5" and
            // DS_ManufacturingSeries becomes "B".
            var last = valids.LastOrDefault();
            if (last == null)
            {
                var setting = frm.DataSources.UserDataSources.Item("TrMfSerDs");
                current = DS_ManufacturingSeries = string.Empty;
                setting.ValueEx = current;
                return;
            }
            frm.DataSources.UserDataSources.Item("TrMfSerDs").ValueEx = last.Item1;
            DS_ManufacturingSeries = last.Item2;
        }

        /// <summary>
        /// The form stays frozen during the copy, and the finally block unfreezes it even when an
        /// exception is rethrown.
        /// </summary>
        public static void DuplicateDocument(SAPbouiCOM.Form form)
        {
            try
            {
                form.Freeze(true);
                var seriesItem = form.Items.Item("SeriesCmb");
                ComboBox comboBox = seriesItem.Specific;
                // The series is read before the pool loads and the form switches to add mode, then
                // reapplied to the copy and the combo. int.Parse throws if the combo holds no
                // numeric value.
                string actualSeries = comboBox.Value;
                QualityControlTestPool pool = UdoFactoryClass.GetUDO<QualityControlTestPool>();
                pool.LoadFromForm(form, true);
                form.Mode = SAPbouiCOM.BoFormMode.fm_ADD_MODE;
                pool.Series = int.Parse(actualSeries);
                // Dates go to MinValue, the signature is cleared and the statuses become CR and
                // TD, so the duplicate starts as a fresh pool.
                pool.U_Start = DateTime.MinValue;
                pool.U_Created = DateTime.MinValue;
                pool.U_Closed = DateTime.MinValue;
                pool.U_OnHold = DateTime.MinValue;
                pool.U_WaitingNcmr = DateTime.MinValue;
                pool.U_PassFailDate = DateTime.MinValue;
                pool.U_ElectronicSign = "";
                pool.U_Status = "CR";
                pool.U_TestStatus = "TD";
                pool.LoadToFormWithDuplicate(form);
                comboBox.Select(actualSeries, BoSearchKey.psk_ByValue);
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                form.Freeze(false);
            }
        }

        /// <summary>
        /// Only a pool whose Series is 0 gets the default series for its UDOCode and the matching
        /// DocNum.
        /// </summary>
        public void SetDefaultSeries()
        {
            int docNum;
            if (Series == 0)
            {
                docNum = 0;
                Series = CylaLia.Core.DI.Tools.DocumentsHelper.GetDefaultSeriesForDocument(ConnectionHolder.GetCompany(Token), this.UDOCode, out docNum);
                DocNum = docNum;
            }

        }

        /// <summary>
        /// Returns true only when a verdict was reached and saved. A closed pool, or any sample
        /// still waiting, returns false unchanged.
        /// </summary>
        public bool SetQCPoolTestsStatus()
        {
            if (U_Status == "CL")
            {
                return false;
            }
            var numOfAccReq = U_AcceptanceNumberReq;
            var numOfRejReq = U_RejectionNumberReq;
            var accCount = 0;
            var rejCount = 0;
            var withWait = false;
            bool setPassFailDate = false;
            GetSamplesCounts(ref accCount, ref rejCount, ref withWait);
            if (withWait)
            {
                return false;
            }
            // Passing needs at least the required acceptances, while failing needs more rejections
            // than required. With 3 and 2 required, counts of 3 and 2 give PS. Counts of 3 and 3
            // give FL, because the fail assignment comes second.
            var accTest = accCount >= numOfAccReq;
            var rejTest = rejCount > numOfRejReq;
            if (accTest)
                U_TestStatus = "PS";
            if (rejTest)
                U_TestStatus = "FL";
            if(accTest || rejTest)
            {
                // The verdict date comes from the company clock, and Update persists it together
                // with the new status.
                U_PassFailDate = ConnectionHolder.GetCompanyDateTime(Token);
                Update();
                setPassFailDate = true;
            }
            return setPassFailDate;

        }

        /// <summary>
        /// Deletability is decided by QualityControlTools from this pool's object type and
        /// DocEntry.
        /// </summary>
        public override bool CanDelete()
        {
            return QualityControlTools.GetDeletability(Token, ObjectTypes.QualityControlTestPool, DocEntry);
        }
    }
}
