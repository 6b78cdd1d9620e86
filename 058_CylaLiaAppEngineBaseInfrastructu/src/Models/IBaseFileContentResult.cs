/*
 * Pairs a file name with its raw byte content, both readable and settable.
 */
namespace CylaLia.AppEngine.Base.Infrastructure.Models
{
  public interface IBaseFileContentResult
  {
    string FileName { get; set; }
    byte[] Bytes { get; set; }
  }
}
