namespace CylaLia.LabelPrinting.Database.PrintingDBStructure
{
    #region using
    using Interfaces;
    #endregion
    public class PrimaryKey : IPrimaryKey
    {
        public string KeyName { get; set; }
        public string[] keys { get; set; }

        public PrimaryKey(params string[] KEYS)
        {
            this.KeyName = string.Empty;
            this.keys = (string[])KEYS.Clone();
        }
    }
}
