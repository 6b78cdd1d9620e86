/*
 * Manages a manufacturing-order wizard document stored in table CT_PF_OMOW with five child
 * collections, which are registered in the constructor. Before it is added or updated, the
 * document stamps the running assembly's version and regenerates a scenario GUID if any order line
 * is dirty. An update is also refused while a job is running, records the current user signature,
 * and closes open source lines that already produced a created order. AddRelation writes relation
 * rows into the relations child. Progress reporting goes through an optional IProgressService, and
 * every progress helper does nothing or returns a default when none is set.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.ManufacturingOrder;
using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.ProcessForce.API.Scheduling;
using CylaLia.ProcessForce.API.Services;

namespace CylaLia.ProcessForce.API.Documents.ManufacturingOrderWizard
{
    internal partial class ManufacturingOrderWizard : UDOBean, IManufacturingOrderWizard
    {
        private ConcurrentDictionary<string, int> _defaultPriorities;

        public ManufacturingOrderWizard()
        {
            // Each child table name is added to ChildDictionary as key and value, and to Childs
            // with its bean, which receives this document as parent. Dictionary.Add throws on a
            // duplicate key, so each name may appear only once.
            Childs = new Dictionary<string, ChildBeans>();
            ChildDictionary = new Dictionary<string, string>();
            ChildDictionary.Add("CT_PF_MOW1", "CT_PF_MOW1");
            ChildDictionary.Add("CT_PF_MOW11", "CT_PF_MOW11");
            ChildDictionary.Add("CT_PF_MOW2", "CT_PF_MOW2");
            ChildDictionary.Add("CT_PF_MOW3", "CT_PF_MOW3");
            ChildDictionary.Add("CT_PF_MOW22", "CT_PF_MOW22");
            UDOCode = "MORWizard";
            TableName = "CT_PF_OMOW";
            List_DynamicFields = new Dictionary<string, string> { };
            NewMechanism = true;
            Childs.Add("CT_PF_MOW1", new ManufacturingOrderWizardSalesOrdersLines(true, this));
            Childs.Add("CT_PF_MOW11", new ManufacturingOrderWizardSources(true, this));
            Childs.Add("CT_PF_MOW2", new ManufacturingOrderWizardOrders(true, this));
            Childs.Add("CT_PF_MOW3", new ManufacturingOrderWizardOrdersRelations(true, this));
            Childs.Add("CT_PF_MOW22", new ManufacturingOrderWizardRcmsLinks(true, this));
        }

        private void SetVersion()
        {
            U_Version = Assembly.GetExecutingAssembly().GetName().Version.ToString();
        }

        private void SetScenarioGuid()
        {
            // The `as` cast reads IsDirty on each order line. If no line changed, the previously
            // stored U_CurrentGuid is kept.
            if (Orders.Any(o=>(o as ManufacturingOrderWizardOrders).IsDirty)) // if there are some changes 
            {
                U_CurrentGuid = Guid.NewGuid().ToString(); // we generate new UUID
            }
        }

       /// <summary>
       /// Version and GUID are set before base.BeforeAdd so the stamped values are part of the add.
       /// The catch only rethrows the exception unchanged.
       /// </summary>
       protected override bool BeforeAdd()
        {
            try
            {
               
                SetVersion();
                SetScenarioGuid();
                return base.BeforeAdd();
            }
            catch (Exception)
            {
                throw;
            }
        }

        protected override bool BeforeUpdate()
        {
            try
            {
                // Example: with U_Status Running and unchanged and bForceUpdate false, the save
                // throws UDOException. An update that itself changes U_Status, or a forced update,
                // passes this guard.
                if (!this.FieldDictionary["U_Status"].IsValueChanged && !bForceUpdate && this.U_Status == MORWizardStatus.Running)
                {
                    throw new UDOException(CylaLia.Core.Translations.Translation.GetTranslatedMessage("Wizard Job is currently Runnig, can't save changes."), this.UDOCode);
                }

                var userSign =  CylaLia.Core.Connection.ConnectionHolder.GetCompany(this.Token).UserSignature;
                U_UserSign2 = userSign;
                
                // These steps run before base.BeforeUpdate so that closed source lines, version
                // and GUID are saved in the same update.
                CloseSourcesWithAddedMORs();
                SetVersion();
                SetScenarioGuid();
                
                return base.BeforeUpdate();
            }
            catch (Exception)
            {
                throw;
            }
        }

        private void CloseSourcesWithAddedMORs()
        {
            // ToList fixes the set of open sources before any status is changed. Example: an open
            // source with U_LineNum 3 is closed when some order has U_BaseLineNum 3 and status
            // Created. An order on that line with any other status leaves it open.
            Sources.Where(source => source.U_LineStatus == MORWizardSourceLineStatus.Open).ToList().ForEach(source =>
                {
                    if (Orders.Any(order => order.U_BaseLineNum == source.U_LineNum && order.U_Status == MORWizardOrderStatus.Created))
                    {
                        source.U_LineStatus = MORWizardSourceLineStatus.Closed;
                    }
                });
        }

        public void AddRelation(int childLineNum, int parentLineNum, string itemCode, string revision, double qty, int morLineNum, string toLineType = "HR",
            MORWizardRelationType relationType = MORWizardRelationType.Direct)
        {
            {
                // A new row is appended only when the current row is already filled, so an empty
                // current row is reused instead of leaving a blank relation.
                if ((Relations as ManufacturingOrderWizardOrdersRelations).IsRowFilled())
                {
                    Relations.Add();
                }

                Relations.U_FromLineNum = childLineNum;
                Relations.U_ToLineNum = parentLineNum;
                Relations.U_ItemCode = itemCode;
                Relations.U_Revision = revision;
                Relations.U_ToMORLineNum = morLineNum;
                Relations.U_ToLineType = toLineType;
                Relations.U_Quantity = qty;
                Relations.U_RelationType = relationType;
            }
        }

        public object GetProgressValue()
        {
            // A value of -1 for both fields tells the caller that no progress service is attached.
            if (ProgressService == null)
            {
                return new { Progress = -1, MaxValue = -1 };
            }
            return new { Progress = ProgressService.Progress, MaxValue = ProgressService.MaxValue };
        }

        private void InitializeProgress(string name, string code, double maxValue)
        {
            if (ProgressService != null)
            {
                ProgressService.Initialize(Token, name, code, maxValue);
            }
        }

        private double GetActualProgressValue()
        {
            if (ProgressService != null)
            {
                return ProgressService.Progress;
            }
            return 0;
        }

        private void SetProgressFailure(string message)
        {
            if (ProgressService != null)
            {
                ProgressService.SetFailure(message);
            }
        }

        private object _progressLock = new object();

        private void SetProgress(double value)
        {
            lock (_progressLock)
            {
                // The lock serializes concurrent callers, and progress only moves forward within
                // MaxValue. Example: with Progress 5 and MaxValue 10, a value of 4 is ignored, 7
                // is applied and 12 is ignored.
                if (ProgressService != null && ProgressService.Progress < value && ProgressService.MaxValue >= value)
                {
                    ProgressService.SetProgress(value);
                }
            }
        }

        #region Caching

        private Dictionary<(string, string), string> _bomCodes;

        #endregion

        #region Caching ManufacturingOrders & ScheduleParams
        private Dictionary<int, IManufacturingOrder> _manufacturingOrders;
        private MultiScheduleParameters _manufacturingOrderScheduleParameters;
        /// <summary>
        /// True only when both the orders and their schedule parameters are set. Assigning a tuple
        /// with either part null makes RescheduleOfMorRequired true.
        /// </summary>
        private bool _materializedManufacturingOrders => _manufacturingOrders != null && _manufacturingOrderScheduleParameters != null;
        public (MultiScheduleParameters, Dictionary<int, IManufacturingOrder>) CachedManufacturingOrders
        {
            get => (_manufacturingOrderScheduleParameters, _manufacturingOrders);
            set
            {
                (_manufacturingOrderScheduleParameters,_manufacturingOrders) = value;
            }
        }

        public bool RescheduleOfMorRequired => !_materializedManufacturingOrders;
        #endregion


        private Dictionary<(string, string),(double,double)> _minMaxOrderQuantities;


        private List<(string, string)> _notFoundBomCodes;


        private bool bForceUpdate;

        /// <summary>
        /// May stay null, because every progress helper above checks for null before using it.
        /// </summary>
        private IProgressService _progressService;
        public IProgressService ProgressService
        {
            get => _progressService;
            set =>  _progressService = value;
        }
    }
}
