/*
 * Parameterless callback that produces a Stream for the translations namespace.
 */
using System.IO;

namespace CylaLia.AppEngine.Base.Infrastructure.Translations
{
  public delegate Stream TranslationStreamDelegate();
}
