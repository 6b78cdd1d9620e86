/*
 * Loads the change history of one resource code for display by filling a query template, running
 * it through the app engine client and wrapping each row as a past history line. The constructor
 * does the first load, and the refresh command reloads using the current Results cap, which starts
 * at 50. A static helper counts the history rows under a much larger cap. Failures are logged with
 * the resource code and give 0 or an empty list.
 */
using CylaLia.AppEngine.Plugins.PDCPlugin.Models.Queries;
using CylaLia.PDC.Data.Base;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace CylaLia.PDC.Data.Model.ResourceManagment
{
    public class ResourceHistoryModel : INotifyPropertyChanged
    {
        private string _RscCode;
        private bool _Visible;
        private ObservableCollection<RscHistoryLineData> _Lines;
        private static NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Returns the number of history rows for the code, or 0 after logging any failure.
        /// </summary>
        public static int GetHistoryLinesNumber(string RscCode)
        {
            try
            {
                // Single quotes are doubled and the value is wrapped as an N'' literal, so O'Brien
                // becomes N'O''Brien'; a null code becomes an empty literal.
                var query = QueryBase.GetQuery(Query.ResourceManagment_History, BaseModel.Configuration.IsHana).Replace("@RscCode", "N'" + (RscCode ?? string.Empty).Replace("'", "''") + "'");
                // Uses 10000000 as the cap instead of Results, so the count is not limited to the
                // rows shown.
                query = query.Replace("@results", "10000000");
                // Waiting on Result blocks until the query finishes, and a failed task throws
                // AggregateException, which is handled below.
                dynamic Lines = BaseModel.AppEngineClient.Commands.GetQueryResult<object>(query).Result;
                return Lines.Count;
            }
            catch (AggregateException e)
            {
                // The inner exception carries the real cause when there is one, so it is logged in
                // place of the wrapper.
                if (e.InnerException != null)
                {
                    logger.LogException(NLog.LogLevel.Error, e.InnerException.Message + " " + RscCode, e.InnerException);
                }
                else
                {
                    logger.LogException(NLog.LogLevel.Error, e.Message + " " + RscCode, e);

                }
                return 0;
            }
            catch (Exception e) { logger.Log(NLog.LogLevel.Error, e.Message + " " + RscCode, e); return 0; }
        }

        /// <summary>
        /// The first load runs before RefreshResults is assigned.
        /// </summary>
        public ResourceHistoryModel(string RscCode)
        {
            _RscCode = RscCode;
            InitializeLines();
            RefreshResults = new BaseCommand(RefreshResultsExecute);
        }

        public BaseCommand RefreshResults { get; set; }
        private int _results = 50;

        /// <summary>
        /// Reloads with the current Results value, so a change to Results shows only after a
        /// refresh.
        /// </summary>
        private void RefreshResultsExecute(object obj)
        {

            InitializeLines();
        }
        private void InitializeLines()
        {
            try
            {
                // A new collection is set before querying, so after a failure the view shows an
                // empty list rather than old rows.
                Lines = new ObservableCollection<RscHistoryLineData>();
                string query = QueryBase.GetQuery(Query.ResourceManagment_History, BaseModel.Configuration.IsHana).Replace("@RscCode", "N'" + (_RscCode ?? string.Empty).Replace("'", "''") + "'");
                query = query.Replace("@results", _results.ToString());

                dynamic LineList = BaseModel.AppEngineClient.Commands.GetQueryResult<object>(query).Result;


                // Every returned row becomes a Past line.
                foreach (var ResourceHistoryLine in LineList)
                    Lines.Add(new RscHistoryLineData(typeof(RscHistoryLineData), HistoryLineType.Past, ResourceHistoryLine));


            }
            catch (AggregateException e)
            {
                if (e.InnerException != null)
                {
                    logger.LogException(NLog.LogLevel.Error, e.InnerException.Message + " " + _RscCode, e.InnerException);
                }
                else
                {
                    logger.LogException(NLog.LogLevel.Error, e.Message + " " + _RscCode, e);

                }
            }
            catch (Exception e)
            {
                logger.Log(NLog.LogLevel.Error, e.Message + " " + _RscCode, e);

            }

        }


        public bool Visible
        {
            get
            {
                return _Visible;
            }
            set
            {
                _Visible = value;
                OnPropertyChanged("Visible");
            }
        }


        public int Results
        {
            get
            {
                return _results;
            }
            set
            {
                // Setting the cap raises a change notification but does not reload.
                _results = value;
                OnPropertyChanged("Results");
            }
        }

        public ObservableCollection<RscHistoryLineData> Lines
        {
            get
            {
                return _Lines;
            }
            set
            {
                _Lines = value;
                OnPropertyChanged("Lines");
            }
        }

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        public void OnPropertyChanged(string name)
        {
            // Copying the handler first means a subscriber removed between the check and the call
            // cannot cause a null invoke.
            var handler = PropertyChanged;
            if (handler != null)
                handler.Invoke(this, new PropertyChangedEventArgs(name));
        }

        #endregion
    }
}
