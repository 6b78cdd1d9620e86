/*
 * Exposes the child rows of a maintainable item document as OData sub-resources, with one set of
 * read, create, replace, patch and delete routes for each of EffectiveMeters, Points, Aspects,
 * AspectPoints and Conditions. Every action first loads the parent document by its Code through
 * the base controller's GetObjectInstance. Reads serialize the whole document with the base
 * Serializer and take the child list from the resulting model. Writes fetch a per-row serializer
 * from ISerializerHandler, change the loaded document's child rows in place, and then persist the
 * whole parent through Update. Rows are addressed by their U_LineNum value rather than by
 * position, except that delete converts the matched row to its CurrentPosition before removing it.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.OData.Delta;
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintainableItem;
using System.Collections.Generic;
using System.Linq;
using System.Web.Http;
using Microsoft.AspNet.OData;
using Microsoft.AspNet.OData.Routing;
using PFModel = CylaLia.ProcessForce.AppEngine.Plugin.Models;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization;
using CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.OData
{
    /// <summary>
    /// Every route below is relative to this prefix, so GET MaintainableItem('A1')/Points(2)
    /// reaches the keyed GetPoint overload with Code bound to A1 and PointsLineNum bound to 2.
    /// </summary>
    [ODataRoutePrefix("MaintainableItem")]
    public class MaintainableItemController : ProcessForceODataController<PFModel.Models.MaintainableItem.MaintainableItem,IMaintainableItem,string>
    {
    /// <summary>
    /// These four overrides are values read by the base controller; none of the actions in this
    /// class refer to them directly.
    /// </summary>
    protected override string TableName => "@CT_PF_OMIT";

    protected override string KeyName => "Code";

    protected override string ObjectType => "MaintainableItem";

    protected override eUDOVersion UDOVersion => eUDOVersion.UDO;

    /// <summary>
    /// Serializes the entire parent document, not just this collection, and then returns its
    /// EffectiveMeters list. EnableQuery applies the request's query options to that in-memory
    /// list, and expansion may go up to 10 levels deep.
    /// </summary>
    [HttpGet]
    [EnableQuery(MaxExpansionDepth = 10)]
    [ODataRoute("({Code})/EffectiveMeters")]
    public IQueryable<PFModel.Models.MaintainableItem.EffectiveMeter> GetEffectiveMeter([FromODataUri]string Code)
    {
        var documentInstance = base.GetObjectInstance(Code); 
        var model = this.Serializer.ToModel(documentInstance);
        return model.EffectiveMeters.AsQueryable();
    }
    /// <summary>
    /// The key is the stored U_LineNum, so it need not match the row's position in the list. If two
    /// rows share a line number, only the first is ever returned.
    /// </summary>
    [HttpGet]
    [EnableQuery(MaxExpansionDepth = 10)]
    [ODataRoute("({Code})/EffectiveMeters({EffectiveMetersLineNum})")]
    public SingleResult<PFModel.Models.MaintainableItem.EffectiveMeter> GetEffectiveMeter([FromODataUri]string Code, [FromODataUri]int EffectiveMetersLineNum)
    {
        var documentInstance = base.GetObjectInstance(Code); 
        var model = this.Serializer.ToModel(documentInstance);
        var item = model.EffectiveMeters.FirstOrDefault(line => EffectiveMetersLineNum == line.U_LineNum);
        if (item == null)
        {
            throw new NotFoundException("EffectiveMeters", "EffectiveMeters");
        }

        // Wrapping the single row in a one-element queryable as a SingleResult lets EnableQuery
        // apply $select and $expand to it in the same way as on the list route.
        return SingleResult.Create(new List<PFModel.Models.MaintainableItem.EffectiveMeter> { item }.AsQueryable());
    }
    [HttpPost]
    [ODataRoute("({Code})/EffectiveMeters")]
    public IHttpActionResult PostEffectiveMeter([FromODataUri]string Code, PFModel.Models.MaintainableItem.EffectiveMeter model)
    {
        var documentInstance = base.GetObjectInstance(Code); 
        // The base Serializer takes the whole document, so a row-level serializer is resolved per
        // request by the row's interface type. The one registered for IEffectiveMeter must be this
        // concrete child serializer type, or the as cast yields null.
        var serializer = this.GetService<ISerializerHandler>().Get(typeof(IEffectiveMeter)) as ProcessForceUdoChildBeanSerializer<PFModel.Models.MaintainableItem.EffectiveMeter,IEffectiveMeter>;

        // Add appends a row, and SetCurrentLine moves the cursor onto it. With three existing
        // rows, Count becomes 4 and the cursor goes to index 3. FillNew is handed the collection
        // rather than a row, so the cursor has to point at the new row before it is called.
        documentInstance.EffectiveMeters.Add();
        documentInstance.EffectiveMeters.SetCurrentLine(documentInstance.EffectiveMeters.Count - 1);

        serializer.FillNew(documentInstance.EffectiveMeters, model);

        // The new row is stored only through this save of the whole parent document. The response
        // is then built from the same collection object that FillNew wrote through.
        this.Update(documentInstance);
        return this.Ok(serializer.ToModel(documentInstance.EffectiveMeters));
    }
    /// <summary>
    /// Replaces the row's fields with the request body as it stands. Unlike the PATCH route,
    /// properties the client omitted are passed to serializer.Update with whatever unset values the
    /// bound model holds.
    /// </summary>
    [HttpPut]
    [ODataRoute("({Code})/EffectiveMeters({EffectiveMetersLineNum})")]
    public IHttpActionResult PutEffectiveMeter([FromODataUri]string Code, [FromODataUri]int EffectiveMetersLineNum, PFModel.Models.MaintainableItem.EffectiveMeter model)
    {
        var documentInstance = base.GetObjectInstance(Code); 
        var serializer = this.GetService<ISerializerHandler>().Get(typeof(IEffectiveMeter)) as ProcessForceUdoChildBeanSerializer<PFModel.Models.MaintainableItem.EffectiveMeter,IEffectiveMeter>;

        // The lookup runs on the live document collection rather than on a serialized copy,
        // because serializer.Update has to write into the child bean that this.Update later saves.
        var currentEntity = documentInstance.EffectiveMeters.FirstOrDefault(item => EffectiveMetersLineNum == item.U_LineNum);
        // The exception is thrown before this.Update is reached, so a missing line number leaves
        // the document unsaved.
        if (currentEntity == null)
        {
            throw new NotFoundException("EffectiveMeters not found", "EffectiveMeters not found");
        }

        serializer.Update(currentEntity, model);

        this.Update(documentInstance);
        return this.Ok(serializer.ToModel(currentEntity));
    }
    [HttpPatch]
    [ODataRoute("({Code})/EffectiveMeters({EffectiveMetersLineNum})")]
    public IHttpActionResult PatchEffectiveMeter([FromODataUri]string Code, [FromODataUri]int EffectiveMetersLineNum, DeepDelta<PFModel.Models.MaintainableItem.EffectiveMeter> model)
    {
        var documentInstance = base.GetObjectInstance(Code); 
        var serializer = this.GetService<ISerializerHandler>().Get(typeof(IEffectiveMeter)) as ProcessForceUdoChildBeanSerializer<PFModel.Models.MaintainableItem.EffectiveMeter,IEffectiveMeter>;

        var currentEntity = documentInstance.EffectiveMeters.FirstOrDefault(item => EffectiveMetersLineNum == item.U_LineNum);
        if (currentEntity == null)
        {
            throw new NotFoundException("EffectiveMeters", "EffectiveMeters");
        }

        // The row's stored state is serialized first, and the delta is then applied onto that
        // model. Starting from the stored values is what lets a partial body leave the other
        // fields as they were when the merged model is written back.
        var oldModel = serializer.ToModel(currentEntity);
        model.Patch(oldModel);
        serializer.Update(currentEntity, oldModel);

        this.Update(documentInstance);
        // The result is serialized again from the bean after saving, instead of returning
        // oldModel, so it reflects the row as held in the document after Update.
        return this.Ok(serializer.ToModel(currentEntity));
    }
    /// <summary>
    /// Delete searches the master bean's Childs instead of the EffectiveMeters collection, and then
    /// reads the match's CurrentPosition, because DelRowAtPos removes by position rather than by
    /// line number.
    /// </summary>
    [HttpDelete]
    [ODataRoute("({Code})/EffectiveMeters({EffectiveMetersLineNum})")]
    public IHttpActionResult DeleteEffectiveMeter([FromODataUri]string Code, [FromODataUri]int EffectiveMetersLineNum)
    {
        var documentInstance = base.GetObjectInstance(Code); 

        var childs = (documentInstance.EffectiveMeters as IAdvancedUDOChildBean).IMasterBean.Childs;

        var childBean = childs.FirstOrDefault(child => ((child as IEffectiveMeter).U_LineNum == EffectiveMetersLineNum) && (child as IAdvancedUDOChildBean).IsRowFilled());
        if (childBean != null)
        {
            var rowNumber = (childBean as IAdvancedUDOChildBean).CurrentPosition;
            documentInstance.EffectiveMeters.DelRowAtPos(rowNumber);
        }
        else
        {
            throw new NotFoundException("udo", "udo");
        }

        // The save runs only after a successful removal, and the response carries no body.
        this.Update(documentInstance);
        return this.Ok();
    }
    /// <summary>
    /// Follows the same pattern as the EffectiveMeters list. The full document is loaded and
    /// serialized on every call, and EnableQuery then filters the Points list in memory.
    /// </summary>
    [HttpGet]
    [EnableQuery(MaxExpansionDepth = 10)]
    [ODataRoute("({Code})/Points")]
    public IQueryable<PFModel.Models.MaintainableItem.Point> GetPoint([FromODataUri]string Code)
    {
        var documentInstance = base.GetObjectInstance(Code); 
        var model = this.Serializer.ToModel(documentInstance);
        return model.Points.AsQueryable();
    }
    [HttpGet]
    [EnableQuery(MaxExpansionDepth = 10)]
    [ODataRoute("({Code})/Points({PointsLineNum})")]
    public SingleResult<PFModel.Models.MaintainableItem.Point> GetPoint([FromODataUri]string Code, [FromODataUri]int PointsLineNum)
    {
        var documentInstance = base.GetObjectInstance(Code); 
        var model = this.Serializer.ToModel(documentInstance);
        // The line number is matched against the serialized model, so a row can be found only if
        // ToModel included it in Points.
        var item = model.Points.FirstOrDefault(line => PointsLineNum == line.U_LineNum);
        if (item == null)
        {
            throw new NotFoundException("Points", "Points");
        }

        return SingleResult.Create(new List<PFModel.Models.MaintainableItem.Point> { item }.AsQueryable());
    }
    [HttpPost]
    [ODataRoute("({Code})/Points")]
    public IHttpActionResult PostPoint([FromODataUri]string Code, PFModel.Models.MaintainableItem.Point model)
    {
        var documentInstance = base.GetObjectInstance(Code); 
        var serializer = this.GetService<ISerializerHandler>().Get(typeof(IPoint)) as ProcessForceUdoChildBeanSerializer<PFModel.Models.MaintainableItem.Point,IPoint>;

        documentInstance.Points.Add();
        // Count - 1 is the index of the row that Add just appended. For a Points collection that
        // was empty, Count becomes 1 and the cursor goes to index 0.
        documentInstance.Points.SetCurrentLine(documentInstance.Points.Count - 1);

        serializer.FillNew(documentInstance.Points, model);

        this.Update(documentInstance);
        return this.Ok(serializer.ToModel(documentInstance.Points));
    }
    [HttpPut]
    [ODataRoute("({Code})/Points({PointsLineNum})")]
    public IHttpActionResult PutPoint([FromODataUri]string Code, [FromODataUri]int PointsLineNum, PFModel.Models.MaintainableItem.Point model)
    {
        var documentInstance = base.GetObjectInstance(Code); 
        var serializer = this.GetService<ISerializerHandler>().Get(typeof(IPoint)) as ProcessForceUdoChildBeanSerializer<PFModel.Models.MaintainableItem.Point,IPoint>;

        var currentEntity = documentInstance.Points.FirstOrDefault(item => PointsLineNum == item.U_LineNum);
        if (currentEntity == null)
        {
            throw new NotFoundException("Points not found", "Points not found");
        }

        serializer.Update(currentEntity, model);

        this.Update(documentInstance);
        return this.Ok(serializer.ToModel(currentEntity));
    }
    [HttpPatch]
    [ODataRoute("({Code})/Points({PointsLineNum})")]
    public IHttpActionResult PatchPoint([FromODataUri]string Code, [FromODataUri]int PointsLineNum, DeepDelta<PFModel.Models.MaintainableItem.Point> model)
    {
        var documentInstance = base.GetObjectInstance(Code); 
        var serializer = this.GetService<ISerializerHandler>().Get(typeof(IPoint)) as ProcessForceUdoChildBeanSerializer<PFModel.Models.MaintainableItem.Point,IPoint>;

        var currentEntity = documentInstance.Points.FirstOrDefault(item => PointsLineNum == item.U_LineNum);
        if (currentEntity == null)
        {
            throw new NotFoundException("Points", "Points");
        }

        var oldModel = serializer.ToModel(currentEntity);
        // The return value of Patch is ignored, so the delta has to be applied to oldModel itself
        // for serializer.Update to receive the merged values.
        model.Patch(oldModel);
        serializer.Update(currentEntity, oldModel);

        this.Update(documentInstance);
        return this.Ok(serializer.ToModel(currentEntity));
    }
    [HttpDelete]
    [ODataRoute("({Code})/Points({PointsLineNum})")]
    public IHttpActionResult DeletePoint([FromODataUri]string Code, [FromODataUri]int PointsLineNum)
    {
        var documentInstance = base.GetObjectInstance(Code); 

        var childs = (documentInstance.Points as IAdvancedUDOChildBean).IMasterBean.Childs;

        // Only a filled row with the requested line number qualifies. When none does, nothing is
        // removed or saved, and NotFoundException is raised instead.
        var childBean = childs.FirstOrDefault(child => ((child as IPoint).U_LineNum == PointsLineNum) && (child as IAdvancedUDOChildBean).IsRowFilled());
        if (childBean != null)
        {
            var rowNumber = (childBean as IAdvancedUDOChildBean).CurrentPosition;
            documentInstance.Points.DelRowAtPos(rowNumber);
        }
        else
        {
            throw new NotFoundException("udo", "udo");
        }

        this.Update(documentInstance);
        return this.Ok();
    }
    /// <summary>
    /// The Aspects list comes from a fresh serialization of the whole document, so each call
    /// reflects the document's current stored state.
    /// </summary>
    [HttpGet]
    [EnableQuery(MaxExpansionDepth = 10)]
    [ODataRoute("({Code})/Aspects")]
    public IQueryable<PFModel.Models.MaintainableItem.Aspect> GetAspect([FromODataUri]string Code)
    {
        var documentInstance = base.GetObjectInstance(Code); 
        var model = this.Serializer.ToModel(documentInstance);
        return model.Aspects.AsQueryable();
    }
    [HttpGet]
    [EnableQuery(MaxExpansionDepth = 10)]
    [ODataRoute("({Code})/Aspects({AspectsLineNum})")]
    public SingleResult<PFModel.Models.MaintainableItem.Aspect> GetAspect([FromODataUri]string Code, [FromODataUri]int AspectsLineNum)
    {
        var documentInstance = base.GetObjectInstance(Code); 
        var model = this.Serializer.ToModel(documentInstance);
        var item = model.Aspects.FirstOrDefault(line => AspectsLineNum == line.U_LineNum);
        if (item == null)
        {
            throw new NotFoundException("Aspects", "Aspects");
        }

        // As with the other keyed reads, the row is returned as a SingleResult so that query
        // options still apply to a single entity.
        return SingleResult.Create(new List<PFModel.Models.MaintainableItem.Aspect> { item }.AsQueryable());
    }
    [HttpPost]
    [ODataRoute("({Code})/Aspects")]
    public IHttpActionResult PostAspect([FromODataUri]string Code, PFModel.Models.MaintainableItem.Aspect model)
    {
        var documentInstance = base.GetObjectInstance(Code); 
        // The serializer registered for IAspect must be the child bean serializer for the Aspect
        // and IAspect pair. Every write route for Aspects resolves it the same way.
        var serializer = this.GetService<ISerializerHandler>().Get(typeof(IAspect)) as ProcessForceUdoChildBeanSerializer<PFModel.Models.MaintainableItem.Aspect,IAspect>;

        documentInstance.Aspects.Add();
        documentInstance.Aspects.SetCurrentLine(documentInstance.Aspects.Count - 1);

        serializer.FillNew(documentInstance.Aspects, model);

        this.Update(documentInstance);
        return this.Ok(serializer.ToModel(documentInstance.Aspects));
    }
    [HttpPut]
    [ODataRoute("({Code})/Aspects({AspectsLineNum})")]
    public IHttpActionResult PutAspect([FromODataUri]string Code, [FromODataUri]int AspectsLineNum, PFModel.Models.MaintainableItem.Aspect model)
    {
        var documentInstance = base.GetObjectInstance(Code); 
        var serializer = this.GetService<ISerializerHandler>().Get(typeof(IAspect)) as ProcessForceUdoChildBeanSerializer<PFModel.Models.MaintainableItem.Aspect,IAspect>;

        var currentEntity = documentInstance.Aspects.FirstOrDefault(item => AspectsLineNum == item.U_LineNum);
        if (currentEntity == null)
        {
            throw new NotFoundException("Aspects not found", "Aspects not found");
        }

        // Editing the row and saving it are separate steps. serializer.Update changes the bean
        // inside the loaded document, and this.Update persists that document.
        serializer.Update(currentEntity, model);

        this.Update(documentInstance);
        return this.Ok(serializer.ToModel(currentEntity));
    }
    [HttpPatch]
    [ODataRoute("({Code})/Aspects({AspectsLineNum})")]
    public IHttpActionResult PatchAspect([FromODataUri]string Code, [FromODataUri]int AspectsLineNum, DeepDelta<PFModel.Models.MaintainableItem.Aspect> model)
    {
        var documentInstance = base.GetObjectInstance(Code); 
        var serializer = this.GetService<ISerializerHandler>().Get(typeof(IAspect)) as ProcessForceUdoChildBeanSerializer<PFModel.Models.MaintainableItem.Aspect,IAspect>;

        var currentEntity = documentInstance.Aspects.FirstOrDefault(item => AspectsLineNum == item.U_LineNum);
        if (currentEntity == null)
        {
            throw new NotFoundException("Aspects", "Aspects");
        }

        var oldModel = serializer.ToModel(currentEntity);
        model.Patch(oldModel);
        serializer.Update(currentEntity, oldModel);

        this.Update(documentInstance);
        return this.Ok(serializer.ToModel(currentEntity));
    }
    [HttpDelete]
    [ODataRoute("({Code})/Aspects({AspectsLineNum})")]
    public IHttpActionResult DeleteAspect([FromODataUri]string Code, [FromODataUri]int AspectsLineNum)
    {
        var documentInstance = base.GetObjectInstance(Code); 

        // Childs is reached through the master bean of the Aspects collection, and the position
        // taken from the match is what DelRowAtPos on Aspects receives.
        var childs = (documentInstance.Aspects as IAdvancedUDOChildBean).IMasterBean.Childs;

        var childBean = childs.FirstOrDefault(child => ((child as IAspect).U_LineNum == AspectsLineNum) && (child as IAdvancedUDOChildBean).IsRowFilled());
        if (childBean != null)
        {
            var rowNumber = (childBean as IAdvancedUDOChildBean).CurrentPosition;
            documentInstance.Aspects.DelRowAtPos(rowNumber);
        }
        else
        {
            throw new NotFoundException("udo", "udo");
        }

        this.Update(documentInstance);
        return this.Ok();
    }
    /// <summary>
    /// Returns every AspectPoints row that the document serializer produces, and EnableQuery then
    /// narrows the list.
    /// </summary>
    [HttpGet]
    [EnableQuery(MaxExpansionDepth = 10)]
    [ODataRoute("({Code})/AspectPoints")]
    public IQueryable<PFModel.Models.MaintainableItem.AspectPoint> GetAspectPoint([FromODataUri]string Code)
    {
        var documentInstance = base.GetObjectInstance(Code); 
        var model = this.Serializer.ToModel(documentInstance);
        return model.AspectPoints.AsQueryable();
    }
    [HttpGet]
    [EnableQuery(MaxExpansionDepth = 10)]
    [ODataRoute("({Code})/AspectPoints({AspectPointsLineNum})")]
    public SingleResult<PFModel.Models.MaintainableItem.AspectPoint> GetAspectPoint([FromODataUri]string Code, [FromODataUri]int AspectPointsLineNum)
    {
        var documentInstance = base.GetObjectInstance(Code); 
        var model = this.Serializer.ToModel(documentInstance);
        // Duplicate line numbers resolve to the first row in serialized order.
        var item = model.AspectPoints.FirstOrDefault(line => AspectPointsLineNum == line.U_LineNum);
        if (item == null)
        {
            throw new NotFoundException("AspectPoints", "AspectPoints");
        }

        return SingleResult.Create(new List<PFModel.Models.MaintainableItem.AspectPoint> { item }.AsQueryable());
    }
    [HttpPost]
    [ODataRoute("({Code})/AspectPoints")]
    public IHttpActionResult PostAspectPoint([FromODataUri]string Code, PFModel.Models.MaintainableItem.AspectPoint model)
    {
        var documentInstance = base.GetObjectInstance(Code); 
        var serializer = this.GetService<ISerializerHandler>().Get(typeof(IAspectPoint)) as ProcessForceUdoChildBeanSerializer<PFModel.Models.MaintainableItem.AspectPoint,IAspectPoint>;

        // Appends and selects the new row before FillNew runs. An empty AspectPoints collection
        // ends up with its cursor at index 0.
        documentInstance.AspectPoints.Add();
        documentInstance.AspectPoints.SetCurrentLine(documentInstance.AspectPoints.Count - 1);

        serializer.FillNew(documentInstance.AspectPoints, model);

        this.Update(documentInstance);
        return this.Ok(serializer.ToModel(documentInstance.AspectPoints));
    }
    [HttpPut]
    [ODataRoute("({Code})/AspectPoints({AspectPointsLineNum})")]
    public IHttpActionResult PutAspectPoint([FromODataUri]string Code, [FromODataUri]int AspectPointsLineNum, PFModel.Models.MaintainableItem.AspectPoint model)
    {
        var documentInstance = base.GetObjectInstance(Code); 
        var serializer = this.GetService<ISerializerHandler>().Get(typeof(IAspectPoint)) as ProcessForceUdoChildBeanSerializer<PFModel.Models.MaintainableItem.AspectPoint,IAspectPoint>;

        var currentEntity = documentInstance.AspectPoints.FirstOrDefault(item => AspectPointsLineNum == item.U_LineNum);
        if (currentEntity == null)
        {
            throw new NotFoundException("AspectPoints not found", "AspectPoints not found");
        }

        serializer.Update(currentEntity, model);

        this.Update(documentInstance);
        return this.Ok(serializer.ToModel(currentEntity));
    }
    [HttpPatch]
    [ODataRoute("({Code})/AspectPoints({AspectPointsLineNum})")]
    public IHttpActionResult PatchAspectPoint([FromODataUri]string Code, [FromODataUri]int AspectPointsLineNum, DeepDelta<PFModel.Models.MaintainableItem.AspectPoint> model)
    {
        var documentInstance = base.GetObjectInstance(Code); 
        var serializer = this.GetService<ISerializerHandler>().Get(typeof(IAspectPoint)) as ProcessForceUdoChildBeanSerializer<PFModel.Models.MaintainableItem.AspectPoint,IAspectPoint>;

        // The row has to exist in the live collection before any patch is applied. Otherwise no
        // merge or save happens.
        var currentEntity = documentInstance.AspectPoints.FirstOrDefault(item => AspectPointsLineNum == item.U_LineNum);
        if (currentEntity == null)
        {
            throw new NotFoundException("AspectPoints", "AspectPoints");
        }

        // The merge order matters: the stored row is read first, the client's changes overlay it,
        // and only the combined model reaches the bean.
        var oldModel = serializer.ToModel(currentEntity);
        model.Patch(oldModel);
        serializer.Update(currentEntity, oldModel);

        this.Update(documentInstance);
        return this.Ok(serializer.ToModel(currentEntity));
    }
    [HttpDelete]
    [ODataRoute("({Code})/AspectPoints({AspectPointsLineNum})")]
    public IHttpActionResult DeleteAspectPoint([FromODataUri]string Code, [FromODataUri]int AspectPointsLineNum)
    {
        var documentInstance = base.GetObjectInstance(Code); 

        var childs = (documentInstance.AspectPoints as IAdvancedUDOChildBean).IMasterBean.Childs;

        // The match requires both the line number and a filled row. Its CurrentPosition, not its
        // line number, is what identifies the row to remove.
        var childBean = childs.FirstOrDefault(child => ((child as IAspectPoint).U_LineNum == AspectPointsLineNum) && (child as IAdvancedUDOChildBean).IsRowFilled());
        if (childBean != null)
        {
            var rowNumber = (childBean as IAdvancedUDOChildBean).CurrentPosition;
            documentInstance.AspectPoints.DelRowAtPos(rowNumber);
        }
        else
        {
            throw new NotFoundException("udo", "udo");
        }

        this.Update(documentInstance);
        return this.Ok();
    }
    /// <summary>
    /// Conditions are read from a full document serialization on each call, like the other child
    /// lists.
    /// </summary>
    [HttpGet]
    [EnableQuery(MaxExpansionDepth = 10)]
    [ODataRoute("({Code})/Conditions")]
    public IQueryable<PFModel.Models.MaintainableItem.Condition> GetCondition([FromODataUri]string Code)
    {
        var documentInstance = base.GetObjectInstance(Code); 
        var model = this.Serializer.ToModel(documentInstance);
        return model.Conditions.AsQueryable();
    }
    [HttpGet]
    [EnableQuery(MaxExpansionDepth = 10)]
    [ODataRoute("({Code})/Conditions({ConditionsLineNum})")]
    public SingleResult<PFModel.Models.MaintainableItem.Condition> GetCondition([FromODataUri]string Code, [FromODataUri]int ConditionsLineNum)
    {
        var documentInstance = base.GetObjectInstance(Code); 
        var model = this.Serializer.ToModel(documentInstance);
        // The lookup compares the key against U_LineNum, so Conditions(3) means the row whose line
        // number is 3.
        var item = model.Conditions.FirstOrDefault(line => ConditionsLineNum == line.U_LineNum);
        if (item == null)
        {
            throw new NotFoundException("Conditions", "Conditions");
        }

        return SingleResult.Create(new List<PFModel.Models.MaintainableItem.Condition> { item }.AsQueryable());
    }
    [HttpPost]
    [ODataRoute("({Code})/Conditions")]
    public IHttpActionResult PostCondition([FromODataUri]string Code, PFModel.Models.MaintainableItem.Condition model)
    {
        var documentInstance = base.GetObjectInstance(Code); 
        var serializer = this.GetService<ISerializerHandler>().Get(typeof(ICondition)) as ProcessForceUdoChildBeanSerializer<PFModel.Models.MaintainableItem.Condition,ICondition>;

        // The cursor is moved onto the freshly added row because FillNew receives the whole
        // Conditions collection.
        documentInstance.Conditions.Add();
        documentInstance.Conditions.SetCurrentLine(documentInstance.Conditions.Count - 1);

        serializer.FillNew(documentInstance.Conditions, model);

        this.Update(documentInstance);
        return this.Ok(serializer.ToModel(documentInstance.Conditions));
    }
    [HttpPut]
    [ODataRoute("({Code})/Conditions({ConditionsLineNum})")]
    public IHttpActionResult PutCondition([FromODataUri]string Code, [FromODataUri]int ConditionsLineNum, PFModel.Models.MaintainableItem.Condition model)
    {
        var documentInstance = base.GetObjectInstance(Code); 
        var serializer = this.GetService<ISerializerHandler>().Get(typeof(ICondition)) as ProcessForceUdoChildBeanSerializer<PFModel.Models.MaintainableItem.Condition,ICondition>;

        var currentEntity = documentInstance.Conditions.FirstOrDefault(item => ConditionsLineNum == item.U_LineNum);
        if (currentEntity == null)
        {
            throw new NotFoundException("Conditions not found", "Conditions not found");
        }

        // The whole request model replaces the row's values. Nothing from the stored row is merged
        // in, unlike the patch route.
        serializer.Update(currentEntity, model);

        this.Update(documentInstance);
        return this.Ok(serializer.ToModel(currentEntity));
    }
    [HttpPatch]
    [ODataRoute("({Code})/Conditions({ConditionsLineNum})")]
    public IHttpActionResult PatchCondition([FromODataUri]string Code, [FromODataUri]int ConditionsLineNum, DeepDelta<PFModel.Models.MaintainableItem.Condition> model)
    {
        var documentInstance = base.GetObjectInstance(Code); 
        var serializer = this.GetService<ISerializerHandler>().Get(typeof(ICondition)) as ProcessForceUdoChildBeanSerializer<PFModel.Models.MaintainableItem.Condition,ICondition>;

        var currentEntity = documentInstance.Conditions.FirstOrDefault(item => ConditionsLineNum == item.U_LineNum);
        if (currentEntity == null)
        {
            throw new NotFoundException("Conditions", "Conditions");
        }

        // Serializing the current bean gives the baseline that the delta overlays, so unchanged
        // Conditions fields keep their stored values.
        var oldModel = serializer.ToModel(currentEntity);
        model.Patch(oldModel);
        serializer.Update(currentEntity, oldModel);

        this.Update(documentInstance);
        return this.Ok(serializer.ToModel(currentEntity));
    }
    [HttpDelete]
    [ODataRoute("({Code})/Conditions({ConditionsLineNum})")]
    public IHttpActionResult DeleteCondition([FromODataUri]string Code, [FromODataUri]int ConditionsLineNum)
    {
        var documentInstance = base.GetObjectInstance(Code); 

        // Child beans are taken from the master bean, and each is tested for a matching line
        // number and a filled row before any deletion.
        var childs = (documentInstance.Conditions as IAdvancedUDOChildBean).IMasterBean.Childs;

        var childBean = childs.FirstOrDefault(child => ((child as ICondition).U_LineNum == ConditionsLineNum) && (child as IAdvancedUDOChildBean).IsRowFilled());
        if (childBean != null)
        {
            var rowNumber = (childBean as IAdvancedUDOChildBean).CurrentPosition;
            documentInstance.Conditions.DelRowAtPos(rowNumber);
        }
        else
        {
            throw new NotFoundException("udo", "udo");
        }

        // The document is saved only after DelRowAtPos succeeds, and Ok carries no payload.
        this.Update(documentInstance);
        return this.Ok();
    }
    }
}
