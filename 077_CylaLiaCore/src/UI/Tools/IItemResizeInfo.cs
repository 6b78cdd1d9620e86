/*
 * Loads a rule from an XElement and form PositionInfo; Resize then returns a new PositionInfo.
 */
using System.Xml;
using SAPbouiCOM;
using System.Xml.Linq;

namespace CylaLia.Core.UI.Tools
{
    public interface IItemResizeInfo
    {
        string UniqueId { get; set; }

        void Load(XElement elem, PositionInfo forminfo);

        PositionInfo Resize(PositionInfo formInfrmation);
    }
}
