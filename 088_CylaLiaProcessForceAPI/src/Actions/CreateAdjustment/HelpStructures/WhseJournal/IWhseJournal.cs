
/*
 * Describes a read-only warehouse journal header, giving a transaction's identity, item and issued
 * quantity, with its rows under Lines.
 */
namespace CylaLia.ProcessForce.API.Actions.CreateAdjustment.HelpStructures.WhseJournal
{
    internal interface IWhseJournal
    {
        string TransType { get; }
        int TransNum { get; }
        int CreatedBy { get; }

        string ItemCode { get; }

        double OutQty { get; }


        IWhseJournalLines Lines { get; }
    }
}
