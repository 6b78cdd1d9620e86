/*
 * Package rows under one item unit of measure, reached through ItemUnitOfMeasurements.Packages.
 * Each row carries the same type, entry, dimension and unit fields as its parent, a package type
 * entry and a quantity per package. Rows are selected with SetCurrentLine and changed with Add and
 * Delete.
 */
using System;
using PostSharp.Patterns.Diagnostics;
using PostSharp.Patterns.Diagnostics;
namespace CylaLia.BaseLayer.DI
{
    [Log]
    [SAP]
    public interface ItemUoMPackages : IDisposable, CylaLia.BaseLayer.IBaseSap
    {

        #region Class attributes


        int Count {get; }
        CylaLia.BaseLayer.DI.ItemUoMTypeEnum UoMType {get; set; }
        int UoMEntry {get; set; }
        int PackageTypeEntry {get; set; }
        double Length1 {get; set; }
        int Length1Unit {get; set; }
        double Length2 {get; set; }
        int Length2Unit {get; set; }
        double Width1 {get; set; }
        int Width1Unit {get; set; }
        double Width2 {get; set; }
        int Width2Unit {get; set; }
        double Height1 {get; set; }
        int Height1Unit {get; set; }
        double Height2 {get; set; }
        int Height2Unit {get; set; }
        double Volume {get; set; }
        int VolumeUnit {get; set; }
        double Weight1 {get; set; }
        int Weight1Unit {get; set; }
        double Weight2 {get; set; }
        int Weight2Unit {get; set; }
        /// <summary>
        /// The only field the parent UoM row does not carry.
        /// </summary>
        double QuantityPerPackage {get; set; }

        #endregion
        #region Class Functions


        void SetCurrentLine(int LineNum);
        void Add();
        void Delete();
        #endregion
    }//class
}//namespace
