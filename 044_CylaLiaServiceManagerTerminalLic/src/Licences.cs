namespace CylaLia.ServiceManager.TerminalLicensing
{
    /// <summary>
    /// One row of the PDC terminal (Terminals.txt) seat grid. availablelicences is the free seat count the form
    /// shows: assigning a row takes a seat from it and unassigning gives it back, so the form
    /// reads it again after a checkbox click and after ClearGrid.
    /// </summary>
    public class Licences : BindableObject
    {
        public static int availablelicences;

        private int terminalNumber;
        private string terminalID;
        private string terminalName;
        private string terminalNotes;
        private bool licenceAssigned;

        public int TerminalNumber
        {
            get { return terminalNumber; }
            set { terminalNumber = value; RaisePropertyChanged("TerminalNumber"); }
        }

        public string TerminalID
        {
            get { return terminalID; }
            set { terminalID = value; RaisePropertyChanged("TerminalID"); }
        }

        public string TerminalName
        {
            get { return terminalName; }
            set { terminalName = value; RaisePropertyChanged("TerminalName"); }
        }

        public string TerminalNotes
        {
            get { return terminalNotes; }
            set { terminalNotes = value; RaisePropertyChanged("TerminalNotes"); }
        }

        public bool LicenceAssigned
        {
            get { return licenceAssigned; }
            set
            {
                if (licenceAssigned == value)
                    return;
                licenceAssigned = value;
                availablelicences += value ? -1 : 1;
                RaisePropertyChanged("LicenceAssigned");
            }
        }
    }
}
