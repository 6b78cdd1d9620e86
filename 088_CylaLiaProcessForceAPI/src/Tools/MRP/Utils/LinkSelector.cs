/*
 * Splits a requested quantity across a fixed sequence of links, remembering per link how much was
 * already handed out, so successive GetLinks calls continue where earlier ones stopped. GetLinks
 * fills each request in list order, and BuildLink decides whether a piece reuses the link object
 * or a shallow clone.
 */
using CylaLia.ProcessForce.API.Tools.MRP.Data;
using Force.DeepCloner;
using PostSharp.Patterns.Diagnostics;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.ProcessForce.API.Tools.MRP.Utils
{
    [Log]
    public class LinkSelector
    {
        private class LinkQ
        {
            public decimal SelectedQty { get; set; }
            public ILink Link { get; set; }

            public LinkQ(ILink lnk)
            {
                Link = lnk;
                SelectedQty = 0m;
            }
        }

        List<LinkQ> Links;

        public LinkSelector(IEnumerable<ILink> _links)
        {
            Links = _links.Select(p => new LinkQ(p)).ToList();
        }

        ILink BuildLink(LinkQ _link, decimal _qty)
        {
            // When the piece equals the full or the whole remaining quantity, the original link
            // object is returned with its Quantity overwritten; otherwise a shallow clone carries
            // the piece and the original stays untouched.
            if (_link.Link.Quantity == _qty || _link.Link.Quantity - _link.SelectedQty == _qty)
            {
                _link.Link.Quantity = _qty;
                return _link.Link;
            }
            else
            {
                var _newLink = _link.Link.ShallowClone();
                _newLink.Quantity = _qty;
                return _newLink;
            }
        }

        public IEnumerable<ILink> GetLinks(decimal qty)
        {
            var retLst = new List<ILink>();
            var TmpQty = qty;

            foreach (var lnk in Links)
            {
                var availableLinkQty = lnk.Link.Quantity - lnk.SelectedQty;
                if (availableLinkQty > 0)
                {
                    if (availableLinkQty >= TmpQty)
                    {
                        retLst.Add(BuildLink(lnk, TmpQty));
                        lnk.SelectedQty += TmpQty;
                        return retLst;
                    }
                    else
                    {
                        retLst.Add(BuildLink(lnk, availableLinkQty));
                        lnk.SelectedQty += availableLinkQty;
                        TmpQty -= availableLinkQty;
                    }
                }
            }
            // Reached when the links run out before qty is covered; the returned pieces then sum
            // to less than qty and the shortfall is not reported.
            return retLst;
        }
    }
}
