/*
 * Exposes an activity's sales-opportunity, recipient-list and check-in members and its XML
 * serialization by forwarding each call to the wrapped activity object. The check-in collection is
 * wrapped lazily and registered in the shared disposables list.
 */
using CylaLia.SAP.Wrapper;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;

namespace CylaLia.SAP
{
    partial class ActivitySap : BaseCOMBridge, Activity
    {
        public int SalesOpportunityId { get => activity.SalesOpportunityId; set => activity.SalesOpportunityId = value; }
        public int SalesOpportunityLine { get => activity.SalesOpportunityLine; set => activity.SalesOpportunityLine = value; }
        public ActivityCheckInCollection ActivityCheckIns
        {
            get
            {
                // The wrapper is built only on first access; later reads return the same cached
                // instance.
                if (activitycheckins == null)
                {
                    activitycheckins = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.ActivityCheckInCollection>(activity.ActivityCheckIns,this);
                    // The descriptor keeps a delegate that re-reads the raw collection plus the
                    // property name, alongside the wrapper it tracks.
                    disposables.Add(new DisposeDecriptor() { BaseObject = activitycheckins, GetOriginSAPValueMethod = () => { return activity.ActivityCheckIns; }, NameProperty = "ActivityCheckIns" });
                }
                return activitycheckins;
            }
        }
        public int HandledByRecipientList { get => activity.HandledByRecipientList; set => activity.HandledByRecipientList = value; }

        public void ToXMLFile(string bstrFileName)
        {
            activity.ToXMLFile(bstrFileName);
            // Only file export also calls Execute with its method name, after the file is written;
            // the string and schema methods return directly.
            Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            return activity.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return activity.GetXMLSchema();
        }

    }
}
