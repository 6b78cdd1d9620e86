/*
 * Exposes the fields of an SAP Business One UI API Condition through a disposable wrapper that
 * belongs to a DisposableConditions collection. Every property casts OriginalComObject to
 * SAPbouiCOM.Condition on each access and passes the get or set straight to the COM object. No
 * value is cached here, so a write reaches the COM condition at once. If OriginalComObject is not
 * a Condition, the as cast yields null and any property access throws NullReferenceException.
 */
namespace CylaLia.Core.UI.Disposable.Form
{
    public class DisposableCondition : Base.DisposableBase
    {
        public string Alias
        {
            get { return (OriginalComObject as SAPbouiCOM.Condition).Alias; }
            set { (OriginalComObject as SAPbouiCOM.Condition).Alias = value; }

        }
        public int BracketCloseNum
        {
            get { return (OriginalComObject as SAPbouiCOM.Condition).BracketCloseNum; }
            set { (OriginalComObject as SAPbouiCOM.Condition).BracketCloseNum = value; }

        }

        public int BracketOpenNum
        {
            get { return (OriginalComObject as SAPbouiCOM.Condition).BracketOpenNum; }
            set { (OriginalComObject as SAPbouiCOM.Condition).BracketOpenNum = value; }

        }


        public string ComparedAlias
        {
            get { return (OriginalComObject as SAPbouiCOM.Condition).ComparedAlias; }
            set { (OriginalComObject as SAPbouiCOM.Condition).ComparedAlias = value; }

        }
        public bool CompareFields
        {
            get { return (OriginalComObject as SAPbouiCOM.Condition).CompareFields; }
            set { (OriginalComObject as SAPbouiCOM.Condition).CompareFields = value; }

        }
        public string CondEndVal
        {
            get { return (OriginalComObject as SAPbouiCOM.Condition).CondEndVal; }
            set { (OriginalComObject as SAPbouiCOM.Condition).CondEndVal = value; }

        }
        public string CondVal
        {
            get { return (OriginalComObject as SAPbouiCOM.Condition).CondVal; }
            set { (OriginalComObject as SAPbouiCOM.Condition).CondVal = value; }

        }
        /// <summary>
        /// Operation and Relationship take SAPbouiCOM enum values, so only the members those enums
        /// define can be assigned.
        /// </summary>
        public SAPbouiCOM.BoConditionOperation Operation
        {
            get { return (OriginalComObject as SAPbouiCOM.Condition).Operation; }
            set { (OriginalComObject as SAPbouiCOM.Condition).Operation = value; }

        }
        public SAPbouiCOM.BoConditionRelationship Relationship
        {
            get { return (OriginalComObject as SAPbouiCOM.Condition).Relationship; }
            set { (OriginalComObject as SAPbouiCOM.Condition).Relationship = value; }

        }
        public bool UseResult
        {
            get { return (OriginalComObject as SAPbouiCOM.Condition).UseResult; }
            set { (OriginalComObject as SAPbouiCOM.Condition).UseResult = value; }

        }

        /// <summary>
        /// Passes the COM condition and its owning collection to the base class. The properties
        /// above reach the condition only through OriginalComObject, so this class stores nothing
        /// of its own.
        /// </summary>
        public DisposableCondition(SAPbouiCOM.Condition condition, DisposableConditions parentConditions) : base(condition, parentConditions)
        {
        }
    }
}
