/*
 * Defines, for many row, data, list and manager classes, a nested singleton object that records
 * the outer class's runtime type handle and creates new instances of that class through a method
 * named __n44d8890f883820620ec58307. Each nested type's static constructor builds its single
 * instance, stores it in a static field, and then forces the outer class's own static constructor
 * to run. Nested types that derive from another nested type also set FClassParent to the singleton
 * held in that base type's static field, so the objects form a chain that follows the outer
 * classes' inheritance. Some creation methods override a base signature, so a call through a
 * base-typed reference still builds the derived class, while others are declared virtual in the
 * nested type itself. Three manager objects also report a kind string, and one of them gets its
 * string by asking another.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace RowFrameFactoryUnit { 

  // >>TRowFrameInfo
  internal partial class TRowFrameInfo {
    [CLSCompliant(false), ComVisible(false)]
    public partial class cn:Borland.Delphi.__na21253d601aa31a4612b438b {
      /// <summary>
      /// Stores the enclosing TRowFrameInfo's runtime type handle in the inherited
      /// FInstanceTypeHandle. This type derives from __na21253d601aa31a4612b438b rather than from
      /// another nested row type, so it sets no FClassParent.
      /// </summary>
      public cn()  {
        this.FInstanceTypeHandle = typeof(RowFrameFactoryUnit.TRowFrameInfo).TypeHandle;
      }
      /// <summary>
      /// Runs once, before the first construction of cn or first read of its static fields. It
      /// stores the single instance in qy before running TRowFrameInfo's own type initializer, so
      /// any code in that initializer that reads qy finds it already set.
      /// </summary>
      static cn() {
        RowFrameFactoryUnit.TRowFrameInfo.cn.
          qy = new RowFrameFactoryUnit.TRowFrameInfo.cn();
        // RunClassConstructor runs the type initializer only if it has not already run, so
        // reaching this line again after TRowFrameInfo is initialized does not run that
        // initializer a second time.
        RuntimeHelpers.RunClassConstructor(typeof(RowFrameFactoryUnit.TRowFrameInfo).
          TypeHandle);
      }
      /// <summary>
      /// Passes the row class value and the frame class value unchanged to a new TRowFrameInfo and
      /// returns it typed as object, so callers must cast. Nothing is cached, and each call yields
      /// a distinct instance.
      /// </summary>
      public virtual object 
        __n44d8890f883820620ec58307(CustomVisualRows.TCustomVisualRow.s aRowClass, [Borland.Delphi.TAliasTypeAttribute(typeof(Borland.Vcl.TCustomFrame.__nff18e4c0f1c56ea513fc06a7))] Borland.Vcl.TCustomFrame.__nff18e4c0f1c56ea513fc06a7 aFrameClass) {
        object @as = new RowFrameFactoryUnit.TRowFrameInfo(aRowClass,aFrameClass);
        return @as;
      }
    }
  }
}

namespace CashFlowVisualRows {
  #region TCashFlowVisualManualEntryRow
  // >>TCashFlowVisualManualEntryRow
  [Borland.Delphi.TUnitName("CashFlowVisualRows")]
  public partial class TCashFlowVisualManualEntryRow : TCashFlowVisualContentRow {
    [CLSCompliant(false), ComVisible(false)]
    public partial class co:TCashFlowVisualContentRow.cm {
      /// <summary>
      /// The base constructor cm() runs before this body, so whatever handle it stored is replaced
      /// here. After construction the handle names TCashFlowVisualManualEntryRow.
      /// </summary>
      public co()  {
        this.FInstanceTypeHandle = typeof(CashFlowVisualRows.TCashFlowVisualManualEntryRow).TypeHandle;
        // Reading cm's static field qx makes C# run cm's static initialization first if it has not
        // run yet, so the parent link is taken after that setup.
        this.FClassParent = TCashFlowVisualContentRow.cm.
          qx;
      }
      /// <summary>
      /// Creates the one co instance kept in qz. The constructor it calls also touches cm.qx, so
      /// cm's static setup runs before qz is assigned.
      /// </summary>
      static co() {
        CashFlowVisualRows.TCashFlowVisualManualEntryRow.co.
          qz = new CashFlowVisualRows.TCashFlowVisualManualEntryRow.co();
        RuntimeHelpers.RunClassConstructor(typeof(CashFlowVisualRows.TCashFlowVisualManualEntryRow).
          TypeHandle);
      }
      /// <summary>
      /// The DefaultParameterValue attribute records true as the metadata default for aVisible. The
      /// row manager, the data row and the flag all go unchanged to the row's constructor.
      /// </summary>
      public virtual object 
        __n44d8890f883820620ec58307([In] CustomVisualRows.TCustomVisualRowManager aRowmanager, [In] CustomDataRows.TCustomDataRow aRow, [DefaultParameterValue(true)] bool aVisible) {
        object @as = new CashFlowVisualRows.TCashFlowVisualManualEntryRow(aRowmanager,aRow,aVisible);
        return @as;
      }
    }
  }
  #endregion TCashFlowVisualManualEntryRow
}

namespace CashFlowRows {
  #region TCashFlowRow
  // >>TCashFlowRow
  [Borland.Delphi.TUnitName("CashFlowRows")]
  public partial class TCashFlowRow : CustomRuntimeRows.TCustomRuntimeDataRow {
    [CLSCompliant(false), ComVisible(false)]
    public partial class cp:CustomRuntimeRows.TCustomRuntimeDataRow.cq {
      /// <summary>
      /// The body runs after cq(), so the TCustomRuntimeDataRow handle that cq() stores is
      /// overwritten here with TCashFlowRow's.
      /// </summary>
      public cp()  {
        this.FInstanceTypeHandle = typeof(CashFlowRows.TCashFlowRow).TypeHandle;
        // By the time rb is read, cq's static constructor has stored its singleton in it, because
        // C# runs that constructor before cq is first constructed and before its fields are first
        // read. TDataRow's nested object links to this same rb.
        this.FClassParent = CustomRuntimeRows.TCustomRuntimeDataRow.cq.
          rb;
      }
      static cp() {
        CashFlowRows.TCashFlowRow.cp.
          ra = new CashFlowRows.TCashFlowRow.cp();
        RuntimeHelpers.RunClassConstructor(typeof(CashFlowRows.TCashFlowRow).
          TypeHandle);
      }
      /// <summary>
      /// Overrides the creator in TCustomRuntimeDataRow.cq. Calling it on ra through a cq-typed
      /// reference still builds a TCashFlowRow, while calling it on cq's own rb builds a plain
      /// TCustomRuntimeDataRow.
      /// </summary>
      public override object 
        __n44d8890f883820620ec58307(RowUnit.TRowManager aRowManager) {
        object @as = new CashFlowRows.TCashFlowRow(aRowManager);
        return @as;
      }
    }
  }
  #endregion TCashFlowRow
}

namespace CustomRuntimeRows {
  #region TCustomRuntimeDataRow
  // >>TCustomRuntimeDataRow
  [Borland.Delphi.TUnitName("CustomRuntimeRows")]
  public partial class TCustomRuntimeDataRow : CustomDataRows.TCustomDataRow {
    [CLSCompliant(false), ComVisible(false)]
    public partial class cq:CustomDataRows.TCustomDataRow.v {
      /// <summary>
      /// Base for cp and cv. Their constructors run this body first, so each one replaces both
      /// values set here with its own.
      /// </summary>
      public cq()  {
        this.FInstanceTypeHandle = typeof(CustomRuntimeRows.TCustomRuntimeDataRow).TypeHandle;
        this.FClassParent = CustomDataRows.TCustomDataRow.v.
          og;
      }
      static cq() {
        // rb serves as the FClassParent of both cp and cv, so those two singletons share one
        // parent object.
        CustomRuntimeRows.TCustomRuntimeDataRow.cq.
          rb = new CustomRuntimeRows.TCustomRuntimeDataRow.cq();
        RuntimeHelpers.RunClassConstructor(typeof(CustomRuntimeRows.TCustomRuntimeDataRow).
          TypeHandle);
      }
      /// <summary>
      /// Overrides the creator of TCustomDataRow.v with the same single row-manager parameter. This
      /// is the signature that cp, cv and the template row creators also override.
      /// </summary>
      public override object 
        __n44d8890f883820620ec58307(RowUnit.TRowManager aRowManager) {
        object @as = new CustomRuntimeRows.TCustomRuntimeDataRow(aRowManager);
        return @as;
      }
    }
  }
  #endregion TCustomRuntimeDataRow
}

namespace CashFlowRows {
  #region TCFData
  // >>TCFData
  [Borland.Delphi.TUnitName("CashFlowRows")]
  public partial class TCFData : RowAccountUnit.IAccountIntervalInfoListOwner, AccountIntervalUnit.IIntervalInfoListOwner {
    [CLSCompliant(false), ComVisible(false)]
    public partial class cr:Borland.Delphi.__na21253d601aa31a4612b438b {
      /// <summary>
      /// cr is the base of the nested types for TCFHeaderData, TCFHeaderSumData,
      /// TCFManualEntryData, TCFChangeData, TCFAdditionalData and TCFAccountsData. Their
      /// constructors run this body first, so the TCFData handle set here is replaced in each of
      /// them.
      /// </summary>
      public cr()  {
        this.FInstanceTypeHandle = typeof(CashFlowRows.TCFData).TypeHandle;
      }
      static cr() {
        // rc is the parent that six derived nested types read. It is assigned here before
        // TCFData's type initializer is forced to run.
        CashFlowRows.TCFData.cr.
          rc = new CashFlowRows.TCFData.cr();
        RuntimeHelpers.RunClassConstructor(typeof(CashFlowRows.TCFData).
          TypeHandle);
      }
      /// <summary>
      /// Builds TCFData around the given data row and returns it as object. The shown code passes
      /// aRow through without checking it.
      /// </summary>
      public virtual object 
        __n44d8890f883820620ec58307(CustomDataRows.TCustomDataRow aRow) {
        object @as = new CashFlowRows.TCFData(aRow);
        return @as;
      }
    }
  }
  #endregion TCFData
}

namespace AccountRowIntervalUnit {
  #region TRowAccountInterval
  // >>TRowAccountInterval
  [Borland.Delphi.TUnitName("AccountRowIntervalUnit")]
  public partial class TRowAccountInterval : AccountRowManagerTypes.TBaseRowAccountInterval, RowAccountUnit.IAccountIntervalInfoListOwner, AccountIntervalUnit.IIntervalInfoListOwner, System.IDisposable {
    [CLSCompliant(false), ComVisible(false)]
    public partial class cs:AccountRowManagerTypes.TBaseRowAccountInterval.j {
      /// <summary>
      /// As in the other derived nested types, the base constructor j() runs before this body, so
      /// the handle assigned here is the final one.
      /// </summary>
      public cs()  {
        this.FInstanceTypeHandle = typeof(AccountRowIntervalUnit.TRowAccountInterval).TypeHandle;
        this.FClassParent = AccountRowManagerTypes.TBaseRowAccountInterval.j.
          nu;
      }
      static cs() {
        AccountRowIntervalUnit.TRowAccountInterval.cs.
          rd = new AccountRowIntervalUnit.TRowAccountInterval.cs();
        RuntimeHelpers.RunClassConstructor(typeof(AccountRowIntervalUnit.TRowAccountInterval).
          TypeHandle);
      }
      /// <summary>
      /// aRedirectAttributeNotify carries a DefaultParameterValue of null. Whatever value the
      /// caller gives, including null, is passed straight to the constructor.
      /// </summary>
      public virtual object 
        __n44d8890f883820620ec58307([DefaultParameterValue(null)] RowAttributeUnit.TRowAttributeNotifier aRedirectAttributeNotify) {
        object @as = new AccountRowIntervalUnit.TRowAccountInterval(aRedirectAttributeNotify);
        return @as;
      }
    }
  }
  #endregion TRowAccountInterval
}

namespace ChartOfAccountsUnit {
  #region TChartOfAccount
  // >>TChartOfAccount
  [Borland.Delphi.TUnitName("ChartOfAccountsUnit")]
  public partial class TChartOfAccount : System.IDisposable {
    [ComVisible(false), CLSCompliant(false)]
    public partial class ct:Borland.Delphi.__na21253d601aa31a4612b438b {
      public ct()  {
        // Sets only the type handle. Like cn, this type sits directly on
        // __na21253d601aa31a4612b438b, so it has no FClassParent.
        this.FInstanceTypeHandle = typeof(ChartOfAccountsUnit.TChartOfAccount).TypeHandle;
      }
      static ct() {
        ChartOfAccountsUnit.TChartOfAccount.ct.
          re = new ChartOfAccountsUnit.TChartOfAccount.ct();
        RuntimeHelpers.RunClassConstructor(typeof(ChartOfAccountsUnit.TChartOfAccount).
          TypeHandle);
      }
      /// <summary>
      /// Passes aId to the TChartOfAccount constructor unchanged. This method applies no check for
      /// null, empty or duplicate identifiers.
      /// </summary>
      public virtual object 
        __n44d8890f883820620ec58307(string aId) {
        object @as = new ChartOfAccountsUnit.TChartOfAccount(aId);
        return @as;
      }
    }
  }
  #endregion TChartOfAccount
}

namespace AccountRowIntervalUnit {
  #region TRowAccountIntervalList
  // >>TRowAccountIntervalList
  [Borland.Delphi.TUnitName("AccountRowIntervalUnit")]
  public partial class TRowAccountIntervalList : System.IDisposable {
    [ComVisible(false), CLSCompliant(false)]
    public partial class cu:Borland.Delphi.__na21253d601aa31a4612b438b {
      public cu()  {
        this.FInstanceTypeHandle = typeof(AccountRowIntervalUnit.TRowAccountIntervalList).
          TypeHandle;
      }
      static cu() {
        AccountRowIntervalUnit.TRowAccountIntervalList.cu.
          rf = new AccountRowIntervalUnit.TRowAccountIntervalList.cu();
        RuntimeHelpers.RunClassConstructor(typeof(AccountRowIntervalUnit.TRowAccountIntervalList).
          TypeHandle);
      }
      /// <summary>
      /// aOwner is typed as object, so any reference is accepted here. The optional notifier
      /// defaults to null in metadata, and both values are forwarded as given.
      /// </summary>
      public virtual object 
        __n44d8890f883820620ec58307(object aOwner, [DefaultParameterValue(null)] RowAttributeUnit.TRowAttributeNotifier aRedirectAttributeNotify) {
        object @as = new AccountRowIntervalUnit.TRowAccountIntervalList(aOwner,aRedirectAttributeNotify);
        return @as;
      }
    }
  }
  #endregion TRowAccountIntervalList
}

namespace AccountRows {
  #region TDataRow
  // >>TDataRow
  [Borland.Delphi.TUnitName("AccountRows")]
  public partial class TDataRow : CustomRuntimeRows.TCustomRuntimeDataRow {
    [CLSCompliant(false), ComVisible(false)]
    public partial class cv:CustomRuntimeRows.TCustomRuntimeDataRow.cq {
      /// <summary>
      /// Builds the nested object for TDataRow. Its base cq() runs first, and this body then
      /// overwrites the handle.
      /// </summary>
      public cv()  {
        this.FInstanceTypeHandle = typeof(AccountRows.TDataRow).TypeHandle;
        // Points at the same rb object as TCashFlowRow's cp, because both outer classes derive
        // from TCustomRuntimeDataRow.
        this.FClassParent = CustomRuntimeRows.TCustomRuntimeDataRow.cq.
          rb;
      }
      static cv() {
        AccountRows.TDataRow.cv.
          rg = new AccountRows.TDataRow.cv();
        RuntimeHelpers.RunClassConstructor(typeof(AccountRows.TDataRow).
          TypeHandle);
      }
      /// <summary>
      /// Overrides cq's creator, so a cq-typed call made on rg produces an AccountRows.TDataRow.
      /// </summary>
      public override object 
        __n44d8890f883820620ec58307(RowUnit.TRowManager aRowManager) {
        object @as = new AccountRows.TDataRow(aRowManager);
        return @as;
      }
    }
  }
  #endregion TDataRow
}

namespace AccountRowIntervalUnit {
  #region TRowIntervalInfoList
  // >>TRowIntervalInfoList
  [Borland.Delphi.TUnitName("AccountRowIntervalUnit")]
  public partial class TRowIntervalInfoList : AccountIntervalUnit.TIntervalInfoList {
    [CLSCompliant(false), ComVisible(false)]
    public partial class cw:AccountIntervalUnit.TIntervalInfoList.__n283870205f72fecbcdaafcb7 {
      /// <summary>
      /// The parent read on the next statement, __nb235c1e93c71e7796b98d39c, is the same field that
      /// TCashFlowIntervalInfoList's dh reads, so both interval-list singletons link to one object.
      /// </summary>
      public cw()  {
        this.FInstanceTypeHandle = typeof(AccountRowIntervalUnit.TRowIntervalInfoList).
          TypeHandle;
        this.FClassParent = AccountIntervalUnit.TIntervalInfoList.__n283870205f72fecbcdaafcb7.
          __nb235c1e93c71e7796b98d39c;
      }
      static cw() {
        AccountRowIntervalUnit.TRowIntervalInfoList.cw.
          rh = new AccountRowIntervalUnit.TRowIntervalInfoList.cw();
        RuntimeHelpers.RunClassConstructor(typeof(AccountRowIntervalUnit.TRowIntervalInfoList).
          TypeHandle);
      }
      /// <summary>
      /// aOwnsObjects defaults to true in metadata. The flag and the owning interval are forwarded
      /// unchanged.
      /// </summary>
      public virtual object 
        __n44d8890f883820620ec58307(AccountRowIntervalUnit.TRowAccountInterval aOwner, [DefaultParameterValue(true)] bool aOwnsObjects) {
        object @as = new AccountRowIntervalUnit.TRowIntervalInfoList(aOwner,aOwnsObjects);
        return @as;
      }
    }
  }
  #endregion TRowIntervalInfoList
}

namespace TemplateAccountRows {
  #region TTemplateDataRow
  // >>TTemplateDataRow
  [Borland.Delphi.TUnitName("TemplateAccountRows")]
  public partial class TTemplateDataRow : CustomTemplateRows.TCustomTemplateDataRow {
    [CLSCompliant(false), ComVisible(false)]
    public partial class cx:CustomTemplateRows.TCustomTemplateDataRow.ax {
      /// <summary>
      /// Sets the TTemplateDataRow handle after ax() has run. The parent field pj is also read by
      /// TTemplateCashFlowRow's dn.
      /// </summary>
      public cx()  {
        this.FInstanceTypeHandle = typeof(TemplateAccountRows.TTemplateDataRow).TypeHandle;
        this.FClassParent = CustomTemplateRows.TCustomTemplateDataRow.ax.
          pj;
      }
      static cx() {
        TemplateAccountRows.TTemplateDataRow.cx.
          ri = new TemplateAccountRows.TTemplateDataRow.cx();
        RuntimeHelpers.RunClassConstructor(typeof(TemplateAccountRows.TTemplateDataRow).
          TypeHandle);
      }
      /// <summary>
      /// Overrides ax's creator with the shared row-manager signature, so a call through an
      /// ax-typed reference on ri builds a TTemplateDataRow.
      /// </summary>
      public override object 
        __n44d8890f883820620ec58307(RowUnit.TRowManager aRowManager) {
        object @as = new TemplateAccountRows.TTemplateDataRow(aRowManager);
        return @as;
      }
    }
  }
  #endregion TTemplateDataRow
}

namespace ChartOfAccountsUnit {
  #region TChartOfAccountList
  // >>TChartOfAccountList
  [Borland.Delphi.TUnitName("ChartOfAccountsUnit")]
  public partial class TChartOfAccountList : Borland.Vcl.TObjectList {
    [ComVisible(false), CLSCompliant(false)]
    public partial class cy:Borland.Vcl.TObjectList.__nbc038c68219c841419d8eb42 {
      /// <summary>
      /// Replaces, after the TObjectList nested base constructor has run, the handle with
      /// TChartOfAccountList's.
      /// </summary>
      public cy()  {
        this.FInstanceTypeHandle = typeof(ChartOfAccountsUnit.TChartOfAccountList).TypeHandle;
        this.FClassParent = Borland.Vcl.TObjectList.__nbc038c68219c841419d8eb42.
          __nb235c1e93c71e7796b98d39c;
      }
      static cy() {
        ChartOfAccountsUnit.TChartOfAccountList.cy.
          rj = new ChartOfAccountsUnit.TChartOfAccountList.cy();
        RuntimeHelpers.RunClassConstructor(typeof(ChartOfAccountsUnit.TChartOfAccountList).
          TypeHandle);
      }
      /// <summary>
      /// Hands the owning data row to the new list unchanged.
      /// </summary>
      public virtual object 
        __n44d8890f883820620ec58307(CustomDataRows.TCustomDataRow aOwner) {
        object @as = new ChartOfAccountsUnit.TChartOfAccountList(aOwner);
        return @as;
      }
    }
  }
  #endregion TChartOfAccountList
}

namespace TemplateAccountRows {
  #region TTemplateDataRowManager
  // >>TTemplateDataRowManager
  [Borland.Delphi.TUnitName("TemplateAccountRows")]
  public partial class TTemplateDataRowManager : CustomTemplateRows.TCustomTemplateDataRowManager {
    [ComVisible(false), CLSCompliant(false)]
    public partial class cz:CustomTemplateRows.TCustomTemplateDataRowManager.ay {
      /// <summary>
      /// The parent pk read on the next statement is shared with TTemplateCashFlowRowManager's dm,
      /// because both managers derive from TCustomTemplateDataRowManager.
      /// </summary>
      public cz()  {
        this.FInstanceTypeHandle = typeof(TemplateAccountRows.TTemplateDataRowManager).
          TypeHandle;
        this.FClassParent = CustomTemplateRows.TCustomTemplateDataRowManager.ay.
          pk;
      }
      static cz() {
        TemplateAccountRows.TTemplateDataRowManager.cz.
          rk = new TemplateAccountRows.TTemplateDataRowManager.cz();
        RuntimeHelpers.RunClassConstructor(typeof(TemplateAccountRows.TTemplateDataRowManager).
          TypeHandle);
      }
      public virtual object 
        __n44d8890f883820620ec58307() {
        object @as = new TemplateAccountRows.TTemplateDataRowManager();
        return @as;
      }
      /// <summary>
      /// Overrides ay's kind query with a constant, so each call on rk returns "account".
      /// </summary>
      public override string GetRMKind() {
        string @as = "account";
        return @as;
      }
    }
  }
  #endregion TTemplateDataRowManager

  #region TCOAIntervalInfoList
  // >>TCOAIntervalInfoList
  [Borland.Delphi.TUnitName("TemplateAccountRows")]
  public partial class TCOAIntervalInfoList : System.IDisposable {
    [ComVisible(false), CLSCompliant(false)]
    public partial class da:Borland.Delphi.__na21253d601aa31a4612b438b {
      /// <summary>
      /// A plain nested type with no parent link. Its creator takes no arguments.
      /// </summary>
      public da()  {
        this.FInstanceTypeHandle = typeof(TemplateAccountRows.TCOAIntervalInfoList).TypeHandle;
      }
      static da() {
        TemplateAccountRows.TCOAIntervalInfoList.da.
          rl = new TemplateAccountRows.TCOAIntervalInfoList.da();
        RuntimeHelpers.RunClassConstructor(typeof(TemplateAccountRows.TCOAIntervalInfoList).
          TypeHandle);
      }
      public virtual object 
        __n44d8890f883820620ec58307() {
        // Builds a TCOAIntervalInfoList with the parameterless constructor. Each call returns a
        // new object.
        object @as = new TemplateAccountRows.TCOAIntervalInfoList();
        return @as;
      }
    }
  }
  #endregion TCOAIntervalInfoList
}

namespace AccountRowIntervalUnit {
  // >>TModifyAccountHelpClass
  internal partial class TModifyAccountHelpClass {
    [CLSCompliant(false), ComVisible(false)]
    public partial class db:Borland.Delphi.__na21253d601aa31a4612b438b {
      public db()  {
        // Records the handle of TModifyAccountHelpClass, which is an internal class.
        this.FInstanceTypeHandle = typeof(AccountRowIntervalUnit.TModifyAccountHelpClass).
          TypeHandle;
      }
      static db() {
        AccountRowIntervalUnit.TModifyAccountHelpClass.db.
          rm = new AccountRowIntervalUnit.TModifyAccountHelpClass.db();
        RuntimeHelpers.RunClassConstructor(typeof(AccountRowIntervalUnit.TModifyAccountHelpClass).
          TypeHandle);
      }
      public virtual object 
        __n44d8890f883820620ec58307() {
        object @as = new AccountRowIntervalUnit.TModifyAccountHelpClass();
        return @as;
      }
    }
  }
}

namespace RowAccountUnit {
  #region TRowAccountNotifyData
  // >>TRowAccountNotifyData
  [Borland.Delphi.TUnitName("RowAccountUnit")]
  public partial class TRowAccountNotifyData {
    [ComVisible(false), CLSCompliant(false)]
    public partial class dc:Borland.Delphi.__na21253d601aa31a4612b438b {
      public dc()  {
        // Records the handle of TRowAccountNotifyData. Like the other types built directly on
        // __na21253d601aa31a4612b438b, it sets no parent.
        this.FInstanceTypeHandle = typeof(RowAccountUnit.TRowAccountNotifyData).TypeHandle;
      }
      static dc() {
        RowAccountUnit.TRowAccountNotifyData.dc.
          rn = new RowAccountUnit.TRowAccountNotifyData.dc();
        RuntimeHelpers.RunClassConstructor(typeof(RowAccountUnit.TRowAccountNotifyData).
          TypeHandle);
      }
      public virtual object 
        __n44d8890f883820620ec58307() {
        object @as = new RowAccountUnit.TRowAccountNotifyData();
        return @as;
      }
    }
  }
  #endregion TRowAccountNotifyData
}

namespace CashFlowRows {
  #region TCFHeaderData
  // >>TCFHeaderData
  [Borland.Delphi.TUnitName("CashFlowRows")]
  public partial class TCFHeaderData : TCFData {
    [CLSCompliant(false), ComVisible(false)]
    public partial class dd:TCFData.cr {
      /// <summary>
      /// Example: the first read of dd.ro runs dd's static constructor, which calls new dd(). That
      /// runs cr's static setup if it is still pending, then cr() stores the TCFData handle, and
      /// this body replaces it with the TCFHeaderData handle.
      /// </summary>
      public dd()  {
        this.FInstanceTypeHandle = typeof(CashFlowRows.TCFHeaderData).TypeHandle;
        // rc was already stored by cr's static constructor before cr's instance constructor first
        // ran, so this link is never read before it is assigned.
        this.FClassParent = TCFData.cr.
          rc;
      }
      static dd() {
        CashFlowRows.TCFHeaderData.dd.
          ro = new CashFlowRows.TCFHeaderData.dd();
        RuntimeHelpers.RunClassConstructor(typeof(CashFlowRows.TCFHeaderData).
          TypeHandle);
      }
      public virtual object 
        __n44d8890f883820620ec58307(CustomDataRows.TCustomDataRow aRow) {
        // Builds a TCFHeaderData around aRow, which is passed through unchanged.
        object @as = new CashFlowRows.TCFHeaderData(aRow);
        return @as;
      }
    }
  }
  #endregion TCFHeaderData

  #region TCFHeaderSumData
  // >>TCFHeaderSumData
  [Borland.Delphi.TUnitName("CashFlowRows")]
  public partial class TCFHeaderSumData : TCFData {
    [CLSCompliant(false), ComVisible(false)]
    public partial class de:TCFData.cr {
      /// <summary>
      /// Sets the same parent rc as dd, so header, header-sum and the other TCFData variants share
      /// one parent object.
      /// </summary>
      public de()  {
        this.FInstanceTypeHandle = typeof(CashFlowRows.TCFHeaderSumData).TypeHandle;
        this.FClassParent = TCFData.cr.
          rc;
      }
      static de() {
        CashFlowRows.TCFHeaderSumData.de.
          rp = new CashFlowRows.TCFHeaderSumData.de();
        RuntimeHelpers.RunClassConstructor(typeof(CashFlowRows.TCFHeaderSumData).
          TypeHandle);
      }
      public virtual object 
        __n44d8890f883820620ec58307(CustomDataRows.TCustomDataRow aRow) {
        // Builds a TCFHeaderSumData around the given data row.
        object @as = new CashFlowRows.TCFHeaderSumData(aRow);
        return @as;
      }
    }
  }
  #endregion TCFHeaderSumData

  #region TCFManualEntryData
  // >>TCFManualEntryData
  [Borland.Delphi.TUnitName("CashFlowRows")]
  public partial class TCFManualEntryData : TCFData, System.IDisposable {
    [CLSCompliant(false), ComVisible(false)]
    public partial class df:TCFData.cr {
      public df()  {
        // As with its siblings, this replaces the TCFData handle that cr() stored.
        this.FInstanceTypeHandle = typeof(CashFlowRows.TCFManualEntryData).TypeHandle;
        this.FClassParent = TCFData.cr.
          rc;
      }
      static df() {
        CashFlowRows.TCFManualEntryData.df.
          rq = new CashFlowRows.TCFManualEntryData.df();
        RuntimeHelpers.RunClassConstructor(typeof(CashFlowRows.TCFManualEntryData).
          TypeHandle);
      }
      public virtual object 
        __n44d8890f883820620ec58307(CustomDataRows.TCustomDataRow aRow) {
        // Builds a TCFManualEntryData, a class that also implements IDisposable. The caller of
        // this method receives that object as a plain object.
        object @as = new CashFlowRows.TCFManualEntryData(aRow);
        return @as;
      }
    }
  }
  #endregion TCFManualEntryData

  #region TCFChangeData
  // >>TCFChangeData
  [Borland.Delphi.TUnitName("CashFlowRows")]
  public partial class TCFChangeData : TCFData, System.IDisposable {
    [CLSCompliant(false), ComVisible(false)]
    public partial class dg:TCFData.cr {
      public dg()  {
        // cr() runs first and this body then overrides its handle. dr, which derives from this
        // type, later overrides the handle again.
        this.FInstanceTypeHandle = typeof(CashFlowRows.TCFChangeData).TypeHandle;
        this.FClassParent = TCFData.cr.
          rc;
      }
      static dg() {
        // rr becomes the FClassParent of TCFTemplateChangeData's dr.
        CashFlowRows.TCFChangeData.dg.
          rr = new CashFlowRows.TCFChangeData.dg();
        RuntimeHelpers.RunClassConstructor(typeof(CashFlowRows.TCFChangeData).
          TypeHandle);
      }
      public virtual object 
        __n44d8890f883820620ec58307(CustomDataRows.TCustomDataRow aRow) {
        object @as = new CashFlowRows.TCFChangeData(aRow);
        return @as;
      }
    }
  }
  #endregion TCFChangeData

  #region TCashFlowIntervalInfoList
  // >>TCashFlowIntervalInfoList
  [Borland.Delphi.TUnitName("CashFlowRows")]
  public partial class TCashFlowIntervalInfoList : AccountIntervalUnit.TIntervalInfoList {
    [CLSCompliant(false), ComVisible(false)]
    public partial class dh:AccountIntervalUnit.TIntervalInfoList.__n283870205f72fecbcdaafcb7 {
      public dh()  {
        // Mirrors cw: it uses the same base nested type and the same parent field, but records the
        // cash-flow list's handle instead.
        this.FInstanceTypeHandle = typeof(CashFlowRows.TCashFlowIntervalInfoList).TypeHandle;
        this.FClassParent = AccountIntervalUnit.TIntervalInfoList.__n283870205f72fecbcdaafcb7.
          __nb235c1e93c71e7796b98d39c;
      }
      static dh() {
        CashFlowRows.TCashFlowIntervalInfoList.dh.
          rs = new CashFlowRows.TCashFlowIntervalInfoList.dh();
        RuntimeHelpers.RunClassConstructor(typeof(CashFlowRows.TCashFlowIntervalInfoList).
          TypeHandle);
      }
      /// <summary>
      /// Marked protected internal, so only code in this assembly or in types derived from dh can
      /// call it. Its owner must be a TCFData.
      /// </summary>
      protected internal virtual object 
        __n44d8890f883820620ec58307(CashFlowRows.TCFData aOwner) {
        object @as = new CashFlowRows.TCashFlowIntervalInfoList(aOwner);
        return @as;
      }
    }
  }
  #endregion TCashFlowIntervalInfoList

  #region TCashFlowRowManager
  // >>TCashFlowRowManager
  [Borland.Delphi.TUnitName("CashFlowRows")]
  public partial class TCashFlowRowManager : CustomRuntimeRows.TCustomRuntimeDataRowManager, MainAccountListUnit.IMainAccountListObserver {
    [ComVisible(false), CLSCompliant(false)]
    public partial class di:CustomRuntimeRows.TCustomRuntimeDataRowManager.fo {
      public di()  {
        this.FInstanceTypeHandle = typeof(CashFlowRows.TCashFlowRowManager).TypeHandle;
        // tx is a static field of the runtime manager's nested type fo, and reading it triggers
        // that type's static setup if needed.
        this.FClassParent = CustomRuntimeRows.TCustomRuntimeDataRowManager.fo.
          tx;
      }
      static di() {
        CashFlowRows.TCashFlowRowManager.di.
          rt = new CashFlowRows.TCashFlowRowManager.di();
        RuntimeHelpers.RunClassConstructor(typeof(CashFlowRows.TCashFlowRowManager).
          TypeHandle);
      }
      /// <summary>
      /// Both collaborators, the main account list and the model manager, are forwarded unchanged
      /// to the manager's constructor.
      /// </summary>
      public virtual object 
        __n44d8890f883820620ec58307([In] MainAccountListUnit.IMainAccountList aAccountList, [In] DataModelTypes.IMEPModelManager aModelManager) {
        object @as = new CashFlowRows.TCashFlowRowManager(aAccountList,aModelManager);
        return @as;
      }
      /// <summary>
      /// Returns the constant "cashflow". TTemplateCashFlowRowManager's kind query calls this
      /// method on rt, so both managers report this value.
      /// </summary>
      public override string GetRMKind() {
        string @as = "cashflow";
        return @as;
      }
    }

    #region TReadEntry
    // >>TCashFlowRowManager.TReadEntry
    internal partial class TReadEntry : CustomRuntimeRows.TCustomRuntimeDataRowManager.TCustomReadEntry {
      [CLSCompliant(false), ComVisible(false)]
      public partial class ij:CustomRuntimeRows.TCustomRuntimeDataRowManager.TCustomReadEntry.iu {
        public ij()  {
          // Nested one level deeper, inside TCashFlowRowManager, but it follows the same pattern:
          // the handle names TReadEntry and the parent comes from iu.xa.
          this.FInstanceTypeHandle = typeof(CashFlowRows.TCashFlowRowManager.TReadEntry).
            TypeHandle;
          this.FClassParent = CustomRuntimeRows.TCustomRuntimeDataRowManager.TCustomReadEntry.iu.
            xa;
        }
        static ij() {
          CashFlowRows.TCashFlowRowManager.TReadEntry.ij.
            wr = new CashFlowRows.TCashFlowRowManager.TReadEntry.ij();
          RuntimeHelpers.RunClassConstructor(typeof(CashFlowRows.TCashFlowRowManager.TReadEntry).
            TypeHandle);
        }
        /// <summary>
        /// Overrides iu's creator, so a call through an iu-typed reference on wr builds this
        /// manager's TReadEntry from the XML index node and the storage metadata.
        /// </summary>
        public override object 
          __n44d8890f883820620ec58307(StorageXmlIndexUnit.IXMLEntryType aIndexNode, StorageTypes.TStorageMetaData MetaData) {
          object @as = new CashFlowRows.TCashFlowRowManager.TReadEntry(aIndexNode,MetaData);
          return @as;
        }
      }
    }
    #endregion TReadEntry

  }
  #endregion TCashFlowRowManager

  #region TAdditionalRows
  // >>TAdditionalRows
  [Borland.Delphi.TUnitName("CashFlowRows")]
  public partial class TAdditionalRows : System.IDisposable {
    [ComVisible(false), CLSCompliant(false)]
    public partial class dj:Borland.Delphi.__na21253d601aa31a4612b438b {
      public dj()  {
        this.FInstanceTypeHandle = typeof(CashFlowRows.TAdditionalRows).TypeHandle;
      }
      static dj() {
        CashFlowRows.TAdditionalRows.dj.
          ru = new CashFlowRows.TAdditionalRows.dj();
        RuntimeHelpers.RunClassConstructor(typeof(CashFlowRows.TAdditionalRows).
          TypeHandle);
      }
      /// <summary>
      /// Builds an empty TAdditionalRows with the parameterless constructor.
      /// </summary>
      public virtual object 
        __n44d8890f883820620ec58307() {
        object @as = new CashFlowRows.TAdditionalRows();
        return @as;
      }
    }

    #region TData
    // >>TAdditionalRows.TData
    public partial class TData {
      [CLSCompliant(false), ComVisible(false)]
      public partial class ik:Borland.Delphi.__na21253d601aa31a4612b438b {
        /// <summary>
        /// ik belongs to the nested TData class inside TAdditionalRows, so the handle it stores is
        /// that inner type's, not TAdditionalRows'.
        /// </summary>
        public ik()  {
          this.FInstanceTypeHandle = typeof(CashFlowRows.TAdditionalRows.TData).TypeHandle;
        }
        static ik() {
          CashFlowRows.TAdditionalRows.TData.ik.
            ws = new CashFlowRows.TAdditionalRows.TData.ik();
          RuntimeHelpers.RunClassConstructor(typeof(CashFlowRows.TAdditionalRows.TData).
            TypeHandle);
        }
        /// <summary>
        /// Both strings are forwarded as given. No check is made here for null, empty or repeated
        /// ids or captions.
        /// </summary>
        public virtual object 
          __n44d8890f883820620ec58307(string aId, string aCaption) {
          object @as = new CashFlowRows.TAdditionalRows.TData(aId,aCaption);
          return @as;
        }
      }
    }
    #endregion TData

  }
  #endregion TAdditionalRows

  #region TCFAdditionalData
  // >>TCFAdditionalData
  [Borland.Delphi.TUnitName("CashFlowRows")]
  public partial class TCFAdditionalData : TCFData, System.IDisposable {
    [CLSCompliant(false), ComVisible(false)]
    public partial class dl:TCFData.cr {
      public dl()  {
        // Follows the same pattern as the other TCFData variants: the TCFData handle is replaced
        // and the parent is set to cr's singleton rc.
        this.FInstanceTypeHandle = typeof(CashFlowRows.TCFAdditionalData).TypeHandle;
        this.FClassParent = TCFData.cr.
          rc;
      }
      static dl() {
        CashFlowRows.TCFAdditionalData.dl.
          rv = new CashFlowRows.TCFAdditionalData.dl();
        RuntimeHelpers.RunClassConstructor(typeof(CashFlowRows.TCFAdditionalData).
          TypeHandle);
      }
      public virtual object 
        __n44d8890f883820620ec58307(CustomDataRows.TCustomDataRow aRow) {
        object @as = new CashFlowRows.TCFAdditionalData(aRow);
        return @as;
      }
    }
  }
  #endregion TCFAdditionalData
}

namespace TemplateCashFlowRows {
  #region TTemplateCashFlowRowManager
  // >>TTemplateCashFlowRowManager
  [Borland.Delphi.TUnitName("TemplateCashFlowRows")]
  public partial class TTemplateCashFlowRowManager : CustomTemplateRows.TCustomTemplateDataRowManager {
    [ComVisible(false), CLSCompliant(false)]
    public partial class dm:CustomTemplateRows.TCustomTemplateDataRowManager.ay {
      public dm()  {
        // Shares its base nested type ay and its parent field pk with TTemplateDataRowManager's
        // cz.
        this.FInstanceTypeHandle = typeof(TemplateCashFlowRows.TTemplateCashFlowRowManager).
          TypeHandle;
        this.FClassParent = CustomTemplateRows.TCustomTemplateDataRowManager.ay.
          pk;
      }
      static dm() {
        TemplateCashFlowRows.TTemplateCashFlowRowManager.dm.
          rw = new TemplateCashFlowRows.TTemplateCashFlowRowManager.dm();
        RuntimeHelpers.RunClassConstructor(typeof(TemplateCashFlowRows.TTemplateCashFlowRowManager).
          TypeHandle);
      }
      public virtual object 
        __n44d8890f883820620ec58307() {
        object @as = new TemplateCashFlowRows.TTemplateCashFlowRowManager();
        return @as;
      }
      /// <summary>
      /// Delegates to the singleton rt, so this returns "cashflow" and stays equal to the runtime
      /// manager's kind. Reading rt first runs di's static setup if it has not run yet, which
      /// builds rt and also initializes TCashFlowRowManager.
      /// </summary>
      public override string GetRMKind() {
        string @as = CashFlowRows.TCashFlowRowManager.di.
          rt.GetRMKind();
        return @as;
      }
    }
  }
  #endregion TTemplateCashFlowRowManager

  #region TTemplateCashFlowRow
  // >>TTemplateCashFlowRow
  [Borland.Delphi.TUnitName("TemplateCashFlowRows")]
  public partial class TTemplateCashFlowRow : CustomTemplateRows.TCustomTemplateDataRow {
    [CLSCompliant(false), ComVisible(false)]
    public partial class dn:CustomTemplateRows.TCustomTemplateDataRow.ax {
      public dn()  {
        // Links to the same pj parent as TTemplateDataRow's cx, because both outer classes derive
        // from TCustomTemplateDataRow.
        this.FInstanceTypeHandle = typeof(TemplateCashFlowRows.TTemplateCashFlowRow).TypeHandle;
        this.FClassParent = CustomTemplateRows.TCustomTemplateDataRow.ax.
          pj;
      }
      static dn() {
        TemplateCashFlowRows.TTemplateCashFlowRow.dn.
          rx = new TemplateCashFlowRows.TTemplateCashFlowRow.dn();
        RuntimeHelpers.RunClassConstructor(typeof(TemplateCashFlowRows.TTemplateCashFlowRow).
          TypeHandle);
      }
      /// <summary>
      /// Overrides ax's creator, so the same row-manager call made on rx builds a
      /// TTemplateCashFlowRow.
      /// </summary>
      public override object 
        __n44d8890f883820620ec58307(RowUnit.TRowManager aRowManager) {
        object @as = new TemplateCashFlowRows.TTemplateCashFlowRow(aRowManager);
        return @as;
      }
    }
  }
  #endregion TTemplateCashFlowRow

  #region TCFTemplateAccountsData
  // >>TCFTemplateAccountsData
  [Borland.Delphi.TUnitName("TemplateCashFlowRows")]
  public partial class TCFTemplateAccountsData : CashFlowRows.TCFAccountsData {
    [CLSCompliant(false), ComVisible(false)]
    public partial class dp:CashFlowRows.TCFAccountsData.dq {
      /// <summary>
      /// Example: new dp() runs cr(), then dq(), then this body. The handle ends as
      /// TCFTemplateAccountsData's, and FClassParent, set to cr.rc by dq(), is replaced by dq.rz on
      /// the next statement.
      /// </summary>
      public dp()  {
        this.FInstanceTypeHandle = typeof(TemplateCashFlowRows.TCFTemplateAccountsData).TypeHandle;
        this.FClassParent = CashFlowRows.TCFAccountsData.dq.
          rz;
      }
      static dp() {
        TemplateCashFlowRows.TCFTemplateAccountsData.dp.
          ry = new TemplateCashFlowRows.TCFTemplateAccountsData.dp();
        RuntimeHelpers.RunClassConstructor(typeof(TemplateCashFlowRows.TCFTemplateAccountsData).
          TypeHandle);
      }
      public virtual object 
        __n44d8890f883820620ec58307(CustomDataRows.TCustomDataRow aRow) {
        object @as = new TemplateCashFlowRows.TCFTemplateAccountsData(aRow);
        return @as;
      }
    }
  }
  #endregion TCFTemplateAccountsData
}

namespace CashFlowRows {
  #region TCFAccountsData
  // >>TCFAccountsData
  [Borland.Delphi.TUnitName("CashFlowRows")]
  public partial class TCFAccountsData : TCFData, System.IDisposable {
    [CLSCompliant(false), ComVisible(false)]
    public partial class dq:TCFData.cr {
      /// <summary>
      /// Base for dp. Its handle and its parent rc are both overwritten when a dp is constructed.
      /// </summary>
      public dq()  {
        this.FInstanceTypeHandle = typeof(CashFlowRows.TCFAccountsData).TypeHandle;
        this.FClassParent = TCFData.cr.
          rc;
      }
      static dq() {
        // rz is the parent link of TCFTemplateAccountsData's dp, and it is assigned before
        // TCFAccountsData's type initializer is forced to run.
        CashFlowRows.TCFAccountsData.dq.
          rz = new CashFlowRows.TCFAccountsData.dq();
        RuntimeHelpers.RunClassConstructor(typeof(CashFlowRows.TCFAccountsData).
          TypeHandle);
      }
      public virtual object 
        __n44d8890f883820620ec58307(CustomDataRows.TCustomDataRow aRow) {
        object @as = new CashFlowRows.TCFAccountsData(aRow);
        return @as;
      }
    }
  }
  #endregion TCFAccountsData
}

namespace TemplateCashFlowRows {
  #region TCFTemplateChangeData
  // >>TCFTemplateChangeData
  [Borland.Delphi.TUnitName("TemplateCashFlowRows")]
  public partial class TCFTemplateChangeData : CashFlowRows.TCFChangeData {
    [CLSCompliant(false), ComVisible(false)]
    public partial class dr:CashFlowRows.TCFChangeData.dg {
      /// <summary>
      /// Here the construction chain is three levels deep: cr(), then dg(), then this body. The
      /// final handle is TCFTemplateChangeData's, and the parent moves from cr.rc to dg.rr.
      /// </summary>
      public dr()  {
        this.FInstanceTypeHandle = typeof(TemplateCashFlowRows.TCFTemplateChangeData).TypeHandle;
        this.FClassParent = CashFlowRows.TCFChangeData.dg.
          rr;
      }
      static dr() {
        TemplateCashFlowRows.TCFTemplateChangeData.dr.
          sa = new TemplateCashFlowRows.TCFTemplateChangeData.dr();
        RuntimeHelpers.RunClassConstructor(typeof(TemplateCashFlowRows.TCFTemplateChangeData).
          TypeHandle);
      }
      public virtual object 
        __n44d8890f883820620ec58307(CustomDataRows.TCustomDataRow aRow) {
        object @as = new TemplateCashFlowRows.TCFTemplateChangeData(aRow);
        return @as;
      }
    }
  }
  #endregion TCFTemplateChangeData
}

namespace CashFlowRows {
  #region TCashFlowGroupIntervalInfo
  // >>TCashFlowGroupIntervalInfo
  [Borland.Delphi.TUnitName("CashFlowRows")]
  public partial class TCashFlowGroupIntervalInfo : AccountIntervalUnit.TGroupIntervalInfo, System.IDisposable {
    [CLSCompliant(false), ComVisible(false)]
    public partial class ds:AccountIntervalUnit.TGroupIntervalInfo.__nfa3a3b9ec5a5bdef16a734b1 {
      /// <summary>
      /// The handle set here replaces whatever the TGroupIntervalInfo nested base constructor
      /// stored.
      /// </summary>
      public ds()  {
        this.FInstanceTypeHandle = typeof(CashFlowRows.TCashFlowGroupIntervalInfo).TypeHandle;
        this.FClassParent = AccountIntervalUnit.TGroupIntervalInfo.__nfa3a3b9ec5a5bdef16a734b1.
          __nb235c1e93c71e7796b98d39c;
      }
      static ds() {
        CashFlowRows.TCashFlowGroupIntervalInfo.ds.
          sb = new CashFlowRows.TCashFlowGroupIntervalInfo.ds();
        RuntimeHelpers.RunClassConstructor(typeof(CashFlowRows.TCashFlowGroupIntervalInfo).
          TypeHandle);
      }
      /// <summary>
      /// The parameterless overload builds an empty group interval.
      /// </summary>
      public virtual object 
        __n44d8890f883820620ec58307() {
        object @as = new CashFlowRows.TCashFlowGroupIntervalInfo();
        return @as;
      }
      /// <summary>
      /// The second overload forwards a group id and an interval kind. It is chosen by argument
      /// count, so callers pick it by supplying both values.
      /// </summary>
      public virtual object 
        __n44d8890f883820620ec58307([In] string aGroupId, [In] AccountIntervalUnit.TIntervalInfoKind aKind) {
        object @as = new CashFlowRows.TCashFlowGroupIntervalInfo(aGroupId,aKind);
        return @as;
      }
    }
  }
  #endregion TCashFlowGroupIntervalInfo
}

namespace CashFlowVisualRows {
  #region TCashFlowVisualChangeRow
  // >>TCashFlowVisualChangeRow
  [Borland.Delphi.TUnitName("CashFlowVisualRows")]
  public partial class TCashFlowVisualChangeRow : TCashFlowVisualContentRow {
    [CLSCompliant(false), ComVisible(false)]
    public partial class dt:TCashFlowVisualContentRow.cm {
      public dt()  {
        // Sets the TCashFlowVisualChangeRow handle after cm() has run. Like the manual-entry row's
        // co, it takes its parent from cm.qx.
        this.FInstanceTypeHandle = typeof(CashFlowVisualRows.TCashFlowVisualChangeRow).
          TypeHandle;
        this.FClassParent = TCashFlowVisualContentRow.cm.
          qx;
      }
      static dt() {
        CashFlowVisualRows.TCashFlowVisualChangeRow.dt.
          sc = new CashFlowVisualRows.TCashFlowVisualChangeRow.dt();
        RuntimeHelpers.RunClassConstructor(typeof(CashFlowVisualRows.TCashFlowVisualChangeRow).
          TypeHandle);
      }
      /// <summary>
      /// Uses the same three-parameter shape as the other cash-flow visual rows, with aVisible's
      /// metadata default set to true.
      /// </summary>
      public virtual object 
        __n44d8890f883820620ec58307([In] CustomVisualRows.TCustomVisualRowManager aRowmanager, [In] CustomDataRows.TCustomDataRow aRow, [DefaultParameterValue(true)] bool aVisible) {
        object @as = new CashFlowVisualRows.TCashFlowVisualChangeRow(aRowmanager,aRow,aVisible);
        return @as;
      }
    }
  }
  #endregion TCashFlowVisualChangeRow

  #region TCashFlowVisualAccountsRow
  // >>TCashFlowVisualAccountsRow
  [Borland.Delphi.TUnitName("CashFlowVisualRows")]
  public partial class TCashFlowVisualAccountsRow : TCashFlowVisualContentRow {
    [CLSCompliant(false), ComVisible(false)]
    public partial class du:TCashFlowVisualContentRow.cm {
      public du()  {
        // This is the third visual content row with the same pattern: its handle names the
        // accounts row and its parent is cm.qx.
        this.FInstanceTypeHandle = typeof(CashFlowVisualRows.TCashFlowVisualAccountsRow).
          TypeHandle;
        this.FClassParent = TCashFlowVisualContentRow.cm.
          qx;
      }
      static du() {
        CashFlowVisualRows.TCashFlowVisualAccountsRow.du.
          sd = new CashFlowVisualRows.TCashFlowVisualAccountsRow.du();
        RuntimeHelpers.RunClassConstructor(typeof(CashFlowVisualRows.TCashFlowVisualAccountsRow).
          TypeHandle);
      }
      /// <summary>
      /// Forwards the row manager, the data row and the visibility flag unchanged to a new
      /// TCashFlowVisualAccountsRow.
      /// </summary>
      public virtual object 
        __n44d8890f883820620ec58307([In] CustomVisualRows.TCustomVisualRowManager aRowmanager, [In] CustomDataRows.TCustomDataRow aRow, [DefaultParameterValue(true)] bool aVisible) {
        object @as = new CashFlowVisualRows.TCashFlowVisualAccountsRow(aRowmanager,aRow,aVisible);
        return @as;
      }
    }
  }
  #endregion TCashFlowVisualAccountsRow
}
