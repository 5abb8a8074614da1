/*
 * Builds work-paper list entries for audit steps. For each When of a step whose WhenRef passes the
 * filter, AddInList inserts a TMvWorkPaperRow item. Through AddSelectionQueryAndReportInList it
 * then adds one item per selection query and, when reports are requested, one item per work paper
 * that was made from the query's template document and is not connected to it. Each
 * TMvWorkPaperRow caches the post-type text and When text worked out when it is built.
 * TExtraStepsObj only pairs a post string with a step model. Both classes pass class-information
 * and lifetime calls to TObjectHelper.
 */
using System;
using System.ComponentModel;
using System.Runtime;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Borland.Delphi;
using Borland.Vcl;

namespace MvWorkPaperUnit
{
  internal partial class TExtraStepsObj
  {
    /// <summary>
    /// Post string and step model are stored as passed to the constructor.
    /// </summary>
    internal System.String FPost;
    internal MvAuditStepModelsUnit.TStepMd FStepModel;
    public TExtraStepsObj(System.String aPost, MvAuditStepModelsUnit.TStepMd aStepModel)
    {
      FPost = aPost;
      FStepModel = aStepModel;
    }
    /// <summary>
    /// Free and the class-information members delegate to TObjectHelper. The static ones cast the
    /// metaclass Self to TMetaClass.
    /// </summary>
    public void Free()
    {
      Borland.Delphi.TObjectHelper.Free(this);
    }

    [return: global::Borland.Delphi.TAliasType(typeof(Borland.Delphi.TMetaClass))]
    public Borland.Delphi.TMetaClass ClassType()
    {
      return Borland.Delphi.TObjectHelper.ClassType(this);
    }

    [global::Borland.Delphi.TMethod(4u)]
    public static System.String ClassName(MetaTExtraStepsObj Self)
    {
      return Borland.Delphi.TObjectHelper.ClassName((Borland.Delphi.TMetaClass)Self);
    }

    [global::Borland.Delphi.TMethod(4u)]
    public static System.Boolean ClassNameIs(MetaTExtraStepsObj Self, [System.Runtime.InteropServices.InAttribute()]System.String Name)
    {
      return Borland.Delphi.TObjectHelper.ClassNameIs((Borland.Delphi.TMetaClass)Self, Name);
    }

    [global::Borland.Delphi.TMethod(4u)]
    [return: global::Borland.Delphi.TAliasType(typeof(Borland.Delphi.TMetaClass))]
    public static Borland.Delphi.TMetaClass ClassParent(MetaTExtraStepsObj Self)
    {
      return Borland.Delphi.TObjectHelper.ClassParent((Borland.Delphi.TMetaClass)Self);
    }

    [global::Borland.Delphi.TMethod(4u)]
    public static System.Type ClassInfo(MetaTExtraStepsObj Self)
    {
      return Borland.Delphi.TObjectHelper.ClassInfo((Borland.Delphi.TMetaClass)Self);
    }

    [global::Borland.Delphi.TMethod(4u)]
    public static System.Boolean InheritsFrom(MetaTExtraStepsObj Self, Borland.Delphi.TMetaClass AClass)
    {
      return Borland.Delphi.TObjectHelper.InheritsFrom((Borland.Delphi.TMetaClass)Self, AClass);
    }

    [global::Borland.Delphi.TMethod(4u)]
    public static System.Reflection.MemberInfo MethodAddress(MetaTExtraStepsObj Self, [System.Runtime.InteropServices.InAttribute()]System.String AName)
    {
      return Borland.Delphi.TObjectHelper.MethodAddress((Borland.Delphi.TMetaClass)Self, AName);
    }

    [global::Borland.Delphi.TMethod(4u)]
    public static System.String MethodName(MetaTExtraStepsObj Self, System.Reflection.MemberInfo ACode)
    {
      return Borland.Delphi.TObjectHelper.MethodName((Borland.Delphi.TMetaClass)Self, ACode);
    }
    public System.Object FieldAddress([System.Runtime.InteropServices.InAttribute()]System.String AName)
    {
      return Borland.Delphi.TObjectHelper.FieldAddress(this, AName);
    }
    public void Dispatch(ref System.Object Message)
    {
      Borland.Delphi.TObjectHelper.Dispatch(this, ref Message);
    }

    /// <summary>
    /// Runs the MvWorkPaperUnit unit class constructor before this type is used.
    /// </summary>
    static TExtraStepsObj()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(MvWorkPaperUnit.Units.MvWorkPaperUnit).TypeHandle);
    }
  }

  [global::Borland.Delphi.TUnitName("MvWorkPaperUnit")]
  public partial class TMvWorkPaperRow
  {
    /// <summary>
    /// Storage unit the row was built with. aPost is not kept; it is used only to compute
    /// FPostTypeStr.
    /// </summary>
    internal BaseAppStorageUnit.TBaseAppStorageUnit FAppStorageUnit;
    internal System.String FHeader;
    internal MvAuditStepModelsUnit.TStepMd FStepModel;
    /// <summary>
    /// Computed once in the constructor, and left null when no step model was given.
    /// </summary>
    internal System.String FPostTypeStr;
    internal MvAuditStepModelsUnit.TWhen FWhen;
    /// <summary>
    /// Computed from FWhen in the constructor. Setting When later does not refresh it, so the two
    /// match only if WhenText is set as well.
    /// </summary>
    internal System.String FWhenText;
    /// <summary>
    /// A null step model or a null When is accepted; the matching cached text is then left null.
    /// </summary>
    public TMvWorkPaperRow(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, System.String aPost, System.String aHeader, MvAuditStepModelsUnit.TStepMd aStepModel, MvAuditStepModelsUnit.TWhen aWhen)
    {
      FAppStorageUnit = AppStorageUnit;
      FHeader = aHeader;
      FStepModel = aStepModel;
      FWhen = aWhen;
      if (aStepModel != null)
        FPostTypeStr = MvAuditStepModelsUnit.TAuditStepHandler.GetPostTypeListText(AppStorageUnit, aPost, aStepModel);
      if (FWhen != null)
        FWhenText = MvAuditStepModelsUnit.TAuditStepHandler.FindWhenRef(AppStorageUnit, FWhen.WhenRef, 1).Value;
    }

    /// <summary>
    /// Inserts items for each selection query of StepRow starting at Index, pushing later entries
    /// down. Index is a value parameter, so the caller's index is unchanged. Example: with Index 5
    /// and two queries, the first linked to one matching work paper, query 0 goes to 5, its work
    /// paper to 6 and query 1 to 7.
    /// </summary>
    [global::Borland.Delphi.TMethod(4u)]
    public static void AddSelectionQueryAndReportInList(MetaTMvWorkPaperRow Self, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, Borland.Vcl.TObjectList List, System.Int32 Index, TMvWorkPaperRow StepRow, AptaSelectionTypesUnit.TAptaSelectionQueries Queries, TStepItemViewOption StepItemViewOption)
    {
      WordProcessorModelUnit.TWordProcessorModel wpModel;
      AuditStorageUnit.TAuditStorageUnit storage = (AuditStorageUnit.TAuditStorageUnit)AppStorageUnit;
      // Only the two selection-query view options add anything. Any other option returns without
      // touching List.
      if ((StepItemViewOption != TStepItemViewOption.sivoStepSelectionQuery) && (StepItemViewOption != TStepItemViewOption.sivoStepSelectionQueryAndReport))
        return;
      System.Int32 lastQueryIndex;
      AptaSelectionTypesUnit.TAptaSelectionQuery query;
      System.Int32 queryIndex;
      System.Int32 lastWpIndex;
      System.String reference;
      System.Int32 wpIndex;
      AuditWpAttributeUnit.TAuditWpAttribute wpAttribute;
      lastQueryIndex = Queries.Count - 1;
      queryIndex = 0;
      if (lastQueryIndex >= queryIndex)
      {
        lastQueryIndex += 1;
        do
        {
          query = Queries.get_Items(queryIndex);
          List.Insert(Index, new TMvWorkPaperStepItem(StepRow, query, null, ""));
          Index += 1;
          if (StepItemViewOption == TStepItemViewOption.sivoStepSelectionQueryAndReport)
          {
            // The wp-guid attribute links the query to a template document. When it is empty or
            // missing, no work-paper items are added for this query.
            reference = query.Attributes.get_Attribute("wp-guid");
            if (!System.String.IsNullOrEmpty(reference))
            {
              // Every work paper in storage is scanned. Each one whose template document guid
              // equals the reference and which is not connected to the template gets its own item,
              // in model order.
              lastWpIndex = ((TorvaVio.TMEPModelManager)storage.WpModelManager).ModelsCount - 1;
              wpIndex = 0;
              if (lastWpIndex >= wpIndex)
              {
                lastWpIndex += 1;
                do
                {
                  wpModel = storage.WpModelManager.get_Models(wpIndex);
                  wpAttribute = AuditWpRoutinesUnit.TWpRoutines.GetWpAttribute(wpModel);
                  // A null template guid becomes empty and so never equals the non-empty
                  // reference.
                  if ((System.String.Equals(wpAttribute.TemplateDocIdGuid ?? "", reference)) && !(AuditWpRoutinesUnit.TWpRoutines.IsWpConnectedToTemplate(wpModel)))
                  {
                    List.Insert(Index, new TMvWorkPaperStepItem(StepRow, query, wpModel, wpAttribute.Reference));
                    Index += 1;
                  }
                  wpIndex += 1;
                }
                while (wpIndex != lastWpIndex);
              }
            }
          }
          queryIndex += 1;
        }
        while (queryIndex != lastQueryIndex);
      }
    }

    /// <summary>
    /// aStepModel must not be null, since its When count is read first. A null or empty aWhenRef
    /// selects every When; otherwise only Whens with exactly that WhenRef are added. Each chosen
    /// When gets a new row item with no query, no work paper and the When's Referens, followed by
    /// its selection-query items.
    /// </summary>
    [global::Borland.Delphi.TMethod(4u)]
    public static void AddInList(MetaTMvWorkPaperRow Self, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, Borland.Vcl.TObjectList aList, System.Int32 aIndex, System.String aPost, System.String aHeader, MvAuditStepModelsUnit.TStepMd aStepModel, TStepItemViewOption aStepItemViewOption, System.String aWhenRef)
    {
      TMvWorkPaperRow wit;
      System.Int32 whenIndex;
      System.Int32 lastWhenIndex;
      lastWhenIndex = aStepModel.WhenListCount() - 1;
      whenIndex = 0;
      if (lastWhenIndex >= whenIndex)
      {
        lastWhenIndex += 1;
        do
        {
          if (System.String.IsNullOrEmpty(aWhenRef) || (System.String.Equals(aStepModel[whenIndex].WhenRef ?? "", aWhenRef)))
          {
            // Each row is inserted at the same aIndex, so the block for a later When lands before
            // the earlier ones. With Whens A then B, each with one query, the list reads B, B's
            // query, A, A's query from aIndex.
            wit = new TMvWorkPaperRow(AppStorageUnit, aPost, aHeader, aStepModel, aStepModel[whenIndex]);
            aList.Insert(aIndex, new TMvWorkPaperStepItem(wit, null, null, aStepModel[whenIndex].Referens));
            AddSelectionQueryAndReportInList(MetaTMvWorkPaperRow.Instance, AppStorageUnit, aList, aIndex + 1, wit, aStepModel.SelectionQueries, aStepItemViewOption);
          }
          whenIndex += 1;
        }
        while (whenIndex != lastWhenIndex);
      }
    }

    /// <summary>
    /// Header and the other read-only properties return the values stored by the constructor.
    /// </summary>
    [global::System.ComponentModel.BrowsableAttribute(false)]
    public System.String Header
    {
      get
      {
        System.String result = default(System.String);
        result = FHeader;
        return result;
      }
    }

    [global::System.ComponentModel.BrowsableAttribute(false)]
    public MvAuditStepModelsUnit.TStepMd StepModel
    {
      get
      {
        MvAuditStepModelsUnit.TStepMd result = default(MvAuditStepModelsUnit.TStepMd);
        result = FStepModel;
        return result;
      }
    }

    [global::System.ComponentModel.BrowsableAttribute(false)]
    public MvAuditStepModelsUnit.TWhen When
    {
      get
      {
        MvAuditStepModelsUnit.TWhen result = default(MvAuditStepModelsUnit.TWhen);
        result = FWhen;
        return result;
      }
      // Only the When is replaced; WhenText and PostTypeStr are not recalculated.
      set
      {
        FWhen = value;
      }
    }

    [global::System.ComponentModel.BrowsableAttribute(false)]
    public System.String WhenText
    {
      get
      {
        System.String result = default(System.String);
        result = FWhenText;
        return result;
      }
      set
      {
        FWhenText = value;
      }
    }

    [global::System.ComponentModel.BrowsableAttribute(false)]
    public System.String PostTypeStr
    {
      get
      {
        System.String result = default(System.String);
        result = FPostTypeStr;
        return result;
      }
    }
    public void Free()
    {
      Borland.Delphi.TObjectHelper.Free(this);
    }

    [return: global::Borland.Delphi.TAliasType(typeof(Borland.Delphi.TMetaClass))]
    public Borland.Delphi.TMetaClass ClassType()
    {
      return Borland.Delphi.TObjectHelper.ClassType(this);
    }

    [global::Borland.Delphi.TMethod(4u)]
    public static System.String ClassName(MetaTMvWorkPaperRow Self)
    {
      return Borland.Delphi.TObjectHelper.ClassName((Borland.Delphi.TMetaClass)Self);
    }

    [global::Borland.Delphi.TMethod(4u)]
    public static System.Boolean ClassNameIs(MetaTMvWorkPaperRow Self, [System.Runtime.InteropServices.InAttribute()]System.String Name)
    {
      return Borland.Delphi.TObjectHelper.ClassNameIs((Borland.Delphi.TMetaClass)Self, Name);
    }

    [global::Borland.Delphi.TMethod(4u)]
    [return: global::Borland.Delphi.TAliasType(typeof(Borland.Delphi.TMetaClass))]
    public static Borland.Delphi.TMetaClass ClassParent(MetaTMvWorkPaperRow Self)
    {
      return Borland.Delphi.TObjectHelper.ClassParent((Borland.Delphi.TMetaClass)Self);
    }

    [global::Borland.Delphi.TMethod(4u)]
    public static System.Type ClassInfo(MetaTMvWorkPaperRow Self)
    {
      return Borland.Delphi.TObjectHelper.ClassInfo((Borland.Delphi.TMetaClass)Self);
    }

    [global::Borland.Delphi.TMethod(4u)]
    public static System.Boolean InheritsFrom(MetaTMvWorkPaperRow Self, Borland.Delphi.TMetaClass AClass)
    {
      return Borland.Delphi.TObjectHelper.InheritsFrom((Borland.Delphi.TMetaClass)Self, AClass);
    }

    [global::Borland.Delphi.TMethod(4u)]
    public static System.Reflection.MemberInfo MethodAddress(MetaTMvWorkPaperRow Self, [System.Runtime.InteropServices.InAttribute()]System.String AName)
    {
      return Borland.Delphi.TObjectHelper.MethodAddress((Borland.Delphi.TMetaClass)Self, AName);
    }

    [global::Borland.Delphi.TMethod(4u)]
    public static System.String MethodName(MetaTMvWorkPaperRow Self, System.Reflection.MemberInfo ACode)
    {
      return Borland.Delphi.TObjectHelper.MethodName((Borland.Delphi.TMetaClass)Self, ACode);
    }
    public System.Object FieldAddress([System.Runtime.InteropServices.InAttribute()]System.String AName)
    {
      return Borland.Delphi.TObjectHelper.FieldAddress(this, AName);
    }
    public void Dispatch(ref System.Object Message)
    {
      Borland.Delphi.TObjectHelper.Dispatch(this, ref Message);
    }

    /// <summary>
    /// Runs the MvWorkPaperUnit unit class constructor before this type is used.
    /// </summary>
    static TMvWorkPaperRow()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(MvWorkPaperUnit.Units.MvWorkPaperUnit).TypeHandle);
    }
  }
}
