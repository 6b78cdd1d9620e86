/*
 * Exposes a routing document's child rows over OData: its operations, and under each operation its
 * properties, resources, resource properties and relations. Every action first loads the whole
 * routing with GetObjectInstance(Code). Reads convert it with Serializer.ToModel and pick rows
 * from the nested model lists by U_LineNum. Writes work on the document's flat child collections,
 * change the row in memory and save the whole routing with Update(document); rows below operations
 * are tied to their parent through copied code fields or a base line number. POST, PUT and PATCH
 * return the written row, converted by the row serializer from ISerializerHandler; DELETE returns
 * an empty Ok, and a missing row ends in NotFoundException.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers.OData.Delta;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.Routing;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Routing;
using System.Linq;
using System.Web.Http;
using Microsoft.AspNet.OData;
using Microsoft.AspNet.OData.Routing;
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using System.Collections.Generic;
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization;
using CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Controllers.OData
{
    /// <summary>
    /// ODataRoutePrefix puts every route below under "Routing", so a template such as
    /// ({Code})/Operations({OperationsLineNum}) answers a path like Routing('R1')/Operations(3).
    /// The generic arguments give the base controller the routing model type, the IRouting document
    /// interface and a string key type, which is why every action takes Code as a string.
    /// </summary>
    [ODataRoutePrefix("Routing")]
    public class RoutingController : ProcessForceODataController<Models.Models.Routing.Routing, IRouting, string>
    {
        /// <summary>
        /// These four overrides fill members of ProcessForceODataController for this document: the
        /// table name, key column, object type text and UDO version. Nothing in this class reads
        /// them itself; they are consumed by the base controller.
        /// </summary>
        protected override string TableName => "@CT_PF_ORTG";

        protected override string KeyName => "Code";

        protected override string ObjectType => "Routing";

        protected override CylaLia.AppEngine.Base.Infrastructure.Controllers.eUDOVersion UDOVersion => CylaLia.AppEngine.Base.Infrastructure.Controllers.eUDOVersion.Old;



        #region Operations

            #region Get Operations 
        /// <summary>
        /// Lists every operation row of routing Code. The whole document is converted to its model,
        /// and the Operations list comes back as an in-memory IQueryable. EnableQuery then applies
        /// query options such as $filter, $orderby or $expand to that list after it has been built,
        /// and MaxExpansionDepth = 10 limits how deeply $expand may nest.
        /// </summary>
        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({Code})/Operations")]
        public IQueryable<RoutingOperations> GetRoutingOperations([FromODataUri] string Code)
        {
            IRouting document = GetObjectInstance(Code);
            List<RoutingOperations> result = Serializer.ToModel(document).Operations;
            return result.AsQueryable<RoutingOperations>();
        }


        /// <summary>
        /// Returns one operation, chosen by the U_LineNum value stored on the row rather than by
        /// its position in the list. With rows whose U_LineNum values are 1, 2 and 5, Operations(5)
        /// returns the third row and Operations(3) throws NotFoundException. If two rows share a
        /// U_LineNum, FirstOrDefault takes the first of them.
        /// </summary>
        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({Code})/Operations({OperationsLineNum})")]
        public SingleResult<RoutingOperations> GetRoutingOperations([FromODataUri] string Code, [FromODataUri] int OperationsLineNum)
        {
            IRouting document = GetObjectInstance(Code);
            var model = Serializer.ToModel(document).Operations.FirstOrDefault(item => OperationsLineNum == item.U_LineNum);
            if (model == null)
            {
                throw new NotFoundException("Operations",
                    "Operations");
            }
            // SingleResult needs an IQueryable, so the one found model is wrapped in a one-element
            // list; EnableQuery can still apply $select or $expand to it.
            return SingleResult.Create(new List<RoutingOperations> { model }.AsQueryable<RoutingOperations>());

        }
      
            #endregion

            #region Post

        /// <summary>
        /// Appends a new operation row. Add creates the row, and SetCurrentLine(Count - 1) moves
        /// the collection's current line onto it. FillNew is given the collection, not a row, so
        /// that cursor decides which row receives the posted values. For example, with two existing
        /// operations, Add makes Count 3 and SetCurrentLine(2) selects the new third row.
        /// </summary>
        [HttpPost]
        [ODataRoute("({Code})/Operations")]
        public IHttpActionResult PostRoutingOperations([FromODataUri] string Code, RoutingOperations model)
        {

            IRouting document = GetObjectInstance(Code);
            // The row serializer is looked up by the row interface type, here IRoutingOperations.
            // Every write action below repeats this with its own row interface, and the model type
            // must match the generic arguments of the cast.
            var ser = GetService<ISerializerHandler>().Get(typeof(IRoutingOperations)) as ProcessForceUdoChildBeanSerializer<RoutingOperations, IRoutingOperations>;

            document.Operations.Add();
            document.Operations.SetCurrentLine(document.Operations.Count - 1);

            ser.FillNew(document.Operations, model);

            // The routing is saved as a whole, after the row has been filled, so the new operation
            // is written together with the rest of the document.
            Update(document);
            // document.Operations still has the new row as its current line, so the response is
            // built from that row as it stands after FillNew.
            return Ok(ser.ToModel(document.Operations));
        }
            #endregion

            #region Put
        /// <summary>
        /// PUT replaces an operation's fields with the full model from the request body. The row is
        /// looked up in document.Operations, the document's own child collection, and not in a
        /// converted model, because currentBean.Update has to write into the document row itself. A
        /// field left out of the body reaches Update with the model's default value, unlike PATCH
        /// below.
        /// </summary>
        [HttpPut]
        [ODataRoute("({Code})/Operations({OperationsLineNum})")]
        public IHttpActionResult PutRoutingOperations([FromODataUri] string Code, [FromODataUri] int OperationsLineNum, RoutingOperations model)
        {
            var document = GetObjectInstance(Code);
            var currentBean = GetService<ISerializerHandler>().Get(typeof(IRoutingOperations)) as ProcessForceUdoChildBeanSerializer<RoutingOperations, IRoutingOperations>;
            
            IRoutingOperations item = document.Operations.FirstOrDefault(o => OperationsLineNum == o.U_LineNum);
            if (item == null)
            {
                throw new NotFoundException("Operations not found",
                   "Operations not found");
            }

            
            currentBean.Update(item, model);

            // Only the in-memory row was changed by the line above; this call saves the whole
            // routing, including that row.
            Update(document);
            return Ok(currentBean.ToModel(item));
        }
            #endregion

            #region Patch
        /// <summary>
        /// PATCH changes only the fields sent in the request. The row is first converted to a
        /// model, DeepDelta.Patch overwrites just the properties present in the request on that
        /// copy, and the merged model is written back with currentBean.Update. If the body changes
        /// only one field of operation 4, every other field keeps its stored value, because it came
        /// from ToModel(item).
        /// </summary>
        [HttpPatch]
        [ODataRoute("({Code})/Operations({OperationsLineNum})")]
        public IHttpActionResult PatchRoutingOperations([FromODataUri] string Code, [FromODataUri] int OperationsLineNum, DeepDelta<RoutingOperations> model)
        {
            var document = GetObjectInstance(Code);
            var currentBean = GetService<ISerializerHandler>().Get(typeof(IRoutingOperations)) as ProcessForceUdoChildBeanSerializer<RoutingOperations, IRoutingOperations>;
            
            var item = document.Operations.FirstOrDefault(o => OperationsLineNum == o.U_LineNum);
            if (item == null)
            {
                throw new NotFoundException("Operations",
                    "Operations");
            }
            
            var entity = currentBean.ToModel(item);
            model.Patch(entity);
            currentBean.Update(item, entity);

            Update(document);
            // The response is converted again from the row after Update, so it shows the values as
            // they now stand on the document row rather than the delta that was sent.
            return Ok(currentBean.ToModel(item));
        }
            #endregion
        
            #region Delete
        /// <summary>
        /// DELETE removes one operation row. The search runs over IMasterBean.Childs, reached
        /// through document.Operations, and keeps a bean only when its U_LineNum matches and
        /// IsRowFilled() returns true. A bean with a matching line number for which IsRowFilled()
        /// is false is skipped. The found bean's CurrentPosition is then given to DelRowAtPos on
        /// the Operations collection.
        /// </summary>
        [HttpDelete]
        [ODataRoute("({Code})/Operations({OperationsLineNum})")]
        public IHttpActionResult DeleteRoutingOperations([FromODataUri] string Code, [FromODataUri] int OperationsLineNum)
        {
            IRouting document = GetObjectInstance(Code);
            IUDOChildBean foundBean = (document.Operations as IAdvancedUDOChildBean).IMasterBean.Childs
                .FirstOrDefault(childBean =>
                (childBean as IRoutingOperations).U_LineNum == OperationsLineNum &&
                (childBean as IAdvancedUDOChildBean).IsRowFilled());
         
            if (foundBean != null)
            {
                // The position is taken from the found bean itself, not from the collection's
                // current line, so the row that matched is the one whose position is used.
                int pos = (foundBean as IAdvancedUDOChildBean).CurrentPosition;
                document.Operations.DelRowAtPos(pos);
            }
            else
            {
                throw new NotFoundException("udo", 
                    "udo");
            }

            // Update is reached only after a row was removed; the not-found branch throws before
            // it, so a request for a missing row saves nothing.
            Update(document);
            return Ok();
        }
            #endregion
            

            #region OperationProperties


            #region Get

        /// <summary>
        /// Lists the properties of one operation. The operation is found by U_LineNum in the
        /// converted model, and its nested OperationProperties list is returned for EnableQuery.
        /// These reads use the model's nesting, whereas the write actions below find the same rows
        /// in the document's flat OperationProperties collection by the parent's codes.
        /// </summary>
        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({Code})/Operations({OperationsLineNum})/OperationProperties")]
        public IQueryable<RoutingOperationProperties> GetRoutingOperationProperties([FromODataUri] string Code, [FromODataUri] int OperationsLineNum)
        {
            IRouting document = GetObjectInstance(Code);
            var operation = Serializer.ToModel(document).Operations.FirstOrDefault(item => OperationsLineNum == item.U_LineNum);

            if (operation == null)
            {
                throw new NotFoundException("Operations",
                    "Operations");
            }
            return operation.OperationProperties.AsQueryable<RoutingOperationProperties>();
        }


        /// <summary>
        /// Two lookups run in turn: first the operation by OperationsLineNum, then the property by
        /// OperationPropertiesLineNum within that operation's list only. Each level throws its own
        /// NotFoundException. For example, an existing operation 2 with no property 7 raises the
        /// "OperationProperties" message, not the "Operations" one.
        /// </summary>
        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({Code})/Operations({OperationsLineNum})/OperationProperties({OperationPropertiesLineNum})")]
        public SingleResult<RoutingOperationProperties> GetRoutingOperationProperties([FromODataUri] string Code, [FromODataUri] int OperationsLineNum, [FromODataUri] int OperationPropertiesLineNum)
        {
            IRouting document = GetObjectInstance(Code);
            var operation = Serializer.ToModel(document).Operations.FirstOrDefault(item => OperationsLineNum == item.U_LineNum);
            if (operation == null)
            {
                throw new NotFoundException("Operations",
                    "Operations");
            }
            var model = operation.OperationProperties.FirstOrDefault(item => OperationPropertiesLineNum == item.U_LineNum);
            if (model == null)
            {
                throw new NotFoundException("OperationProperties",
                    "OperationProperties");
            }
            return SingleResult.Create(new List<RoutingOperationProperties> { model }.AsQueryable<RoutingOperationProperties>());

        }
        


        #endregion
            #region Post

        /// <summary>
        /// Adds a property row under an operation. The parent is checked before Add, so a wrong
        /// OperationsLineNum throws without adding a row. The new row is appended to the
        /// document-level OperationProperties collection and selected with SetCurrentLine(Count -
        /// 1), as for operations.
        /// </summary>
        [HttpPost]
        [ODataRoute("({Code})/Operations({OperationsLineNum})/OperationProperties")]
        public IHttpActionResult PostRoutingOperationProperties([FromODataUri] string Code, [FromODataUri] int OperationsLineNum, RoutingOperationProperties model)
        {

            IRouting document = GetObjectInstance(Code); 
            var ser = GetService<ISerializerHandler>().Get(typeof(IRoutingOperationProperties)) as ProcessForceUdoChildBeanSerializer<RoutingOperationProperties, IRoutingOperationProperties>;

            IRoutingOperations Operations = document.Operations.FirstOrDefault(item => OperationsLineNum == item.U_LineNum);
            if (Operations == null)
            {
                throw new NotFoundException("Operations",
                    "Operations");
            }

            document.OperationProperties.Add();
            document.OperationProperties.SetCurrentLine(document.OperationProperties.Count - 1);

            // The parent operation's U_RtgOprCode is copied onto the new row before FillNew. It is
            // one of the fields that PUT, PATCH and DELETE compare with the parent operation when
            // they look this row up again.
            document.OperationProperties.U_RtgOprCode = Operations.U_RtgOprCode;

            ser.FillNew(document.OperationProperties, model);

            Update(document);
            return Ok(ser.ToModel(document.OperationProperties));
        }
            #endregion

            #region Put
        /// <summary>
        /// PUT on a property row. The document's OperationProperties collection is searched as one
        /// list, so a line number alone is not enough: the row must also carry the parent
        /// operation's U_RtgCode and U_RtgOprCode. If two operations each have a property with
        /// U_LineNum 1, these codes decide which of the two rows is reached through
        /// Operations(n)/OperationProperties(1).
        /// </summary>
        [HttpPut]
        [ODataRoute("({Code})/Operations({OperationsLineNum})/OperationProperties({OperationPropertiesLineNum})")]
        public IHttpActionResult PutRoutingOperationProperties([FromODataUri] string Code, [FromODataUri] int OperationsLineNum, [FromODataUri] int OperationPropertiesLineNum, RoutingOperationProperties model)
        {
            var document = GetObjectInstance(Code); 
            var currentBean = GetService<ISerializerHandler>().Get(typeof(IRoutingOperationProperties)) as ProcessForceUdoChildBeanSerializer<RoutingOperationProperties, IRoutingOperationProperties>;

            IRoutingOperations Operations = document.Operations.FirstOrDefault(item => OperationsLineNum == item.U_LineNum);
            if (Operations == null)
            {
                throw new NotFoundException("Operations not found",
                                                    "Operations not found");
            }
            IRoutingOperationProperties item = document.OperationProperties.FirstOrDefault(o => OperationPropertiesLineNum == o.U_LineNum && Operations.U_RtgCode == o.U_RtgCode && Operations.U_RtgOprCode == o.U_RtgOprCode);
            if (item == null)
            {
                throw new NotFoundException("OperationProperties not found",
                    "OperationProperties not found");
            }

            
            // The full posted model replaces the row's values, as in the operation PUT.
            currentBean.Update(item, model);

            Update(document);
            return Ok(currentBean.ToModel(item));
        }
            #endregion

            #region Patch
        /// <summary>
        /// PATCH on a property row uses the same three-field lookup as PUT. The row is then read
        /// into a model, patched with the DeepDelta and written back, so only the fields named in
        /// the request change.
        /// </summary>
        [HttpPatch]
        [ODataRoute("({Code})/Operations({OperationsLineNum})/OperationProperties({OperationPropertiesLineNum})")]
        public IHttpActionResult PatchRoutingOperationProperties([FromODataUri] string Code, [FromODataUri] int OperationsLineNum, [FromODataUri] int OperationPropertiesLineNum, DeepDelta<RoutingOperationProperties> model)
        {
            var document = GetObjectInstance(Code);
            var currentBean = GetService<ISerializerHandler>().Get(typeof(IRoutingOperationProperties)) as ProcessForceUdoChildBeanSerializer<RoutingOperationProperties, IRoutingOperationProperties>;

            IRoutingOperations Operations = document.Operations.FirstOrDefault(item => OperationsLineNum == item.U_LineNum);
            if (Operations == null)
            {
                throw new NotFoundException("Operations",
                    "Operations");
            }
            var item = document.OperationProperties.FirstOrDefault(o => OperationPropertiesLineNum == o.U_LineNum && Operations.U_RtgCode == o.U_RtgCode && Operations.U_RtgOprCode == o.U_RtgOprCode);
            if (item == null)
            {
                throw new NotFoundException("OperationProperties",
                    "OperationProperties");
            }

            var entity = currentBean.ToModel(item);
            model.Patch(entity);
            currentBean.Update(item, entity);

            Update(document);
            return Ok(currentBean.ToModel(item));
        }
            #endregion
        
            #region Delete
        /// <summary>
        /// DELETE on a property row walks IMasterBean.Childs from the OperationProperties
        /// collection. It uses the same code and line tests as PUT, adds the IsRowFilled() test,
        /// and then deletes at the found bean's CurrentPosition.
        /// </summary>
        [HttpDelete]
        [ODataRoute("({Code})/Operations({OperationsLineNum})/OperationProperties({OperationPropertiesLineNum})")]
        public IHttpActionResult DeleteRoutingOperationProperties([FromODataUri] string Code, [FromODataUri] int OperationsLineNum, [FromODataUri] int OperationPropertiesLineNum)
        {
            IRouting document = GetObjectInstance(Code);

            IRoutingOperations Operations = document.Operations.FirstOrDefault(item => OperationsLineNum == item.U_LineNum);
            if (Operations == null)
            {
                throw new NotFoundException("Operations",
                    "Operations");
            }

            // Both codes and the line number are compared in one predicate, so a property that
            // belongs to another operation is not matched even if its U_LineNum is the same.
            IUDOChildBean foundBean = (document.OperationProperties as IAdvancedUDOChildBean).IMasterBean.Childs
                .FirstOrDefault(childBean =>
                (childBean as IRoutingOperationProperties).U_RtgCode == Operations.U_RtgCode &&
                (childBean as IRoutingOperationProperties).U_RtgOprCode == Operations.U_RtgOprCode &&
                (childBean as IRoutingOperationProperties).U_LineNum == OperationPropertiesLineNum &&
                (childBean as IAdvancedUDOChildBean).IsRowFilled());
            if (foundBean != null)
            {
                int pos = (foundBean as IAdvancedUDOChildBean).CurrentPosition;
                document.OperationProperties.DelRowAtPos(pos);
            }
            else
            {
                // A missing property row raises NotFoundException with the text "Operations", the
                // same text used when the parent operation is missing.
                throw new NotFoundException("Operations",
                                                    "Operations");
            }

            Update(document);
            return Ok();
        }
            #endregion
            

            #endregion
            #region OperationResources


            #region Get

        /// <summary>
        /// Lists the resources of one operation from the converted model: the operation is found by
        /// U_LineNum, and its nested OperationResources list is handed to EnableQuery.
        /// </summary>
        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({Code})/Operations({OperationsLineNum})/OperationResources")]
        public IQueryable<RoutingOperationResources> GetRoutingOperationResources([FromODataUri] string Code, [FromODataUri] int OperationsLineNum)
        {
            IRouting document = GetObjectInstance(Code);
            var operation = Serializer.ToModel(document).Operations.FirstOrDefault(item => OperationsLineNum == item.U_LineNum);

            if (operation == null)
            {
                throw new NotFoundException("Operations",
                    "Operations");
            }
            return operation.OperationResources.AsQueryable<RoutingOperationResources>();
        }


        /// <summary>
        /// Finds the operation, then the resource by OperationResourcesLineNum within that
        /// operation's nested list only, so resource line numbers are compared only among that
        /// operation's resources.
        /// </summary>
        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({Code})/Operations({OperationsLineNum})/OperationResources({OperationResourcesLineNum})")]
        public SingleResult<RoutingOperationResources> GetRoutingOperationResources([FromODataUri] string Code, [FromODataUri] int OperationsLineNum, [FromODataUri] int OperationResourcesLineNum)
        {
            IRouting document = GetObjectInstance(Code);
            var operation = Serializer.ToModel(document).Operations.FirstOrDefault(item => OperationsLineNum == item.U_LineNum);
            if (operation == null)
            {
                throw new NotFoundException("Operations",
                    "Operations");
            }
            var model = operation.OperationResources.FirstOrDefault(item => OperationResourcesLineNum == item.U_LineNum);
            if (model == null)
            {
                throw new NotFoundException("OperationResources",
                    "OperationResources");
            }
            return SingleResult.Create(new List<RoutingOperationResources> { model }.AsQueryable<RoutingOperationResources>());

        }
        


        #endregion
            #region Post

        /// <summary>
        /// Adds a resource row under an operation. After the parent check, a row is appended to the
        /// document's OperationResources collection and selected as the current line, and it
        /// receives the parent's U_RtgOprCode before FillNew runs.
        /// </summary>
        [HttpPost]
        [ODataRoute("({Code})/Operations({OperationsLineNum})/OperationResources")]
        public IHttpActionResult PostRoutingOperationResources([FromODataUri] string Code, [FromODataUri] int OperationsLineNum, RoutingOperationResources model)
        {

            IRouting document = GetObjectInstance(Code);
            var ser = GetService<ISerializerHandler>().Get(typeof(IRoutingOperationResources)) as ProcessForceUdoChildBeanSerializer<RoutingOperationResources, IRoutingOperationResources>;

            IRoutingOperations Operations = document.Operations.FirstOrDefault(item => OperationsLineNum == item.U_LineNum);
            if (Operations == null)
            {
                throw new NotFoundException("Operations",
                    "Operations");
            }

            document.OperationResources.Add();
            document.OperationResources.SetCurrentLine(document.OperationResources.Count - 1);
            
            // This copied code is what the later resource lookups compare with the parent
            // operation's U_RtgOprCode.
            document.OperationResources.U_RtgOprCode = Operations.U_RtgOprCode;
            ser.FillNew(document.OperationResources, model);

            Update(document);
            return Ok(ser.ToModel(document.OperationResources));
        }
            #endregion

            #region Put
        /// <summary>
        /// PUT on a resource row. The resource is matched in the flat OperationResources collection
        /// by its line number together with the parent operation's U_RtgCode and U_RtgOprCode. The
        /// full model then replaces the row's values before the routing is saved.
        /// </summary>
        [HttpPut]
        [ODataRoute("({Code})/Operations({OperationsLineNum})/OperationResources({OperationResourcesLineNum})")]
        public IHttpActionResult PutRoutingOperationResources([FromODataUri] string Code, [FromODataUri] int OperationsLineNum, [FromODataUri] int OperationResourcesLineNum, RoutingOperationResources model)
        {
            var document = GetObjectInstance(Code); 
            var currentBean = GetService<ISerializerHandler>().Get(typeof(IRoutingOperationResources)) as ProcessForceUdoChildBeanSerializer<RoutingOperationResources, IRoutingOperationResources>;

            IRoutingOperations Operations = document.Operations.FirstOrDefault(item => OperationsLineNum == item.U_LineNum);
            if (Operations == null)
            {
                throw new NotFoundException("Operations not found",
                                                    "Operations not found");
            }
            IRoutingOperationResources item = document.OperationResources.FirstOrDefault(o => OperationResourcesLineNum == o.U_LineNum && Operations.U_RtgCode == o.U_RtgCode && Operations.U_RtgOprCode == o.U_RtgOprCode);
            if (item == null)
            {
                throw new NotFoundException("OperationResources not found",
                    "OperationResources not found");
            }

            
            currentBean.Update(item, model);

            Update(document);
            return Ok(currentBean.ToModel(item));
        }
            #endregion

            #region Patch
        /// <summary>
        /// PATCH on a resource row: same lookup as PUT, then a read–patch–write cycle, so fields
        /// that are not sent keep the values read by ToModel(item).
        /// </summary>
        [HttpPatch]
        [ODataRoute("({Code})/Operations({OperationsLineNum})/OperationResources({OperationResourcesLineNum})")]
        public IHttpActionResult PatchRoutingOperationResources([FromODataUri] string Code, [FromODataUri] int OperationsLineNum, [FromODataUri] int OperationResourcesLineNum, DeepDelta<RoutingOperationResources> model)
        {
            var document = GetObjectInstance(Code);
            var currentBean = GetService<ISerializerHandler>().Get(typeof(IRoutingOperationResources)) as ProcessForceUdoChildBeanSerializer<RoutingOperationResources, IRoutingOperationResources>;

            IRoutingOperations Operations = document.Operations.FirstOrDefault(item => OperationsLineNum == item.U_LineNum);
            if (Operations == null)
            {
                throw new NotFoundException("Operations",
                    "Operations");
            }
            var item = document.OperationResources.FirstOrDefault(o => OperationResourcesLineNum == o.U_LineNum && Operations.U_RtgCode == o.U_RtgCode && Operations.U_RtgOprCode == o.U_RtgOprCode);
            if (item == null)
            {
                throw new NotFoundException("OperationResources",
                    "OperationResources");
            }

            var entity = currentBean.ToModel(item);
            model.Patch(entity);
            currentBean.Update(item, entity);

            Update(document);
            return Ok(currentBean.ToModel(item));
        }
            #endregion
        
            #region Delete
        /// <summary>
        /// DELETE on a resource row searches IMasterBean.Childs from the OperationResources
        /// collection with the parent's two codes, the resource line number and IsRowFilled(). It
        /// removes the row at the found bean's CurrentPosition and saves the routing only if a row
        /// was found.
        /// </summary>
        [HttpDelete]
        [ODataRoute("({Code})/Operations({OperationsLineNum})/OperationResources({OperationResourcesLineNum})")]
        public IHttpActionResult DeleteRoutingOperationResources([FromODataUri] string Code, [FromODataUri] int OperationsLineNum, [FromODataUri] int OperationResourcesLineNum)
        {
            IRouting document = GetObjectInstance(Code);

            IRoutingOperations Operations = document.Operations.FirstOrDefault(item => OperationsLineNum == item.U_LineNum);
            if (Operations == null)
            {
                throw new NotFoundException("Operations",
                    "Operations");
            }

            IUDOChildBean foundBean = (document.OperationResources as IAdvancedUDOChildBean).IMasterBean.Childs
                .FirstOrDefault(childBean =>
                (childBean as IRoutingOperationResources).U_RtgCode == Operations.U_RtgCode &&
                (childBean as IRoutingOperationResources).U_RtgOprCode == Operations.U_RtgOprCode &&
                (childBean as IRoutingOperationResources).U_LineNum == OperationResourcesLineNum &&
                (childBean as IAdvancedUDOChildBean).IsRowFilled());
            if (foundBean != null)
            {
                int pos = (foundBean as IAdvancedUDOChildBean).CurrentPosition;
                document.OperationResources.DelRowAtPos(pos);
            }
            else
            {
                throw new NotFoundException("Operations",
                                                    "Operations");
            }

            Update(document);
            return Ok();
        }
            #endregion
            

            #region OperationResourceProperties


            #region Get

        /// <summary>
        /// Lists the properties of one resource. It walks two levels of the converted model: the
        /// operation by OperationsLineNum, then the resource by OperationResourcesLineNum. It
        /// returns that resource's OperationResourceProperties list for EnableQuery.
        /// </summary>
        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({Code})/Operations({OperationsLineNum})/OperationResources({OperationResourcesLineNum})/OperationResourceProperties")]
        public IQueryable<RoutingOperationResourceProperties> GetRoutingOperationResourceProperties([FromODataUri] string Code, [FromODataUri] int OperationsLineNum, [FromODataUri] int OperationResourcesLineNum)
        {
            IRouting document = GetObjectInstance(Code);
            var operation = Serializer.ToModel(document).Operations.FirstOrDefault(item => OperationsLineNum == item.U_LineNum);

            if (operation == null)
            {
                throw new NotFoundException("Operations",
                    "Operations");
            }
            var OperationResource = operation.OperationResources.FirstOrDefault(item => OperationResourcesLineNum == item.U_LineNum);
            if (OperationResource == null)
            {
                throw new NotFoundException("OperationResources",
                    "OperationResources");
            }

            return OperationResource.OperationResourceProperties.AsQueryable<RoutingOperationResourceProperties>();
        }


        /// <summary>
        /// Three nested lookups in the converted model, each with its own NotFoundException, so the
        /// message names the first level that was missing: "Operations", "OperationResources" or
        /// "OperationResourceProperties".
        /// </summary>
        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({Code})/Operations({OperationsLineNum})/OperationResources({OperationResourcesLineNum})/OperationResourceProperties({OperationResourcePropertiesLineNum})")]
        public SingleResult<RoutingOperationResourceProperties> GetRoutingOperationResourceProperties([FromODataUri] string Code, [FromODataUri] int OperationsLineNum, [FromODataUri] int OperationResourcesLineNum, [FromODataUri] int OperationResourcePropertiesLineNum)
        {
            IRouting document = GetObjectInstance(Code);

            var operation = Serializer.ToModel(document).Operations.FirstOrDefault(item => OperationsLineNum == item.U_LineNum);
            if (operation == null)
            {
                throw new NotFoundException("Operations",
                    "Operations");
            }
            var OperationResource = operation.OperationResources.FirstOrDefault(item => OperationResourcesLineNum == item.U_LineNum);
            if (OperationResource == null)
            {
                throw new NotFoundException("OperationResources",
                    "OperationResources");
            }
            var model = OperationResource.OperationResourceProperties.FirstOrDefault(item => OperationResourcePropertiesLineNum == item.U_LineNum);
            if (model == null)
            {
                throw new NotFoundException("OperationResourceProperties",
                    "OperationResourceProperties");
            }
            return SingleResult.Create(new List<RoutingOperationResourceProperties> { model }.AsQueryable<RoutingOperationResourceProperties>());

        }
        


        #endregion
            #region Post

        /// <summary>
        /// Adds a property row under a resource. The chain is checked first: the operation in
        /// Operations, then the resource in the flat OperationResources collection, matched by its
        /// line number and the operation's two codes. A new row is then appended to
        /// OperationResourceProperties and selected as the current line.
        /// </summary>
        [HttpPost]
        [ODataRoute("({Code})/Operations({OperationsLineNum})/OperationResources({OperationResourcesLineNum})/OperationResourceProperties")]
        public IHttpActionResult PostRoutingOperationResourceProperties([FromODataUri] string Code, [FromODataUri] int OperationsLineNum, [FromODataUri] int OperationResourcesLineNum, RoutingOperationResourceProperties model)
        {

            IRouting document = GetObjectInstance(Code); 
            var ser = GetService<ISerializerHandler>().Get(typeof(IRoutingOperationResourceProperties)) as ProcessForceUdoChildBeanSerializer<RoutingOperationResourceProperties, IRoutingOperationResourceProperties>;

            IRoutingOperations Operations = document.Operations.FirstOrDefault(item => OperationsLineNum == item.U_LineNum);
            if (Operations == null)
            {
                throw new NotFoundException("Operations",
                    "Operations");
            }
            IRoutingOperationResources OperationResource = document.OperationResources.FirstOrDefault(item => OperationResourcesLineNum == item.U_LineNum && Operations.U_RtgCode == item.U_RtgCode && Operations.U_RtgOprCode == item.U_RtgOprCode);
            if (OperationResource == null)
            {
                throw new NotFoundException("OperationResources",
                    "OperationResources");
            }

            document.OperationResourceProperties.Add();
            document.OperationResourceProperties.SetCurrentLine(document.OperationResourceProperties.Count - 1);

            
            // Two codes are copied from the parent resource, U_RtgOprCode and U_RtgOprRscCode. The
            // PUT, PATCH and DELETE lookups compare the second one to tell apart the properties of
            // different resources under the same operation.
            document.OperationResourceProperties.U_RtgOprCode = OperationResource.U_RtgOprCode;
            document.OperationResourceProperties.U_RtgOprRscCode = OperationResource.U_RtgOprRscCode;

            ser.FillNew(document.OperationResourceProperties, model);

            Update(document);
            return Ok(ser.ToModel(document.OperationResourceProperties));
        }
            #endregion

            #region Put
        /// <summary>
        /// PUT on a resource property. Three lookups run in order: the operation, the resource
        /// matching the operation's codes, then the property matching the resource's U_RtgCode,
        /// U_RtgOprCode and U_RtgOprRscCode plus its own line number. Any miss throws before the
        /// row is changed.
        /// </summary>
        [HttpPut]
        [ODataRoute("({Code})/Operations({OperationsLineNum})/OperationResources({OperationResourcesLineNum})/OperationResourceProperties({OperationResourcePropertiesLineNum})")]
        public IHttpActionResult PutRoutingOperationResourceProperties([FromODataUri] string Code, [FromODataUri] int OperationsLineNum, [FromODataUri] int OperationResourcesLineNum, [FromODataUri] int OperationResourcePropertiesLineNum, RoutingOperationResourceProperties model)
        {
            var document = GetObjectInstance(Code); 
            var currentBean = GetService<ISerializerHandler>().Get(typeof(IRoutingOperationResourceProperties)) as ProcessForceUdoChildBeanSerializer<RoutingOperationResourceProperties, IRoutingOperationResourceProperties>;

            IRoutingOperations Operations = document.Operations.FirstOrDefault(item => OperationsLineNum == item.U_LineNum);
            if (Operations == null)
            {
                throw new NotFoundException("Operations not found",
                                                    "Operations not found");
            }
            IRoutingOperationResources OperationResources = document.OperationResources.FirstOrDefault(item => OperationResourcesLineNum == item.U_LineNum && Operations.U_RtgCode == item.U_RtgCode && Operations.U_RtgOprCode == item.U_RtgOprCode);
            if (OperationResources == null)
            {
                throw new NotFoundException("OperationResources not found",
                                                    "OperationResources not found");
            }
            IRoutingOperationResourceProperties item = document.OperationResourceProperties.FirstOrDefault(o => OperationResourcePropertiesLineNum == o.U_LineNum && OperationResources.U_RtgCode == o.U_RtgCode && OperationResources.U_RtgOprCode == o.U_RtgOprCode && OperationResources.U_RtgOprRscCode == o.U_RtgOprRscCode);
            if (item == null)
            {
                throw new NotFoundException("OperationResourceProperties not found",
                    "OperationResourceProperties not found");
            }

            
            currentBean.Update(item, model);

            Update(document);
            return Ok(currentBean.ToModel(item));
        }
            #endregion

            #region Patch
        /// <summary>
        /// PATCH on a resource property: same three-level lookup as PUT, then the row is read into
        /// a model, patched with the delta and written back, and the whole routing is saved.
        /// </summary>
        [HttpPatch]
        [ODataRoute("({Code})/Operations({OperationsLineNum})/OperationResources({OperationResourcesLineNum})/OperationResourceProperties({OperationResourcePropertiesLineNum})")]
        public IHttpActionResult PatchRoutingOperationResourceProperties([FromODataUri] string Code, [FromODataUri] int OperationsLineNum, [FromODataUri] int OperationResourcesLineNum, [FromODataUri] int OperationResourcePropertiesLineNum, DeepDelta<RoutingOperationResourceProperties> model)
        {
            var document = GetObjectInstance(Code);
            var currentBean = GetService<ISerializerHandler>().Get(typeof(IRoutingOperationResourceProperties)) as ProcessForceUdoChildBeanSerializer<RoutingOperationResourceProperties, IRoutingOperationResourceProperties>;

            IRoutingOperations Operations = document.Operations.FirstOrDefault(item => OperationsLineNum == item.U_LineNum);
            if (Operations == null)
            {
                throw new NotFoundException("Operations",
                    "Operations");
            }
            IRoutingOperationResources OperationResources = document.OperationResources.FirstOrDefault(item => OperationResourcesLineNum == item.U_LineNum && Operations.U_RtgCode == item.U_RtgCode && Operations.U_RtgOprCode == item.U_RtgOprCode);
            if (OperationResources == null)
            {
                throw new NotFoundException("OperationResources",
                    "OperationResources");
            }
            var item = document.OperationResourceProperties.FirstOrDefault(o => OperationResourcePropertiesLineNum == o.U_LineNum && OperationResources.U_RtgCode == o.U_RtgCode && OperationResources.U_RtgOprCode == o.U_RtgOprCode && OperationResources.U_RtgOprRscCode == o.U_RtgOprRscCode);
            if (item == null)
            {
                throw new NotFoundException("OperationResourceProperties",
                    "OperationResourceProperties");
            }

            var entity = currentBean.ToModel(item);
            model.Patch(entity);
            currentBean.Update(item, entity);

            Update(document);
            return Ok(currentBean.ToModel(item));
        }
            #endregion
        
            #region Delete
        /// <summary>
        /// DELETE on a resource property first checks the operation and the resource, then searches
        /// IMasterBean.Childs with the resource's three codes, the property line number and
        /// IsRowFilled(). It removes the row at the bean's CurrentPosition.
        /// </summary>
        [HttpDelete]
        [ODataRoute("({Code})/Operations({OperationsLineNum})/OperationResources({OperationResourcesLineNum})/OperationResourceProperties({OperationResourcePropertiesLineNum})")]
        public IHttpActionResult DeleteRoutingOperationResourceProperties([FromODataUri] string Code, [FromODataUri] int OperationsLineNum, [FromODataUri] int OperationResourcesLineNum, [FromODataUri] int OperationResourcePropertiesLineNum)
        {
            IRouting document = GetObjectInstance(Code); 
            IRoutingOperations Operations = document.Operations.FirstOrDefault(item => OperationsLineNum == item.U_LineNum);
            if (Operations == null)
            {
                throw new NotFoundException("Operations",
                    "Operations");
            }
            IRoutingOperationResources OperationResources = document.OperationResources.FirstOrDefault(item => OperationResourcesLineNum == item.U_LineNum && Operations.U_RtgCode == item.U_RtgCode && Operations.U_RtgOprCode == item.U_RtgOprCode);
            if (OperationResources == null)
            {
                throw new NotFoundException("OperationResources",
                    "OperationResources");
            }

            IUDOChildBean foundBean = (document.OperationResourceProperties as IAdvancedUDOChildBean).IMasterBean.Childs
                .FirstOrDefault(childBean =>
                (childBean as IRoutingOperationResourceProperties).U_RtgCode == OperationResources.U_RtgCode &&
                (childBean as IRoutingOperationResourceProperties).U_RtgOprCode == OperationResources.U_RtgOprCode &&
                (childBean as IRoutingOperationResourceProperties).U_RtgOprRscCode == OperationResources.U_RtgOprRscCode &&
                (childBean as IRoutingOperationResourceProperties).U_LineNum == OperationResourcePropertiesLineNum &&
                (childBean as IAdvancedUDOChildBean).IsRowFilled());
            if (foundBean != null)
            {
                int pos = (foundBean as IAdvancedUDOChildBean).CurrentPosition;
                document.OperationResourceProperties.DelRowAtPos(pos);
            }
            else
            {
                // When no matching filled property row exists, the exception text is
                // "OperationResources", the same as for a missing resource.
                throw new NotFoundException("OperationResources",
                                                    "OperationResources");
            }

            Update(document);
            return Ok();
        }
            #endregion
            

        #endregion

            #endregion
            #region Relations


            #region Get

        /// <summary>
        /// Lists the relations of one operation from the converted model: the operation is found by
        /// U_LineNum, and its nested Relations list is returned for EnableQuery.
        /// </summary>
        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({Code})/Operations({OperationsLineNum})/Relations")]
        public IQueryable<RoutingOperationRelations> GetRoutingOperationRelations([FromODataUri] string Code, [FromODataUri] int OperationsLineNum)
        {
            IRouting document = GetObjectInstance(Code);
            var operation = Serializer.ToModel(document).Operations.FirstOrDefault(item => OperationsLineNum == item.U_LineNum);

            if (operation == null)
            {
                throw new NotFoundException("Operations",
                    "Operations");
            }
            return operation.Relations.AsQueryable<RoutingOperationRelations>();
        }


        /// <summary>
        /// Finds the operation, then the relation by RelationsLineNum within that operation's
        /// nested Relations list.
        /// </summary>
        [HttpGet]
        [EnableQuery(MaxExpansionDepth = 10)]
        [ODataRoute("({Code})/Operations({OperationsLineNum})/Relations({RelationsLineNum})")]
        public SingleResult<RoutingOperationRelations> GetRoutingOperationRelations([FromODataUri] string Code, [FromODataUri] int OperationsLineNum, [FromODataUri] int RelationsLineNum)
        {
            IRouting document = GetObjectInstance(Code);
            var operation = Serializer.ToModel(document).Operations.FirstOrDefault(item => OperationsLineNum == item.U_LineNum);

            if (operation == null)
            {
                throw new NotFoundException("Operations",
                    "Operations");
            }
            var model = operation.Relations.FirstOrDefault(item => RelationsLineNum == item.U_LineNum);
            if (model == null)
            {
                throw new NotFoundException("Relations",
                    "Relations");
            }
            return SingleResult.Create(new List<RoutingOperationRelations> { model }.AsQueryable<RoutingOperationRelations>());

        }
        


        #endregion
            #region Post

        /// <summary>
        /// Adds a relation row under an operation. Unlike the other child rows, a relation is
        /// linked to its parent by line number rather than by codes: the new row's U_BaseLine is
        /// set to the operation's U_LineNum. For example, posting to Operations(3)/Relations gives
        /// the new row U_BaseLine 3.
        /// </summary>
        [HttpPost]
        [ODataRoute("({Code})/Operations({OperationsLineNum})/Relations")]
        public IHttpActionResult PostRoutingOperationRelations([FromODataUri] string Code, [FromODataUri] int OperationsLineNum, RoutingOperationRelations model)
        {

            IRouting document = GetObjectInstance(Code); 
            var ser = GetService<ISerializerHandler>().Get(typeof(IRoutingOperationRelations)) as ProcessForceUdoChildBeanSerializer<RoutingOperationRelations, IRoutingOperationRelations>;

            IRoutingOperations Operations = document.Operations.FirstOrDefault(item => OperationsLineNum == item.U_LineNum);
            if (Operations == null)
            {
                throw new NotFoundException("Operations",
                    "Operations");
            }

            document.Relations.Add();
            document.Relations.SetCurrentLine(document.Relations.Count - 1);
            
            // U_BaseLine is set before FillNew, on the row that SetCurrentLine has just selected.
            document.Relations.U_BaseLine = Operations.U_LineNum;
            ser.FillNew(document.Relations, model);

            Update(document);
            return Ok(ser.ToModel(document.Relations));
        }
            #endregion

            #region Put
        /// <summary>
        /// PUT on a relation. The row is matched in the flat Relations collection by its own
        /// U_LineNum and by U_BaseLine equal to the operation's U_LineNum. With operations 1 and 3
        /// each owning relation 1, only the row with U_BaseLine 3 is reached through
        /// Operations(3)/Relations(1).
        /// </summary>
        [HttpPut]
        [ODataRoute("({Code})/Operations({OperationsLineNum})/Relations({RelationsLineNum})")]
        public IHttpActionResult PutRoutingOperationRelations([FromODataUri] string Code, [FromODataUri] int OperationsLineNum, [FromODataUri] int RelationsLineNum, RoutingOperationRelations model)
        {
            var document = GetObjectInstance(Code); 
            var currentBean = GetService<ISerializerHandler>().Get(typeof(IRoutingOperationRelations)) as ProcessForceUdoChildBeanSerializer<RoutingOperationRelations, IRoutingOperationRelations>;

            IRoutingOperations Operations = document.Operations.FirstOrDefault(item => OperationsLineNum == item.U_LineNum);
            if (Operations == null)
            {
                throw new NotFoundException("Operations not found",
                                                    "Operations not found");
            }
            IRoutingOperationRelations item = document.Relations.FirstOrDefault(o => RelationsLineNum == o.U_LineNum && Operations.U_LineNum == o.U_BaseLine);
            if (item == null)
            {
                throw new NotFoundException("Relations not found",
                    "Relations not found");
            }

            
            currentBean.Update(item, model);

            Update(document);
            return Ok(currentBean.ToModel(item));
        }
            #endregion

            #region Patch
        /// <summary>
        /// PATCH on a relation uses the same U_BaseLine lookup as PUT, then reads the row into a
        /// model, applies the delta and writes the merged model back.
        /// </summary>
        [HttpPatch]
        [ODataRoute("({Code})/Operations({OperationsLineNum})/Relations({RelationsLineNum})")]
        public IHttpActionResult PatchRoutingOperationRelations([FromODataUri] string Code, [FromODataUri] int OperationsLineNum, [FromODataUri] int RelationsLineNum, DeepDelta<RoutingOperationRelations> model)
        {
            var document = GetObjectInstance(Code);
            var currentBean = GetService<ISerializerHandler>().Get(typeof(IRoutingOperationRelations)) as ProcessForceUdoChildBeanSerializer<RoutingOperationRelations, IRoutingOperationRelations>;

            IRoutingOperations Operations = document.Operations.FirstOrDefault(item => OperationsLineNum == item.U_LineNum);
            if (Operations == null)
            {
                throw new NotFoundException("Operations",
                    "Operations");
            }
            var item = document.Relations.FirstOrDefault(o => RelationsLineNum == o.U_LineNum && Operations.U_LineNum == o.U_BaseLine);
            if (item == null)
            {
                throw new NotFoundException("Relations",
                    "Relations");
            }

            var entity = currentBean.ToModel(item);
            model.Patch(entity);
            currentBean.Update(item, entity);

            Update(document);
            return Ok(currentBean.ToModel(item));
        }
            #endregion
        
            #region Delete
        /// <summary>
        /// DELETE on a relation searches IMasterBean.Childs from the Relations collection by
        /// U_BaseLine, the relation line number and IsRowFilled(). It then removes the row at the
        /// found bean's CurrentPosition and saves the routing.
        /// </summary>
        [HttpDelete]
        [ODataRoute("({Code})/Operations({OperationsLineNum})/Relations({RelationsLineNum})")]
        public IHttpActionResult DeleteRoutingOperationRelations([FromODataUri] string Code, [FromODataUri] int OperationsLineNum, [FromODataUri] int RelationsLineNum)
        {
            IRouting document = GetObjectInstance(Code); 
            IRoutingOperations Operations = document.Operations.FirstOrDefault(item => OperationsLineNum == item.U_LineNum);
            if (Operations == null)
            {
                throw new NotFoundException("Operations",
                    "Operations");
            }

            IUDOChildBean foundBean = (document.Relations as IAdvancedUDOChildBean).IMasterBean.Childs
                .FirstOrDefault(childBean =>
                (childBean as IRoutingOperationRelations).U_BaseLine == Operations.U_LineNum &&
                (childBean as IRoutingOperationRelations).U_LineNum == RelationsLineNum &&
                (childBean as IAdvancedUDOChildBean).IsRowFilled());
            if (foundBean != null)
            {
                int pos = (foundBean as IAdvancedUDOChildBean).CurrentPosition;
                document.Relations.DelRowAtPos(pos);
            }
            else
            {
                // A missing relation raises NotFoundException with the text "Operations", the same
                // text as a missing parent operation.
                throw new NotFoundException("Operations",
                                                    "Operations");
            }

            Update(document);
            return Ok();
        }
            #endregion
            

        #endregion

        #endregion

    }
}
