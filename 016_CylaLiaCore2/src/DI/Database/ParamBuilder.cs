/*
 * Turns C# values into literal text for building SQL statements. The instance overload reads a
 * FieldRepresentation and picks a static overload by the field's declared type and its maximum
 * length. The object overload does the same by runtime type, using default lengths. Strings are
 * checked against blocked keywords, have quotes doubled and are wrapped as N'...'. Dates become a
 * conversion call that depends on ConnectionHolder.DbType.
 */
using CylaLia.Core2.Connection;
using static CylaLia.Core2.DI.Database.QueryManager;
using System;
using System.Globalization;
using PostSharp.Patterns.Diagnostics;
using PostSharp.Patterns.Diagnostics.Backends.NLog;


namespace CylaLia.Core2.DI.Database
{
  public class ParamBuilder
  {
    CylaLia.Core2.CompanySettings.PrecisionDataSettings precision;
    string Token;
    /// <summary>
    /// Keywords that make a string parameter be rejected; filled by the static constructor.
    /// </summary>
    static string[] NotAllowedChainsINStringParameter;
    const int __StringFieldMaxLength = 8000;
    const int __doubleFieldMaxLength = 6;

    public ParamBuilder(string token)
    {
      Token = token;
      // Fetches the precision settings for the token given to the constructor.
      precision = CylaLia.Core2.CompanySettings.CompanySettingsManager.GetSettings<CylaLia.Core2.CompanySettings.PrecisionDataSettings>(Token);
    }

    public string ParseParameter(CylaLia.Core2.Beans.Structures.FieldRepresentation field)
    {
      string retVal = string.Empty;
      if (field.IsTime)
      {
        DateTime time = field.Value;

        // A time of day is stored as an HHmm integer, e.g. 14:05 becomes 1405.
        retVal = ParseParameter(time.Hour * 100 + time.Minute);
      }
      else if (field.TypeOfProperty.IsEnum)
      {
        int val = (int)Convert.ChangeType(field.Value, typeof(int));
        retVal = field.FieldInformation.EnumType.getString(val);
      }
      else if (field.TypeOfProperty == typeof(double))
        retVal = ParseParameter((double)field.Value, field.FieldInformation.FieldMaxLength);
      else if (field.TypeOfProperty == typeof(int))
        retVal = ParseParameter((int)field.Value);
      else if (field.TypeOfProperty == typeof(DateTime))
        retVal = ParseParameter((DateTime)field.Value);
      else if (field.TypeOfProperty == typeof(TimeSpan))
      {
        TimeSpan time = (TimeSpan)field.Value;
        // The cast drops fractional seconds, so 1 minute 30.7 seconds becomes 90.
        retVal = ParseParameter((int)time.TotalSeconds);
      }
      else
        retVal = ParseParameter((string)field.Value, field.FieldInformation.FieldMaxLength);
      return retVal;
    }

    public static string ParseParameter(object parameter)
    {
      string retVal = string.Empty;
      // A null parameter throws here, because GetType is called on it.
      Type type = parameter.GetType();
      if (type == typeof(double))
        retVal = ParseParameter((double)parameter, __doubleFieldMaxLength);
      else if (type == typeof(string))
        retVal = ParseParameter((string)parameter, __StringFieldMaxLength);
      else if (type == typeof(DateTime))
        retVal = ParseParameter((DateTime)parameter);
      else if (type == typeof(int))
        retVal = ParseParameter((int)parameter);
      else if (type == typeof(Instentment))
        retVal = ParseParameter((Instentment)parameter);
      else
        retVal = Convert.ToString(parameter, CultureInfo.InvariantCulture);

      return retVal;
    }
    [Log(AttributeExclude = false)]
    public static string ParseParameter(DateTime parameter)
    {
      string retVal = string.Empty;
      // MaxValue, MinValue and anything at or before OLE Automation date zero all become the SQL
      // null literal.
      if (!(parameter != DateTime.MaxValue && parameter != DateTime.MinValue) || parameter <= DateTime.FromOADate(0))
        retVal = "null";
      else if (ConnectionHolder.DbType == DatabaseType.Hana)
      {
        // Only the date part is kept, as yyyyMMdd. The time of day is lost.
        retVal = string.Format("TO_DATS('{0}')", parameter.ToString("yyyyMMdd"));
      }
      else
      {
        // In SQL Server CONVERT, style 112 reads the text as yyyymmdd.
        retVal = string.Format("Convert(DATETIME,'{0}',112)", parameter.ToString("yyyyMMdd"));
      }

      return retVal;
    }

    [Log(AttributeExclude = false)]
    public static string ParseParameter(Instentment parameter)
    {
      string retVal = string.Empty;
      retVal = parameter.Value;
      return retVal;
    }

    [Log(AttributeExclude = false)]
    public static string ParseParameter(int parameter)
    {
      string retVal = string.Empty;
      retVal = parameter.ToString();
      return retVal;
    }

    [Log(AttributeExclude = false)]
    public static string ParseParameter(double parameter, int length)
    {
      string retVal = string.Empty;
      // For example, 3.14159265 with length 6 gives "3.141593". The invariant culture keeps the
      // dot as the decimal separator.
      retVal = Math.Round((double)parameter, length).ToString((IFormatProvider)CultureInfo.InvariantCulture);
      return retVal;
    }

    [Log(AttributeExclude = false)]
    public static string ParseParameter(string parameter)
    {
      string retVal = string.Empty;
      if (!PreventInjection(parameter))
        throw new IncorrectSQLParameterException();
      // Single quotes are doubled, so O'Brien becomes N'O''Brien'.
      retVal = string.Format("N'{0}'", parameter.Replace("'","''"));
          
      return retVal;
    }
    [Log(AttributeExclude = false)]
    public static string ParseParameter(string parameter, int length)
    {
      string retVal = string.Empty;
      string trimmedParameter = parameter;
      // A length of 0 means the field's size is not known, so the text is kept whole.
      if (length > 0 && parameter.Length > length)
      {
        // The text is cut before quotes are doubled, so the escaped literal can be longer than the
        // limit.
        trimmedParameter = parameter.Substring(0, length);
      }
      else
        trimmedParameter = parameter;
      // The check runs on the uncut text, so a blocked word past the cut still causes a rejection.
      if (!PreventInjection(parameter))
        throw new IncorrectSQLParameterException();

      retVal = string.Format("N'{0}'", trimmedParameter.Replace("'", "''"));
      
      return retVal;
    }
    [Log(AttributeExclude = false)]
    private static bool PreventInjection(string parameter)
    {
      bool retVal = false;
      // The match ignores case. " DROP " inside the text only matches with a space on both sides.
      // "DROP " matches at the very start. So "x drop y" and "drop y" are rejected, but "dropbox"
      // is not.
      foreach(string chain in NotAllowedChainsINStringParameter)
      {
        if (parameter.ToLower().Contains(chain.ToLower()))
          return false;
        if (parameter.ToLower().StartsWith(chain.TrimStart().ToLower()))
          return false;
      }
      retVal = true;
      return retVal;
    }
    static ParamBuilder()
    {
      NotAllowedChainsINStringParameter = new string[] { " DELETE ", " CREATE ", " DROP ", " ALTER " };
    }
  }
}
