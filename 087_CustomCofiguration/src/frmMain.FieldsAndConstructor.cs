/*
 * Builds the main configuration form from a connection: the reader and writer share one table, a
 * batch manager model uses the same connection, and setup steps run in a fixed order before
 * _beforeInit is cleared. Settings to save live in a static dictionary shared by every instance.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using CylaLia.Base.BatchManager;
using CylaLia.Base.Managers;
using CylaLia.Connection;
using CylaLia.Tools.CustomConfig;
using CylaLia.Base.CustomConfig;

namespace CustomCofiguration
{
    public partial class frmMain : Form
    {        

        
        /// <summary>
        /// Created on first read, so callers never get null; being static, it is one dictionary
        /// across all form instances.
        /// </summary>
        public static Dictionary<string, string> SettingsToSave
        {
            get
            {
                if (_settings == null)
                {
                    _settings = new Dictionary<string, string>();
                }
                return _settings;
            }
        }

        private SAPLineFieldsManager _lineFieldsManager = new SAPLineFieldsManager();
        /// <summary>
        /// Stays true until every constructor setup step, InitUI included, has run.
        /// </summary>
        private bool _beforeInit = true;
        private List<CheckBox> groupOfSUCheckBoxes = new List<CheckBox>();

        public frmMain(WMSConnection conn)
        {
            InitializeComponent();
            _connection = conn;
            // Reader and writer point at the same table, so written values are the ones read back.
            _configReader = new CustomConfigReaderDB(_connection, "@CT_WMS_OCCT");
            _configWriter = new CustomConfigWriterDB(_connection, "@CT_WMS_OCCT");
            _batchManagerModel = new BatchManagerModel(conn); 
            CheckIsSerializationInstalled();
            SetNamesForControlls();           
            SetAdditionalEvents();
            InitUI();
            _beforeInit = false;
        }

        /// <summary>
        /// The company connection the form was opened with; null when there is none, and every
        /// caller then leaves its value unchanged.
        /// </summary>
        private WMSConnection GetConnection()
        {
            return _connection;
        }
    }
}
