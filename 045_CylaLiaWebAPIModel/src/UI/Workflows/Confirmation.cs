/*
 * Holds a message, approve and deny texts and a responsible person as public fields, each starting
 * empty.
 */
namespace CylaLia.WebAPI.Model.UI.Workflows
{
    public class Confirmation
    {
        public string Message;

        public string ApproveText;

        public string DenialText;

        public string ResponsiblePerson;

        public Confirmation()
        {
            Message = "";
            ApproveText = "";
            DenialText = "";
            ResponsiblePerson = "";
        }
    }
}
