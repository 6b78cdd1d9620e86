/*
 * Plain record describing a terminal: id, name, remark and validity.
 */
using System;
namespace CylaLia.License.Data.Models.Terminals
{
    public class TerminalInfo_
    {
        public String ID { get; set; }
        public String Name { get; set; }
        public String Remark { get; set; }
        public Boolean IsValid { get; set; }
    }
}
