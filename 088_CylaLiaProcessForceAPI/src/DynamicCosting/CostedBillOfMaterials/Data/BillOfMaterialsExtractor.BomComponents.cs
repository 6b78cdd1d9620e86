/*
 * Places each extracted component into a bill-of-materials tree by finding the node whose Guid
 * equals the component's ParentGuid. All five methods share one pattern. If the current node
 * matches, the component joins the matching list. Otherwise the search recurses depth-first into
 * every child in RawMaterials whose runtime type is exactly BillOfMaterials. A component whose
 * parent is not yet in the tree is dropped, so semi-goods must be attached before anything that
 * names them as parent.
 */
using System.Linq;
using CylaLia.Core.DI;
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Queries;

namespace CylaLia.ProcessForce.API.DynamicCosting.CostedBillOfMaterials.Data
{
    internal partial class BillOfMaterialsExtractor
    {
        private void AddRawMaterial(
          RawMaterial rawMaterial,
          BillOfMaterials bom)
        {
            // Example: root A holds semi-good B, and a raw material has ParentGuid B. A does not
            // match, the loop reaches B, and the raw material lands in B.RawMaterials.
            if (rawMaterial.ParentGuid == bom.Guid)
                bom.RawMaterials.Add(rawMaterial);
            else
            {
                // The search does not stop at the first match, so each node with the matching Guid
                // receives the item.
                for (int index = bom.RawMaterials.Count, i = 0; i < index; ++i)
                {
                    // The exact type test skips subclasses of BillOfMaterials.
                    if (bom.RawMaterials[i].GetType() == typeof(BillOfMaterials))
                        this.AddRawMaterial(rawMaterial, (BillOfMaterials)bom.RawMaterials[i]);
                }
            }
        }

        private void AddSemiGood(
          BillOfMaterials semiGood,
          BillOfMaterials bom)
        {
            // Attaching a semi-good here makes it a node that later components can find by its
            // Guid.
            if (semiGood.ParentGuid == bom.Guid)
                bom.RawMaterials.Add(semiGood);
            else
            {
                for (int index = bom.RawMaterials.Count, i = 0; i < index; ++i)
                {
                    if (bom.RawMaterials[i].GetType() == typeof(BillOfMaterials))
                        this.AddSemiGood(semiGood, (BillOfMaterials)bom.RawMaterials[i]);
                }
            }
        }

        private void AddCoproduct(
          Coproduct coproduct,
          BillOfMaterials bom)
        {
            if (coproduct.ParentGuid == bom.Guid)
                bom.Coproducts.Add(coproduct);
            else
            {
                // Coproducts are sought only through nested semi-goods in RawMaterials, never
                // through Coproducts.
                for (int index = bom.RawMaterials.Count, i = 0; i < index; ++i)
                {
                    if (bom.RawMaterials[i].GetType() == typeof(BillOfMaterials))
                        this.AddCoproduct(coproduct, (BillOfMaterials)bom.RawMaterials[i]);
                }
            }
        }

        private void AddScrap(
          Scrap scrap,
          BillOfMaterials bom)
        {
            if (scrap.ParentGuid == bom.Guid)
                bom.Scrap.Add(scrap);
            else
            {
                for (int index = bom.RawMaterials.Count, i = 0; i < index; ++i)
                {
                    if (bom.RawMaterials[i].GetType() == typeof(BillOfMaterials))
                        this.AddScrap(scrap, (BillOfMaterials)bom.RawMaterials[i]);
                }
            }
        }

        private void AddRouting(
          Routing routing,
          BillOfMaterials bom)
        {
            if (routing.ParentGuid == bom.Guid)
                bom.Routings.Add(routing);
            else
            {
                for (int index = bom.RawMaterials.Count, i = 0; i < index; ++i)
                {
                    if (bom.RawMaterials[i].GetType() == typeof(BillOfMaterials))
                        this.AddRouting(routing, (BillOfMaterials)bom.RawMaterials[i]);
                }
            }
        }
    }
}
