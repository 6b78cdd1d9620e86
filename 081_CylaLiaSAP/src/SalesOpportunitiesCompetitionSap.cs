/*
 * Wraps a SAP Business One COM sales-opportunity competition object so callers work through the
 * CylaLia SalesOpportunitiesCompetition interface. Property reads and writes pass straight through
 * to the held COM object. SetCurrentLine and Add call the COM method first, then report the call
 * to the base class's Execute. UserFields is wrapped lazily and recorded in the disposables
 * collection. DisposeImp releases the COM object, and the Get/SetOriginalSapObject overrides let
 * the base class read or swap the wrapped instance.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using NLog;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.SalesOpportunitiesCompetition))]
    class SalesOpportunitiesCompetitionSap : BaseCOMBridge, SalesOpportunitiesCompetition
    {
        /// <summary>
        /// Every member here forwards to this COM reference, and SetOriginalSapObject can replace
        /// it after construction.
        /// </summary>
        SAPbobsCOM.SalesOpportunitiesCompetition salesopportunitiescompetition;
        public SAPbobsCOM.SalesOpportunitiesCompetition OriginalSapObject
        {
            get { return salesopportunitiescompetition; }
            private set { salesopportunitiescompetition = value; }
        }
        /// <summary>
        /// The argument is stored without a null check, so a null here makes later member access
        /// throw NullReferenceException.
        /// </summary>
        public SalesOpportunitiesCompetitionSap(SAPbobsCOM.SalesOpportunitiesCompetition __salesopportunitiescompetition)
        {
            salesopportunitiescompetition = __salesopportunitiescompetition;
        }
        string token;
        public string Token
        {
            get { return token; }
            set { token = value; }
        }

        CylaLia.BaseLayer.DI.UserFields userfields;
        public CylaLia.BaseLayer.DI.UserFields UserFields
        {
            get
            {
                // The wrapper is built only on first access and cached after that. The
                // descriptor's lambda reads UserFields from whatever object the field holds when
                // it runs, not from the object present at caching time.
                if (userfields == null)
                {  
                    userfields = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.UserFields>(salesopportunitiescompetition.UserFields, this);
                    disposables.Add(new DisposeDecriptor()
                    {
                        BaseObject = userfields,
                        GetOriginSAPValueMethod = () => { return salesopportunitiescompetition.UserFields; },
                        NameProperty = "UserFields"
                    });
                }
                return userfields;
            }
        }
        public int Count
        {
            get { return salesopportunitiescompetition.Count; }
        }
        public int RowNo
        {
            get { return salesopportunitiescompetition.RowNo; }
        }
        public int Competition
        {
            get { return salesopportunitiescompetition.Competition; }
            set
            {
                
                salesopportunitiescompetition.Competition = value;
                
            }
        }
        public string Details
        {
            get { return salesopportunitiescompetition.Details; }
            set
            {
                
                salesopportunitiescompetition.Details = value;
                
            }
        }
        public int SequenceNo
        {
            get { return salesopportunitiescompetition.SequenceNo; }
        }
        public string WonOrLost
        {
            get { return salesopportunitiescompetition.WonOrLost; }
            set
            {
                
                salesopportunitiescompetition.WonOrLost = value;
                
            }
        }
        public void SetCurrentLine(int LineNum)
        {
            
            // The COM call runs before Execute, so Execute sees the object after the line has
            // changed.
            salesopportunitiescompetition.SetCurrentLine(LineNum);
            Execute(OriginalSapObject, "SetCurrentLine");
        }
        public void Add()
        {
            
            salesopportunitiescompetition.Add();
            Execute(OriginalSapObject, "Add");
        }
        public override void DisposeImp()
        {
            // The property is cleared after the release so this wrapper holds no reference to the
            // freed COM object.
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }
        public override object GetOriginalSapObject()
        {
            
            return salesopportunitiescompetition;
        }
        public override void SetOriginalSapObject(object newObject)
        {
            
            // The dynamic cast defers the type check to runtime; a cached userfields wrapper is
            // not rebuilt for the new object.
            salesopportunitiescompetition = (dynamic)newObject;
        }
    }
}
