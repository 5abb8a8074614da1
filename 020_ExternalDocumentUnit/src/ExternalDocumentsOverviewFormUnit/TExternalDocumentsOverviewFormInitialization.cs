/*
 * Captures the settings for an external documents overview and copies them onto a view frame's
 * settings object when InitSetting is called with that object as Sender. The constructor stores
 * each value as given: the visible-groups list and the metadata document are kept by reference, so
 * later changes made by the caller are seen at InitSetting time. The rest of the class forwards
 * Delphi-style object members to TObjectHelper.
 */
using System;
using Borland.Vcl;
using Borland.Vcl.Design;
using Borland.Vcl.Units;
using Borland.Delphi;
using Borland.Delphi.Units;
using System.Reflection;
using System.Runtime.InteropServices;

namespace ExternalDocumentsOverviewFormUnit
{
    [Borland.Delphi.TUnitName("ExternalDocumentsOverviewFormUnit")]
    public class TExternalDocumentsOverviewFormInitialization
    {    
      internal string FGroupNameForNewDocuments;
      /// <summary>
      /// Metadata that the frame attaches to newly added documents; passed on unchanged.
      /// </summary>
      internal IXMLDocument FMetaDataForNewDocuments;
      internal int FLevelsInTree;
      /// <summary>
      /// May be null, in which case InitSetting leaves the frame's visible groups untouched.
      /// </summary>
      internal TStringList FVisibleGroups;
      internal string FDefaultDirectory;

      public TExternalDocumentsOverviewFormInitialization(string aGroupNameForNewDocuments, IXMLDocument aMetaDataForNewDocuments, int aLevelsInTree, TStringList aVisibleGroups, string aDefaultDirectory)
      {
        FGroupNameForNewDocuments = aGroupNameForNewDocuments;
        FMetaDataForNewDocuments = aMetaDataForNewDocuments;
        FLevelsInTree = aLevelsInTree;
        FVisibleGroups = aVisibleGroups;
       	FDefaultDirectory = aDefaultDirectory;
      }
    
      /// <summary>
      /// Sender must be a TExternalDocumentViewFrameSettings; any other type makes the cast throw.
      /// </summary>
      public virtual void InitSetting(Object Sender)
      {      
        ExternalDocumentViewDocumentsFrameUnit.TExternalDocumentViewFrameSettings MySender = (ExternalDocumentViewDocumentsFrameUnit.TExternalDocumentViewFrameSettings)(Sender);
        MySender.LevelsInTree = FLevelsInTree;
        if(FVisibleGroups != null)
        {
        // Walks indexes 0 to Count - 1; an empty list gives no iterations.
        for(int cf = 0, cnt = FVisibleGroups.Count - 1, cf_cnt = cnt; cf <= cf_cnt; cf = cf + 1)
          {
          // Adds to the frame's existing list without clearing it first, so calling InitSetting
          // twice on the same settings object duplicates every group.
          MySender.VisibleGroups.Add(FVisibleGroups.get_Strings(cf));
          }
        }
       
        // Scalar values are always overwritten, including with null or empty strings.
        MySender.DefaultDirectory = FDefaultDirectory;
        MySender.GroupNameForNewDocuments = FGroupNameForNewDocuments;
        MySender.MetaDataForNewDocuments = FMetaDataForNewDocuments;
      }

      public void Free()
      {
        TObjectHelper.Free(this);
      }

      public TClass ClassType()
      {
        return TObjectHelper.ClassType(this);
      }

      public static string ClassName(TExternalDocumentsOverviewFormInitialization Self)
      {
        return TObjectHelper.ClassName(Self);
      }

      public static bool ClassNameIs(TExternalDocumentsOverviewFormInitialization Self, [In] string Name)
      {
        return TObjectHelper.ClassNameIs(Self, Name);
      }

      public static TClass ClassParent(TExternalDocumentsOverviewFormInitialization Self)
      {
        return TObjectHelper.ClassParent(Self);
      }

      public static Type ClassInfo(TExternalDocumentsOverviewFormInitialization Self)
      {
        return TObjectHelper.ClassInfo(Self);
      }

      public static bool InheritsFrom(TExternalDocumentsOverviewFormInitialization Self, TClass AClass)
      {
        return TObjectHelper.InheritsFrom(Self, AClass);
      }

      public static MemberInfo MethodAddress(TExternalDocumentsOverviewFormInitialization Self, [In] string AName)
      {
        return TObjectHelper.MethodAddress(Self, AName);
      }

      public static string MethodName(TExternalDocumentsOverviewFormInitialization Self, MemberInfo ACode)
      {
        return TObjectHelper.MethodName(Self, ACode);
      }

      public object FieldAddress([In] string AName)
      {
        return TObjectHelper.FieldAddress(this, AName);
      }

      public void Dispatch(ref object Message)
      {
        TObjectHelper.Dispatch(this, ref Message);
      }
      #region ExternalDocumentsOverviewFormUnit
      static TExternalDocumentsOverviewFormInitialization()
      {
        // Runs the unit's class constructor before this type is first used.
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ExternalDocumentsOverviewFormUnit.Units.ExternalDocumentsOverviewFormUnit).TypeHandle);
      }
      #endregion
    }
}
