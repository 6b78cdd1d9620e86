/*
 * Adapts the SAP Business One DI API internal reconciliation open-transaction object to the
 * CylaLia.BaseLayer.DI interface by delegating most members to one held COM object. Plain
 * properties pass straight through, and the enum property is converted between the SAP and CylaLia
 * enum types. Child collections are wrapped on first access, cached, and added to the base class's
 * disposables list. Loading XML and writing an XML file call the COM method and then Execute with
 * the held object. DisposeImp releases the COM object and clears the reference.
 */
#pragma warning disable
using System;
using CylaLia.SAP.Wrapper;
using SAPbobsCOM;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
using System;

[Wraps( WrapperType = typeof( global::SAPbobsCOM.InternalReconciliationOpenTrans ) )]
internal class InternalReconciliationOpenTransSap : BaseCOMBridge, CylaLia.BaseLayer.DI.InternalReconciliationOpenTrans
{
  /// <summary>
  /// This is null after DisposeImp, so any member that delegates to it then throws
  /// NullReferenceException.
  /// </summary>
  private global::SAPbobsCOM.InternalReconciliationOpenTrans internalreconciliationopentrans;

  public global::SAPbobsCOM.InternalReconciliationOpenTrans OriginalSapObject
  {
   get
   {
    return internalreconciliationopentrans;
   }
   private set
   {
    internalreconciliationopentrans =  value;
   }
  }

  public InternalReconciliationOpenTransSap( global::SAPbobsCOM.InternalReconciliationOpenTrans __internalreconciliationopentrans )
  {
   internalreconciliationopentrans =  __internalreconciliationopentrans;
  }

  /// <summary>
  /// Token lives only on this wrapper and is never passed to the COM object.
  /// </summary>
  private string token;
  public  string Token
  {
   get
   {
    return token;
   }
   set
   {
    token = value;
   }
  }
  public  System.DateTime ReconDate
  {
   get
   {
    return internalreconciliationopentrans.ReconDate;
   }
   set
   {
    internalreconciliationopentrans.ReconDate =  value;
   }
  }
  public  CylaLia.BaseLayer.DI.CardOrAccountEnum  CardOrAccount
  {
   get
   {
    // The getter converts SAP to CylaLia and the setter converts back, so callers see only the
    // CylaLia enum.
    return Wrapper.Wrapper.ConvertEnum< CylaLia.BaseLayer.DI.CardOrAccountEnum >( internalreconciliationopentrans.CardOrAccount );
   }
   set
   {
    internalreconciliationopentrans.CardOrAccount =  Wrapper.Wrapper.ConvertEnum< SAPbobsCOM.CardOrAccountEnum >( value );;
   }
  }

  private CylaLia.BaseLayer.DI.InternalReconciliationOpenTransRows internalreconciliationopentransrows;
  public  CylaLia.BaseLayer.DI.InternalReconciliationOpenTransRows InternalReconciliationOpenTransRows
  {
   get
   {
    // The wrapper is built once and cached. Its descriptor stores a delegate that re-reads the COM
    // property, plus the property name.
    if(internalreconciliationopentransrows==null)
    {
     internalreconciliationopentransrows =  Wrapper.Wrapper.GetWrapper< SAPbobsCOM.InternalReconciliationOpenTransRows >( internalreconciliationopentrans.InternalReconciliationOpenTransRows, this );
     disposables.Add( new DisposeDecriptor() { BaseObject = internalreconciliationopentransrows, GetOriginSAPValueMethod=() => internalreconciliationopentrans.InternalReconciliationOpenTransRows, NameProperty="InternalReconciliationOpenTransRows" } );
    }
    return internalreconciliationopentransrows;
   }
  }

  private CylaLia.BaseLayer.DI.ElectronicProtocolCollection electronicprotocols;
  public  CylaLia.BaseLayer.DI.ElectronicProtocolCollection ElectronicProtocols
  {
   get
   {
    // This uses the same lazy, cached registration as the rows collection.
    if(electronicprotocols==null)
    {
     electronicprotocols =  Wrapper.Wrapper.GetWrapper< SAPbobsCOM.ElectronicProtocolCollection >( internalreconciliationopentrans.ElectronicProtocols, this );
     disposables.Add( new DisposeDecriptor() { BaseObject = electronicprotocols, GetOriginSAPValueMethod=() => internalreconciliationopentrans.ElectronicProtocols, NameProperty="ElectronicProtocols" } );
    }
    return electronicprotocols;
   }
  }
  public  void ToXMLFile(string bstrFileName)
  {
   internalreconciliationopentrans.ToXMLFile( bstrFileName );
   // Execute runs only after the COM call returns; if that call throws, Execute is skipped.
   Execute( OriginalSapObject, "ToXMLFile" );;
  }
  public  string ToXMLString()
  {
  // Unlike the loaders and ToXMLFile, the string-returning calls do not call Execute.
  var returnValue =  internalreconciliationopentrans.ToXMLString( );;
   return returnValue;
  }
  public  string GetXMLSchema()
  {
  var returnValue =  internalreconciliationopentrans.GetXMLSchema( );;
   return returnValue;
  }
  public  void FromXMLFile(string bstrFileName)
  {
   internalreconciliationopentrans.FromXMLFile( bstrFileName );
   Execute( OriginalSapObject, "FromXMLFile" );;
  }
  public  void FromXMLString(string bstrXML)
  {
   internalreconciliationopentrans.FromXMLString( bstrXML );
   Execute( OriginalSapObject, "FromXMLString" );;
  }
public override void DisposeImp()
 {
  {
   // The COM object is released before the field is cleared, so the release receives the live
   // object.
   CylaLia.SAP.Common.Memory.ReleaseCOMObject( OriginalSapObject );
   OriginalSapObject = null;
  }
 }
 public override object GetOriginalSapObject()
 {
  return internalreconciliationopentrans;
 }
 public override void SetOriginalSapObject(object newObject)
 {
  // The cast is resolved at runtime through dynamic, so an object of the wrong type throws here,
  // not at compile time.
  internalreconciliationopentrans = (dynamic)newObject;
 }
}
}
