/*
 * IKey carries a key name and an array of keys; IForeignKey adds source and target table names,
 * and IPrimaryKey adds nothing.
 */
namespace CylaLia.LabelPrinting.Database.PrintingDBStructure.Interfaces
{
    #region using
    #endregion
    public interface IForeignKey : IKey
    {
        string TargetTable { get; set; }
        string SourceTable { get; set; }
    }
    public interface IPrimaryKey : IKey
    {
    }
    public interface IKey
    {
        string KeyName { get; set; }
        #region Keys
        string[] keys { get; set; }
        #endregion
    }
}
