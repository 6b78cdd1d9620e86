namespace CylaLia.PDC.Data.Model
{
    /// <summary>
    /// An employee as the terminal's log-in and assignment dialogs hand it on: the employee's id (OHEM empID)
    /// and name.
    /// </summary>
    public partial class EmplInfo
    {
        public int EmplID { get; set; }

        public string FirstName { get; set; }

        public string LastName { get; set; }

        public override string ToString()
        {
            return $"{FirstName} {LastName}";
        }
    }
}
