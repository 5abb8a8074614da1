/*
 * Builds, loads and saves PDF page layers for a report generator, keeping an input and an output
 * file archive that can be swapped after construction. Type checks compare a given metaclass, or
 * the 'type' text in layer XML, against TPdfPageLayer, so requests for other layer types get null
 * or false. Loading creates the layer, reads its metadata, sets its form and then reads its
 * content, while saving writes metadata and then content.
 */
namespace PdfPageLayerUnit {

    using System;
    using System.Runtime.InteropServices;
    using Borland.Delphi;
    using Borland.Vcl;
    using Borland.Vcl.Units;
    using FileArchiveInterface;
    using PageLayerFactoryInterface;
    using PageLayerUnit;
    using PdfPageLayerUnit;
    using ReportGeneratorStrings.Units;
    
    [TUnitNameAttribute("PdfPageLayerUnit")]
    public partial class TPdfPageLayerFactory : IPageLayerFactory {
        internal IFileArchive FInputArchive;
        internal IFileArchive FOutputArchive;
        
        public TPdfPageLayerFactory(IFileArchive InputArchive, IFileArchive OutputArchive) {
            FInputArchive = InputArchive;
            FOutputArchive = OutputArchive;
        }
        
        public object GetAsObject() {
            return (object ) (this);
        }
        
        public TPageLayer CreateLayer(object ReportGeneratorManager) {
            return new TPdfPageLayer(ReportGeneratorManager);
        }
        
        public TPageLayer CreateLayer(object ReportGeneratorManager, [In()] [TAliasTypeAttribute(typeof(TClass))] TClass LayerType) {
            TPageLayer i = null;
            // Any class that does not equal TPdfPageLayer's metaclass leaves the result null.
            if (Object.Equals((object)(LayerType), (object)(TPdfPageLayer.MetaClass.Instance))) {
                i = new TPdfPageLayer(ReportGeneratorManager);
            } else {
                i = null;
            }
            return i;
        }
        
        public TPageLayer LoadLayer(object ReportGeneratorManager, [In()] string FormId, [In()] IXMLNode RootElement) {
            TPageLayer i = null;
            // This is a case-sensitive, culture-aware comparison of the 'type' child's text with
            // the class name, and on a mismatch the method returns null without checking the
            // archive.
            if ((System.String.Compare(RootElement.GetChildNodes().FindNode("type").GetText(), TPageLayer.ClassName(TPdfPageLayer.MetaClass.Instance))== 0)) {
                // The archive is checked before the layer is created, so a missing input archive
                // throws before any layer object exists.
                if ((FInputArchive == null)) {
                    throw ExceptionHelper.CreateFmt(typeof(System.Exception).TypeHandle, Borland.Delphi.Units.System.LoadResString(typeof(global::ReportGeneratorStrings.Units.ReportGeneratorStrings), "ReportGeneratorStrings:LoadLayer_ErrMsg"), new object[] {
                                "", (System.Byte)(0)});
                }
                i = this.CreateLayer(ReportGeneratorManager);
                i.LoadFromMetadata(RootElement);
                i.Form = FormId;
                // Content loading runs last, after the metadata and Form have been assigned.
                i.LoadContentFromStream();
            }
            return i;
        }
        
        public void SaveLayer(IXMLNode ParentElement, [In()] TPageLayer Layer) {
            Layer.SaveToMetadata(ParentElement);
            Layer.SaveContentToStream();
        }
        
        public bool HandlesLayer([In()] [TAliasTypeAttribute(typeof(TClass))] TClass LayerType) {
            return Object.Equals((object)(LayerType), (object)(TPdfPageLayer.MetaClass.Instance));
        }
        
        public IFileArchive get_InputArchive() {
            return this.FInputArchive;
        }
        
        public IFileArchive get_OutputArchive() {
            return this.FOutputArchive;
        }
        
        public void set_InputArchive(IFileArchive Value) {
            this.FInputArchive = Value;
        }
        
        public void set_OutputArchive(IFileArchive Value) {
            this.FOutputArchive = Value;
        }
    }
}
