/*
 * Provides a helper that doubles single quotes so that text can be placed inside a single-quoted
 * SQL literal.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using CylaLia.PDC.UI.Resources.Translations;
using CylaLia.PDC.Data;
using System.Data;
using CylaLia.PDC.UI.Resources;
using NLog;
using System.Threading.Tasks;
using System.Collections.Concurrent;

namespace CylaLia.PDC.Data.Model
{
    internal partial class QuickBookingModel : INotifyPropertyChanged
    {

        private static string EscapeSqlLiteral(string value)
        {
            // A null input returns null rather than throwing; otherwise each quote is doubled, so
            // it's becomes it''s.
            return value?.Replace("'", "''");
        }
    }
}
