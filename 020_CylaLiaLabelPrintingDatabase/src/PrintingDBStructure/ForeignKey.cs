/*
 * Describes a foreign key between source and target tables, with constructors that start KeyName
 * empty and optionally fill the key array.
 */
namespace CylaLia.LabelPrinting.Database.PrintingDBStructure
{
    #region using
    using Interfaces;
    #endregion
    public class ForeignKey : IForeignKey
    {
        #region IForeignKey Members
        public string SourceTable { get; set; }
        public string TargetTable { get; set; }
        #endregion
        #region IKey Members
        public string KeyName { get; set; }
        public string[] keys { get; set; }

       /// <summary>
       /// This constructor leaves keys null until it is set.
       /// </summary>
       public ForeignKey()
        {
            this.KeyName = string.Empty;
        }
       public ForeignKey(string KEYS)
        {
            this.KeyName = string.Empty;
            this.keys = new string[1];
            this.keys[0] = KEYS;
        }
       /// <summary>
       /// Copies each element into a new array, so later changes to the caller's array do not reach
       /// keys; a null argument throws on KEYS.Length.
       /// </summary>
       public ForeignKey(string[]KEYS)
        {
            this.KeyName = string.Empty;
            this.keys = new string[KEYS.Length];
            for (int i = 0; i < KEYS.Length; i++)
            {
                this.keys[i] = KEYS[i];
            }
        }
        #endregion
    }
}
