/*
 * Manages the numbering series and the pass/fail status of a quality control test document. Series
 * handling fills combo boxes and user data sources on an SAP Business One form, picks a default
 * series and number for new documents, and copies a document into add mode with its dates and
 * statuses reset. Status handling derives the overall test status from the test result rows and
 * item property rows. It can also check whether a stored status still agrees with those rows.
 */
using CylaLia.Core.Connection;
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Core.Factory;
using CylaLia.ProcessForce.API.Enumerators;
using SAPbouiCOM;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.ProcessForce.API.Documents.QualityControl.Test.QualityControlTest2
{
    internal partial class QualityControlTest2 : UDOBean, IQualityControlTest2
    {
        /// <summary>
        /// Fills the manual series combo with the series for the current transaction type. It then
        /// copies the last listed series into the form and the document.
        /// </summary>
        void SetManualSeries(Form frm)
        {
            var cbSe = frm.Items.Item("MnfSerCmb").Specific as ComboBox;

            // Removing the last index until the count reaches zero empties the combo, so series
            // loaded for an earlier transaction type do not remain.
            while (cbSe.ValidValues.Count > 0)
            {
                cbSe.ValidValues.Remove(cbSe.ValidValues.Count - 1, BoSearchKey.psk_Index);
            }
            // A transaction type not listed here loads nothing, so the combo stays empty and the
            // empty branch below runs.
            switch (U_TransType)
            {
                case "MN":
                case "MO":
                    cbSe.ValidValues.LoadSeries("CT_PF_ManufacOrd", BoSeriesMode.sf_View);
                    break;
                case "PR":
                    cbSe.ValidValues.LoadSeries("CT_PF_PickReceipt", BoSeriesMode.sf_View);
                    break;
                case "GR":
                    cbSe.ValidValues.LoadSeries("59", BoSeriesMode.sf_View);
                    break;
                case "PG":
                    cbSe.ValidValues.LoadSeries("20", BoSeriesMode.sf_View);
                    break;
                case "PP":
                    cbSe.ValidValues.LoadSeries("22", BoSeriesMode.sf_View);
                    break;
                case "PI":
                    cbSe.ValidValues.LoadSeries("18", BoSeriesMode.sf_View);
                    break;
                case "SS":
                    cbSe.ValidValues.LoadSeries("17", BoSeriesMode.sf_View);
                    break;
                case "SD":
                    cbSe.ValidValues.LoadSeries("15", BoSeriesMode.sf_View);
                    break;
                case "SI":
                    cbSe.ValidValues.LoadSeries("13", BoSeriesMode.sf_View);
                    break;
                case "BT":
                case "ST":
                case "IT":
                    cbSe.ValidValues.LoadSeries("67", BoSeriesMode.sf_View);
                    break;
            };

            var items = new List<Tuple<string, string>>();

            foreach (ValidValue i in cbSe.ValidValues)
            {
                items.Add(Tuple.Create(i.Value, i.Description));
            }

            // The last entry wins. For example, if the combo holds series A then B, B's value goes
            // to TrMfSerDs and B's description to DS_ManufacturingSeries.
            var vv = items.LastOrDefault();
            if (vv == null)
            {
                // With no series available, both the user data source and DS_ManufacturingSeries
                // are set to an empty string, so no earlier selection remains.
                var s = frm.DataSources.UserDataSources.Item("TrMfSerDs");
                string tmp = string.Empty;
                DS_ManufacturingSeries = tmp;
                s.ValueEx = tmp;

                return;
            }

            frm.DataSources.UserDataSources.Item("TrMfSerDs").ValueEx = vv.Item1;
            DS_ManufacturingSeries = vv.Item2;
        }

        /// <summary>
        /// Reloads the open document as a new one in add mode, keeping the series that was selected
        /// on the form.
        /// </summary>
        public static void DuplicateDocument(Form form)
        {
            try
            {

                // The form stays frozen while its mode and values change; the finally block
                // unfreezes it even if a step throws.
                form.Freeze(true);
                var cbSeries = form.Items.Item("SeriesCmb");
                var specific = cbSeries.Specific;
                ComboBox series = specific;
                // The series value is read before LoadFromForm and the switch to add mode. It is
                // selected again on the combo after loading. int.Parse below throws if this value
                // is empty or not numeric.
                var x = series.Value;
                var copy = UdoFactoryClass.GetUDO<QualityControlTest2>("");

                copy.LoadFromForm(form, true);
                form.Mode = BoFormMode.fm_ADD_MODE;
                    copy.Series = int.Parse(x);
                    // Dates go back to DateTime.MinValue, the signature is cleared and both
                    // statuses return to their starting values, so the copy begins as a new,
                    // undecided test.
                    copy.U_Start = DateTime.MinValue;
                    copy.U_Created = DateTime.MinValue;
                    copy.U_Closed = DateTime.MinValue;
                    copy.U_OnHold = DateTime.MinValue;
                    copy.U_WaitingNcmr = DateTime.MinValue;
                    copy.U_PassFailDate = DateTime.MinValue;
                    copy.U_ElectronicSign = "";
                    copy.U_Status = QCDocumentStatus.Created;
                    copy.U_TestStatus = QCTestStatus.ToBeDeterminate;
                    copy.LoadToFormWithDuplicate(form);
                series.Select(x, BoSearchKey.psk_ByValue);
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

        void SetManufacturingOrderSeriesAndNumber()
        {
            QueryManager qm = new QueryManager()
            {
                SimpleTableName = "@CT_PF_OMOR"
            };
            qm.SetSimpleResultFields("Series");
            qm.SetSimpleWhereFields("ItemCode");

            using (var cTRecordset = qm.ExecuteSimpleParameters(this.Token, "1234"))
            {
                int rc = cTRecordset.RecordCount;

                for (int i = 0; i < rc; i++)
                {
                    cTRecordset.MoveNext();

                }
                var x = cTRecordset.Fields.Item("Series").Value;
            }
        }

        public void SetDefaultSeries()
        {
            try
            {
                // A series already set is left untouched; only a zero series gets the default
                // series and its next document number.
                if (Series == 0)
                {
                    int docNum = 0;
                    Series = CylaLia.Core.DI.Tools.DocumentsHelper.GetDefaultSeriesForDocument(ConnectionHolder.GetCompany(this.Token), this.UDOCode, out docNum);
                    DocNum = docNum;
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Sets the test status once every row with a property code has a decided result. Returns
        /// true only when it set a status. Example: two passed results and one failed property give
        /// Failed and true; any coded row still to be determined gives false with no change.
        /// </summary>
        public bool SetQCTestsStatus()
        {
            try
            {
                bool result = false;

                if (!(TestResults.Any((x) => !string.IsNullOrEmpty(x.U_PrpCode) && x.U_PassFail == PassFailType.ToBeDeterminate) || ItemProperties.Any((x) => !string.IsNullOrEmpty(x.U_PrpCode) && x.U_PassFail == PassFailType.ToBeDeterminate)))
                {
                    // This failure check looks at every row, including rows without a property
                    // code.
                    bool existFailedResult = TestResults.Any(x => x.U_PassFail == PassFailType.Failed) || ItemProperties.Any(x => x.U_PassFail == PassFailType.Failed);
                    U_TestStatus = existFailedResult ? QCTestStatus.Failed : QCTestStatus.Passed;
                    U_PassFailDate = ConnectionHolder.GetCompanyDateTime(this.Token);
                    result = true;
                }

                return result;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Returns 0 when a Passed or Failed status agrees with the rows. Returns 1 when such a
        /// status exists but some filled row is still undetermined. Returns 2 for any other status.
        /// </summary>
        public int CheckIfTestStatusOfQCTestIsCorrect()
        {
            try
            {
                int i;
                switch (U_TestStatus)
                {
                    case QCTestStatus.Failed:
                    case QCTestStatus.Passed:
                        if (!ExistsPropertiesWithResultToBeDetermined())
                        {
                            i = 0; //status is valid
                        }
                        else
                        {
                            i = 1; //status is invalid
                        }
                        break;
                    default:
                        i = 2; //some results are yet not determined
                        break;
                }
                return i;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Here a row counts when IsRowFilled is true, not by its property code as in
        /// SetQCTestsStatus.
        /// </summary>
        private bool ExistsPropertiesWithResultToBeDetermined()
        {
            return this.TestResults.Any(x => x.IsRowFilled() && x.U_PassFail == PassFailType.ToBeDeterminate) || this.ItemProperties.Any(x => x.IsRowFilled() && x.U_PassFail == PassFailType.ToBeDeterminate);
        }
    }
}
