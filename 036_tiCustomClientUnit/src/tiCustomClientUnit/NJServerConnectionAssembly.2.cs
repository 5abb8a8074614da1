/*
 * Declares client classes that each derive from TtiJuridicalPerson, or from TtiNaturalPerson in
 * the case of TtiPrivatePerson and TtiPrivatpersonDk, and that add nothing except one nested
 * descriptor type. Every nested type follows the same pattern. Its static constructor stores one
 * instance of itself in a static field and then forces the outer class's type initializer to run.
 * Its instance constructor records the outer type's handle and a parent value read from the base
 * class's nested type. Its override of __n44d8890f883820620ec58307 creates a fresh instance of the
 * outer class. Each block names its outer class in four places inside the nested type, and all
 * four must agree, or the descriptor will record or create the wrong type.
 */
using System;
using Borland.Delphi;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Vcl;
using Cyvevia.Dialogs;
using Storage;
   
namespace tiCustomClientUnit
   
{
  #region TtiBostadsrattsforening
  /// <summary>
  /// TtiBostadsrattsforening adds no state or behaviour to TtiJuridicalPerson; its only addition is
  /// the nested bd type. The TUnitName attribute tags it with the unit name tiCustomClientUnit, the
  /// same string as the namespace.
  /// </summary>
  [TUnitName("tiCustomClientUnit")]
  public class TtiBostadsrattsforening : TtiJuridicalPerson
  {
    /// <summary>
    /// bd is hidden from COM and marked non-CLS-compliant. The new modifier hides any inherited
    /// member called bd, so TtiBostadsrattsforening.bd resolves to this type.
    /// </summary>
    [CLSCompliant(false)]
    [ComVisible(false)]
    new public class bd : TtiJuridicalPerson.ai
    {
    /// <summary>
    /// Runs once per application domain, before bd is first used. Creating the instance on the next
    /// line also runs the instance constructor below, so iy is fully set up before the outer class
    /// is touched.
    /// </summary>
    static bd()
    {
      // The instance is stored in iy before the outer class is initialized, so a type initializer
      // of TtiBostadsrattsforening that reads iy would already find it assigned.
      iy = new TtiBostadsrattsforening.bd();
      // Forces the type initializer of TtiBostadsrattsforening to run now instead of on first use.
      // The call has no effect if that initializer has already run or does not exist.
      RuntimeHelpers.RunClassConstructor(typeof(TtiBostadsrattsforening).TypeHandle);
    }
    public bd()
    {
      // Records the handle of the outer class, not of bd, so the descriptor names the type its
      // factory method produces.
      this.FInstanceTypeHandle = typeof(TtiBostadsrattsforening).TypeHandle;
      // The parent value is read from TtiJuridicalPerson.ai.ia. Reading that static member can run
      // the static initialization of TtiJuridicalPerson.ai first.
      this.FClassParent = TtiJuridicalPerson.ai.ia;
    }
    /// <summary>
    /// Creates a new TtiBostadsrattsforening with its parameterless constructor. The result is
    /// typed as object, so callers must cast it, and each call yields a distinct instance.
    /// </summary>
    public override object __n44d8890f883820620ec58307()
    {
      return
          (object) new TtiBostadsrattsforening();
    }
   }
  }
  #endregion TtiBostadsrattsforening

  #region TtiKommunOrkommunalforbund
  /// <summary>
  /// Same shape as the block above, for TtiKommunOrkommunalforbund under TtiJuridicalPerson, with
  /// be as its nested type.
  /// </summary>
  [TUnitName("tiCustomClientUnit")]
  public class TtiKommunOrkommunalforbund : TtiJuridicalPerson
  {
    [CLSCompliant(false)]
    [ComVisible(false)]
    new public class be : TtiJuridicalPerson.ai
    {
    static be()
    {
      // iz receives the be instance built the first time be is touched; the next line then
      // initializes TtiKommunOrkommunalforbund itself.
      iz = new TtiKommunOrkommunalforbund.be();
      RuntimeHelpers.RunClassConstructor(typeof(TtiKommunOrkommunalforbund).TypeHandle);
    }
    public be()
    {
      this.FInstanceTypeHandle = typeof(TtiKommunOrkommunalforbund).TypeHandle;
      this.FClassParent = TtiJuridicalPerson.ai.ia;
    }
    /// <summary>
    /// Nothing is cached between calls: every call constructs another TtiKommunOrkommunalforbund.
    /// </summary>
    public override object __n44d8890f883820620ec58307()
    {
      return
          (object) new TtiKommunOrkommunalforbund();
    }
   }
  }
  #endregion TtiKommunOrkommunalforbund

  #region TtiPrivatePerson
  /// <summary>
  /// TtiPrivatePerson is one of the two classes here built on TtiNaturalPerson, so its nested type
  /// extends TtiNaturalPerson.au rather than TtiJuridicalPerson.ai.
  /// </summary>
  [TUnitName("tiCustomClientUnit")]
  public class TtiPrivatePerson : TtiNaturalPerson
  {
    [CLSCompliant(false)]
    [ComVisible(false)]
    new public class bf : TtiNaturalPerson.au
    {
    static bf()
    {
      // ja holds the bf instance and is assigned before TtiPrivatePerson's own type initializer is
      // forced to run.
      ja = new TtiPrivatePerson.bf();
      RuntimeHelpers.RunClassConstructor(typeof(TtiPrivatePerson).TypeHandle);
    }
    public bf()
    {
      this.FInstanceTypeHandle = typeof(TtiPrivatePerson).TypeHandle;
      // For natural-person kinds the parent value comes from TtiNaturalPerson.au.io. Copying a
      // juridical block for a natural-person class without changing this line would give it the
      // juridical parent value.
      this.FClassParent = TtiNaturalPerson.au.io;
    }
    public override object __n44d8890f883820620ec58307()
    {
      return
          (object) new TtiPrivatePerson();
    }
   }
  }
  #endregion TtiPrivatePerson

  #region TtiJointStockCompany
  /// <summary>
  /// TtiJointStockCompany derives from TtiJuridicalPerson and relies on the nested bg type for its
  /// type handle, parent value and factory.
  /// </summary>
  [TUnitName("tiCustomClientUnit")]
  public class TtiJointStockCompany : TtiJuridicalPerson
  {
    [CLSCompliant(false)]
    [ComVisible(false)]
    new public class bg : TtiJuridicalPerson.ai
    {
    static bg()
    {
      // jb gets the bg instance. The order is the same as in every block: descriptor first, outer
      // initializer second.
      jb = new TtiJointStockCompany.bg();
      RuntimeHelpers.RunClassConstructor(typeof(TtiJointStockCompany).TypeHandle);
    }
    public bg()
    {
      this.FInstanceTypeHandle = typeof(TtiJointStockCompany).TypeHandle;
      this.FClassParent = TtiJuridicalPerson.ai.ia;
    }
    /// <summary>
    /// Returns a new TtiJointStockCompany typed as object, so a cast is needed to use its members.
    /// </summary>
    public override object __n44d8890f883820620ec58307()
    {
      return
          (object) new TtiJointStockCompany();
    }
   }
  }
  #endregion TtiJointStockCompany

  #region TtiTradingCompany
  /// <summary>
  /// TtiTradingCompany is a juridical kind whose nested descriptor is bh.
  /// </summary>
  [TUnitName("tiCustomClientUnit")]
  public class TtiTradingCompany : TtiJuridicalPerson
  {
    [CLSCompliant(false)]
    [ComVisible(false)]
    new public class bh : TtiJuridicalPerson.ai
    {
    static bh()
    {
      // jc is assigned here. If bh's static constructor throws, bh becomes unusable for the rest
      // of the application domain, so this line and the next must not fail.
      jc = new TtiTradingCompany.bh();
      RuntimeHelpers.RunClassConstructor(typeof(TtiTradingCompany).TypeHandle);
    }
    public bh()
    {
      // The handle of TtiTradingCompany, not of bh, is stored, matching the type built by the
      // factory below.
      this.FInstanceTypeHandle = typeof(TtiTradingCompany).TypeHandle;
      this.FClassParent = TtiJuridicalPerson.ai.ia;
    }
    public override object __n44d8890f883820620ec58307()
    {
      return
          (object) new TtiTradingCompany();
    }
   }
  }
  #endregion TtiTradingCompany

  #region TtiSoleProprietorshipNo
  /// <summary>
  /// TtiSoleProprietorshipNo follows the juridical pattern, extending TtiJuridicalPerson and
  /// nesting bi from TtiJuridicalPerson.ai.
  /// </summary>
  [TUnitName("tiCustomClientUnit")]
  public class TtiSoleProprietorshipNo : TtiJuridicalPerson
  {
    [CLSCompliant(false)]
    [ComVisible(false)]
    new public class bi : TtiJuridicalPerson.ai
    {
    static bi()
    {
      // jd holds the single bi instance created by this static constructor.
      jd = new TtiSoleProprietorshipNo.bi();
      RuntimeHelpers.RunClassConstructor(typeof(TtiSoleProprietorshipNo).TypeHandle);
    }
    public bi()
    {
      this.FInstanceTypeHandle = typeof(TtiSoleProprietorshipNo).TypeHandle;
      this.FClassParent = TtiJuridicalPerson.ai.ia;
    }
    /// <summary>
    /// Each call produces a separate TtiSoleProprietorshipNo through its parameterless constructor.
    /// </summary>
    public override object __n44d8890f883820620ec58307()
    {
      return
          (object) new TtiSoleProprietorshipNo();
    }
   }
  }
  #endregion TtiSoleProprietorshipNo

  #region TtiFoundationOrEndowmentOrFund
  /// <summary>
  /// TtiFoundationOrEndowmentOrFund adds only the nested bj descriptor to TtiJuridicalPerson.
  /// </summary>
  [TUnitName("tiCustomClientUnit")]
  public class TtiFoundationOrEndowmentOrFund : TtiJuridicalPerson
  {
    [CLSCompliant(false)]
    [ComVisible(false)]
    new public class bj : TtiJuridicalPerson.ai
    {
    static bj()
    {
      // je is set before RunClassConstructor so the outer class's initialization sees it in place.
      je = new TtiFoundationOrEndowmentOrFund.bj();
      RuntimeHelpers.RunClassConstructor(typeof(TtiFoundationOrEndowmentOrFund).TypeHandle);
    }
    public bj()
    {
      // Ties bj to TtiFoundationOrEndowmentOrFund; this must name the same class that the factory
      // method constructs.
      this.FInstanceTypeHandle = typeof(TtiFoundationOrEndowmentOrFund).TypeHandle;
      this.FClassParent = TtiJuridicalPerson.ai.ia;
    }
    public override object __n44d8890f883820620ec58307()
    {
      return
          (object) new TtiFoundationOrEndowmentOrFund();
    }
   }
  }
  #endregion TtiFoundationOrEndowmentOrFund

  #region TtiLimitedPartnershipNo
  /// <summary>
  /// TtiLimitedPartnershipNo is another juridical kind, with bk as its nested descriptor.
  /// </summary>
  [TUnitName("tiCustomClientUnit")]
  public class TtiLimitedPartnershipNo : TtiJuridicalPerson
  {
    [CLSCompliant(false)]
    [ComVisible(false)]
    new public class bk : TtiJuridicalPerson.ai
    {
    static bk()
    {
      // jf receives the bk instance on first use of bk.
      jf = new TtiLimitedPartnershipNo.bk();
      RuntimeHelpers.RunClassConstructor(typeof(TtiLimitedPartnershipNo).TypeHandle);
    }
    public bk()
    {
      // The handle of TtiLimitedPartnershipNo is recorded, and the parent value comes from the
      // juridical base.
      this.FInstanceTypeHandle = typeof(TtiLimitedPartnershipNo).TypeHandle;
      this.FClassParent = TtiJuridicalPerson.ai.ia;
    }
    public override object __n44d8890f883820620ec58307()
    {
      return
          (object) new TtiLimitedPartnershipNo();
    }
   }
  }
  #endregion TtiLimitedPartnershipNo

  #region TtiVoluntaryAssociation
  /// <summary>
  /// TtiVoluntaryAssociation is a juridical kind whose nested descriptor bl derives from
  /// TtiJuridicalPerson.ai.
  /// </summary>
  [TUnitName("tiCustomClientUnit")]
  public class TtiVoluntaryAssociation : TtiJuridicalPerson
  {
    [CLSCompliant(false)]
    [ComVisible(false)]
    new public class bl : TtiJuridicalPerson.ai
    {
    static bl()
    {
      // jg holds the bl instance, assigned ahead of the outer type's forced initialization.
      jg = new TtiVoluntaryAssociation.bl();
      RuntimeHelpers.RunClassConstructor(typeof(TtiVoluntaryAssociation).TypeHandle);
    }
    public bl()
    {
      this.FInstanceTypeHandle = typeof(TtiVoluntaryAssociation).TypeHandle;
      this.FClassParent = TtiJuridicalPerson.ai.ia;
    }
    /// <summary>
    /// Creates a fresh TtiVoluntaryAssociation on every call.
    /// </summary>
    public override object __n44d8890f883820620ec58307()
    {
      return
          (object) new TtiVoluntaryAssociation();
    }
   }
  }
  #endregion TtiVoluntaryAssociation

  #region TtiEconomicAssociation
  /// <summary>
  /// TtiEconomicAssociation extends TtiJuridicalPerson, with bm supplying its type handle, parent
  /// value and factory.
  /// </summary>
  [TUnitName("tiCustomClientUnit")]
  public class TtiEconomicAssociation : TtiJuridicalPerson
  {
    [CLSCompliant(false)]
    [ComVisible(false)]
    new public class bm : TtiJuridicalPerson.ai
    {
    static bm()
    {
      // jh is assigned the bm instance here.
      jh = new TtiEconomicAssociation.bm();
      RuntimeHelpers.RunClassConstructor(typeof(TtiEconomicAssociation).TypeHandle);
    }
    public bm()
    {
      this.FInstanceTypeHandle = typeof(TtiEconomicAssociation).TypeHandle;
      this.FClassParent = TtiJuridicalPerson.ai.ia;
    }
    /// <summary>
    /// Returns a new TtiEconomicAssociation as object.
    /// </summary>
    public override object __n44d8890f883820620ec58307()
    {
      return
          (object) new TtiEconomicAssociation();
    }
   }
  }
  #endregion TtiEconomicAssociation

  #region TtiGeneralPartnershipWithSharedResponsibility
  /// <summary>
  /// TtiGeneralPartnershipWithSharedResponsibility is a juridical kind described by the nested bn
  /// type.
  /// </summary>
  [TUnitName("tiCustomClientUnit")]
  public class TtiGeneralPartnershipWithSharedResponsibility : TtiJuridicalPerson
  {
    [CLSCompliant(false)]
    [ComVisible(false)]
    new public class bn : TtiJuridicalPerson.ai
    {
    static bn()
    {
      // ji holds the bn instance, created once when bn is first touched.
      ji = new TtiGeneralPartnershipWithSharedResponsibility.bn();
      RuntimeHelpers.RunClassConstructor(typeof(TtiGeneralPartnershipWithSharedResponsibility).TypeHandle);
    }
    public bn()
    {
      // Records the handle of TtiGeneralPartnershipWithSharedResponsibility for this descriptor.
      this.FInstanceTypeHandle = typeof(TtiGeneralPartnershipWithSharedResponsibility).TypeHandle;
      this.FClassParent = TtiJuridicalPerson.ai.ia;
    }
    public override object __n44d8890f883820620ec58307()
    {
      return
          (object) new TtiGeneralPartnershipWithSharedResponsibility();
    }
   }
  }
  #endregion TtiGeneralPartnershipWithSharedResponsibility

  #region TtiPublicLimitedCompany
  /// <summary>
  /// TtiPublicLimitedCompany follows the juridical block pattern, with bo as its nested type.
  /// </summary>
  [TUnitName("tiCustomClientUnit")]
  public class TtiPublicLimitedCompany : TtiJuridicalPerson
  {
    [CLSCompliant(false)]
    [ComVisible(false)]
    new public class bo : TtiJuridicalPerson.ai
    {
    static bo()
    {
      // jj receives the bo instance before TtiPublicLimitedCompany is initialized.
      jj = new TtiPublicLimitedCompany.bo();
      RuntimeHelpers.RunClassConstructor(typeof(TtiPublicLimitedCompany).TypeHandle);
    }
    public bo()
    {
      this.FInstanceTypeHandle = typeof(TtiPublicLimitedCompany).TypeHandle;
      this.FClassParent = TtiJuridicalPerson.ai.ia;
    }
    /// <summary>
    /// Each call constructs a distinct TtiPublicLimitedCompany.
    /// </summary>
    public override object __n44d8890f883820620ec58307()
    {
      return
          (object) new TtiPublicLimitedCompany();
    }
   }
  }
  #endregion TtiPublicLimitedCompany

  #region TtiNorwegianRegisteredForeignCompany
  /// <summary>
  /// TtiNorwegianRegisteredForeignCompany is a juridical kind whose nested descriptor is bp.
  /// </summary>
  [TUnitName("tiCustomClientUnit")]
  public class TtiNorwegianRegisteredForeignCompany : TtiJuridicalPerson
  {
    [CLSCompliant(false)]
    [ComVisible(false)]
    new public class bp : TtiJuridicalPerson.ai
    {
    static bp()
    {
      // jk is set to the bp instance made by this static constructor.
      jk = new TtiNorwegianRegisteredForeignCompany.bp();
      RuntimeHelpers.RunClassConstructor(typeof(TtiNorwegianRegisteredForeignCompany).TypeHandle);
    }
    public bp()
    {
      this.FInstanceTypeHandle = typeof(TtiNorwegianRegisteredForeignCompany).TypeHandle;
      // As in the other juridical blocks, the parent value is TtiJuridicalPerson.ai.ia.
      this.FClassParent = TtiJuridicalPerson.ai.ia;
    }
    public override object __n44d8890f883820620ec58307()
    {
      return
          (object) new TtiNorwegianRegisteredForeignCompany();
    }
   }
  }
  #endregion TtiNorwegianRegisteredForeignCompany


  #region TtiResidentialCondominium
  /// <summary>
  /// TtiResidentialCondominium derives from TtiJuridicalPerson and nests bq.
  /// </summary>
  [TUnitName("tiCustomClientUnit")]
  public class TtiResidentialCondominium : TtiJuridicalPerson
  {
    [CLSCompliant(false)]
    [ComVisible(false)]
    new public class bq : TtiJuridicalPerson.ai
    {
    static bq()
    {
      // jl stores the bq instance, assigned first so the forced outer initialization can rely on
      // it.
      jl = new TtiResidentialCondominium.bq();
      RuntimeHelpers.RunClassConstructor(typeof(TtiResidentialCondominium).TypeHandle);
    }
    public bq()
    {
      this.FInstanceTypeHandle = typeof(TtiResidentialCondominium).TypeHandle;
      this.FClassParent = TtiJuridicalPerson.ai.ia;
    }
    /// <summary>
    /// Produces a new TtiResidentialCondominium typed as object.
    /// </summary>
    public override object __n44d8890f883820620ec58307()
    {
      return
          (object) new TtiResidentialCondominium();
    }
   }
  }
  #endregion TtiResidentialCondominium

  #region TtiHousingCooperative
  /// <summary>
  /// TtiHousingCooperative is a juridical kind with br as its nested descriptor.
  /// </summary>
  [TUnitName("tiCustomClientUnit")]
  public class TtiHousingCooperative : TtiJuridicalPerson
  {
    [CLSCompliant(false)]
    [ComVisible(false)]
    new public class br : TtiJuridicalPerson.ai
    {
    static br()
    {
      // jm holds the br instance.
      jm = new TtiHousingCooperative.br();
      RuntimeHelpers.RunClassConstructor(typeof(TtiHousingCooperative).TypeHandle);
    }
    public br()
    {
      // Stores the handle of TtiHousingCooperative, the type the factory below creates.
      this.FInstanceTypeHandle = typeof(TtiHousingCooperative).TypeHandle;
      this.FClassParent = TtiJuridicalPerson.ai.ia;
    }
    public override object __n44d8890f883820620ec58307()
    {
      return
          (object) new TtiHousingCooperative();
    }
   }
  }
  #endregion TtiHousingCooperative

  #region TtiHousingAssociation
  /// <summary>
  /// TtiHousingAssociation follows the juridical pattern, nesting bs.
  /// </summary>
  [TUnitName("tiCustomClientUnit")]
  public class TtiHousingAssociation : TtiJuridicalPerson
  {
    [CLSCompliant(false)]
    [ComVisible(false)]
    new public class bs : TtiJuridicalPerson.ai
    {
    static bs()
    {
      // jn receives the bs instance on first use of bs.
      jn = new TtiHousingAssociation.bs();
      RuntimeHelpers.RunClassConstructor(typeof(TtiHousingAssociation).TypeHandle);
    }
    public bs()
    {
      this.FInstanceTypeHandle = typeof(TtiHousingAssociation).TypeHandle;
      this.FClassParent = TtiJuridicalPerson.ai.ia;
    }
    /// <summary>
    /// Every call yields a separate TtiHousingAssociation.
    /// </summary>
    public override object __n44d8890f883820620ec58307()
    {
      return
          (object) new TtiHousingAssociation();
    }
   }
  }
  #endregion TtiHousingAssociation

  #region TtiPublicEnterprise
  /// <summary>
  /// TtiPublicEnterprise extends TtiJuridicalPerson, with bt as its nested type.
  /// </summary>
  [TUnitName("tiCustomClientUnit")]
  public class TtiPublicEnterprise : TtiJuridicalPerson
  {
    [CLSCompliant(false)]
    [ComVisible(false)]
    new public class bt : TtiJuridicalPerson.ai
    {
    static bt()
    {
      // jo is assigned the bt instance ahead of the outer class's initialization.
      jo = new TtiPublicEnterprise.bt();
      RuntimeHelpers.RunClassConstructor(typeof(TtiPublicEnterprise).TypeHandle);
    }
    public bt()
    {
      this.FInstanceTypeHandle = typeof(TtiPublicEnterprise).TypeHandle;
      // The parent value is again taken from TtiJuridicalPerson.ai.ia.
      this.FClassParent = TtiJuridicalPerson.ai.ia;
    }
    public override object __n44d8890f883820620ec58307()
    {
      return
          (object) new TtiPublicEnterprise();
    }
   }
  }
  #endregion TtiPublicEnterprise


  #region TtiOtherLegalPerson
  /// <summary>
  /// TtiOtherLegalPerson is a juridical kind described by the nested bu type.
  /// </summary>
  [TUnitName("tiCustomClientUnit")]
  public class TtiOtherLegalPerson : TtiJuridicalPerson
  {
    [CLSCompliant(false)]
    [ComVisible(false)]
    new public class bu : TtiJuridicalPerson.ai
    {
    static bu()
    {
      // jp holds the bu instance built here.
      jp = new TtiOtherLegalPerson.bu();
      RuntimeHelpers.RunClassConstructor(typeof(TtiOtherLegalPerson).TypeHandle);
    }
    public bu()
    {
      this.FInstanceTypeHandle = typeof(TtiOtherLegalPerson).TypeHandle;
      this.FClassParent = TtiJuridicalPerson.ai.ia;
    }
    /// <summary>
    /// Returns a new TtiOtherLegalPerson as object, so callers need a cast.
    /// </summary>
    public override object __n44d8890f883820620ec58307()
    {
      return
          (object) new TtiOtherLegalPerson();
    }
   }
  }
  #endregion TtiOtherLegalPerson


  #region TtiPrivatpersonDk
  /// <summary>
  /// TtiPrivatpersonDk is the second class here built on TtiNaturalPerson, so its nested bv extends
  /// TtiNaturalPerson.au.
  /// </summary>
  [TUnitName("tiCustomClientUnit")]
  public class TtiPrivatpersonDk : TtiNaturalPerson
  {
    [CLSCompliant(false)]
    [ComVisible(false)]
    new public class bv : TtiNaturalPerson.au
    {
    static bv()
    {
      // jq receives the bv instance before TtiPrivatpersonDk's initializer is forced.
      jq = new TtiPrivatpersonDk.bv();
      RuntimeHelpers.RunClassConstructor(typeof(TtiPrivatpersonDk).TypeHandle);
    }
    public bv()
    {
      this.FInstanceTypeHandle = typeof(TtiPrivatpersonDk).TypeHandle;
      // Matches TtiPrivatePerson: the parent value comes from TtiNaturalPerson.au.io, not from the
      // juridical base.
      this.FClassParent = TtiNaturalPerson.au.io;
    }
    public override object __n44d8890f883820620ec58307()
    {
      return
          (object) new TtiPrivatpersonDk();
    }
   }
  }
  #endregion TtiPrivatpersonDk


  #region TtiAktieselskabDk
  /// <summary>
  /// TtiAktieselskabDk returns to the juridical pattern, extending TtiJuridicalPerson and nesting
  /// bw.
  /// </summary>
  [TUnitName("tiCustomClientUnit")]
  public class TtiAktieselskabDk : TtiJuridicalPerson
  {
    [CLSCompliant(false)]
    [ComVisible(false)]
    new public class bw : TtiJuridicalPerson.ai
    {
    static bw()
    {
      // jr holds the bw instance.
      jr = new TtiAktieselskabDk.bw();
      RuntimeHelpers.RunClassConstructor(typeof(TtiAktieselskabDk).TypeHandle);
    }
    public bw()
    {
      this.FInstanceTypeHandle = typeof(TtiAktieselskabDk).TypeHandle;
      this.FClassParent = TtiJuridicalPerson.ai.ia;
    }
    /// <summary>
    /// Each call constructs another TtiAktieselskabDk.
    /// </summary>
    public override object __n44d8890f883820620ec58307()
    {
      return
          (object) new TtiAktieselskabDk();
    }
   }
  }
  #endregion TtiAktieselskabDk

  #region TtiAndelsboligforeningDk
  /// <summary>
  /// TtiAndelsboligforeningDk is a juridical kind whose nested descriptor is bx.
  /// </summary>
  [TUnitName("tiCustomClientUnit")]
  public class TtiAndelsboligforeningDk : TtiJuridicalPerson
  {
    [CLSCompliant(false)]
    [ComVisible(false)]
    new public class bx : TtiJuridicalPerson.ai
    {
    static bx()
    {
      // js is assigned the bx instance on first use of bx.
      js = new TtiAndelsboligforeningDk.bx();
      RuntimeHelpers.RunClassConstructor(typeof(TtiAndelsboligforeningDk).TypeHandle);
    }
    public bx()
    {
      // Records the handle of TtiAndelsboligforeningDk for bx.
      this.FInstanceTypeHandle = typeof(TtiAndelsboligforeningDk).TypeHandle;
      this.FClassParent = TtiJuridicalPerson.ai.ia;
    }
    public override object __n44d8890f883820620ec58307()
    {
      return
          (object) new TtiAndelsboligforeningDk();
    }
   }
  }
  #endregion TtiAndelsboligforeningDk

  #region TtiAndelsmejeriDk
  /// <summary>
  /// TtiAndelsmejeriDk extends TtiJuridicalPerson with the nested bz type.
  /// </summary>
  [TUnitName("tiCustomClientUnit")]
  public class TtiAndelsmejeriDk : TtiJuridicalPerson
  {
    [CLSCompliant(false)]
    [ComVisible(false)]
    new public class bz : TtiJuridicalPerson.ai
    {
    static bz()
    {
      // jt stores the bz instance before the outer class is initialized.
      jt = new TtiAndelsmejeriDk.bz();
      RuntimeHelpers.RunClassConstructor(typeof(TtiAndelsmejeriDk).TypeHandle);
    }
    public bz()
    {
      this.FInstanceTypeHandle = typeof(TtiAndelsmejeriDk).TypeHandle;
      this.FClassParent = TtiJuridicalPerson.ai.ia;
    }
    /// <summary>
    /// Returns a fresh TtiAndelsmejeriDk as object.
    /// </summary>
    public override object __n44d8890f883820620ec58307()
    {
      return
          (object) new TtiAndelsmejeriDk();
    }
   }
  }
  #endregion TtiAndelsmejeriDk

  #region TtiAndelsselskabDk
  /// <summary>
  /// TtiAndelsselskabDk follows the juridical pattern, nesting ca.
  /// </summary>
  [TUnitName("tiCustomClientUnit")]
  public class TtiAndelsselskabDk : TtiJuridicalPerson
  {
    [CLSCompliant(false)]
    [ComVisible(false)]
    new public class ca : TtiJuridicalPerson.ai
    {
    static ca()
    {
      // ju receives the ca instance.
      ju = new TtiAndelsselskabDk.ca();
      RuntimeHelpers.RunClassConstructor(typeof(TtiAndelsselskabDk).TypeHandle);
    }
    public ca()
    {
      this.FInstanceTypeHandle = typeof(TtiAndelsselskabDk).TypeHandle;
      // The parent value comes from TtiJuridicalPerson.ai.ia.
      this.FClassParent = TtiJuridicalPerson.ai.ia;
    }
    public override object __n44d8890f883820620ec58307()
    {
      return
          (object) new TtiAndelsselskabDk();
    }
   }
  }
  #endregion TtiAndelsselskabDk

  #region TtiAndelsselskabMedBegraensetAnsvarDk
  /// <summary>
  /// TtiAndelsselskabMedBegraensetAnsvarDk is a juridical kind described by cb.
  /// </summary>
  [TUnitName("tiCustomClientUnit")]
  public class TtiAndelsselskabMedBegraensetAnsvarDk : TtiJuridicalPerson
  {
    [CLSCompliant(false)]
    [ComVisible(false)]
    new public class cb : TtiJuridicalPerson.ai
    {
    static cb()
    {
      // jv holds the cb instance, created once per application domain.
      jv = new TtiAndelsselskabMedBegraensetAnsvarDk.cb();
      RuntimeHelpers.RunClassConstructor(typeof(TtiAndelsselskabMedBegraensetAnsvarDk).TypeHandle);
    }
    public cb()
    {
      this.FInstanceTypeHandle = typeof(TtiAndelsselskabMedBegraensetAnsvarDk).TypeHandle;
      this.FClassParent = TtiJuridicalPerson.ai.ia;
    }
    /// <summary>
    /// Each call yields a distinct TtiAndelsselskabMedBegraensetAnsvarDk.
    /// </summary>
    public override object __n44d8890f883820620ec58307()
    {
      return
          (object) new TtiAndelsselskabMedBegraensetAnsvarDk();
    }
   }
  }
  #endregion TtiAndelsselskabMedBegraensetAnsvarDk

  #region TtiAndenForeningDk
  /// <summary>
  /// TtiAndenForeningDk derives from TtiJuridicalPerson and nests cc.
  /// </summary>
  [TUnitName("tiCustomClientUnit")]
  public class TtiAndenForeningDk : TtiJuridicalPerson
  {
    [CLSCompliant(false)]
    [ComVisible(false)]
    new public class cc : TtiJuridicalPerson.ai
    {
    static cc()
    {
      // jw is set to the cc instance ahead of the forced outer initialization.
      jw = new TtiAndenForeningDk.cc();
      RuntimeHelpers.RunClassConstructor(typeof(TtiAndenForeningDk).TypeHandle);
    }
    public cc()
    {
      // Records the handle of TtiAndenForeningDk, the type this descriptor creates.
      this.FInstanceTypeHandle = typeof(TtiAndenForeningDk).TypeHandle;
      this.FClassParent = TtiJuridicalPerson.ai.ia;
    }
    public override object __n44d8890f883820620ec58307()
    {
      return
          (object) new TtiAndenForeningDk();
    }
   }
  }
  #endregion TtiAndenForeningDk

  #region TtiAnpartsselskabDk
  /// <summary>
  /// TtiAnpartsselskabDk is a juridical kind with cd as its nested descriptor.
  /// </summary>
  [TUnitName("tiCustomClientUnit")]
  public class TtiAnpartsselskabDk : TtiJuridicalPerson
  {
    [CLSCompliant(false)]
    [ComVisible(false)]
    new public class cd : TtiJuridicalPerson.ai
    {
    static cd()
    {
      // jx receives the cd instance.
      jx = new TtiAnpartsselskabDk.cd();
      RuntimeHelpers.RunClassConstructor(typeof(TtiAnpartsselskabDk).TypeHandle);
    }
    public cd()
    {
      this.FInstanceTypeHandle = typeof(TtiAnpartsselskabDk).TypeHandle;
      this.FClassParent = TtiJuridicalPerson.ai.ia;
    }
    /// <summary>
    /// Constructs a new TtiAnpartsselskabDk on every call.
    /// </summary>
    public override object __n44d8890f883820620ec58307()
    {
      return
          (object) new TtiAnpartsselskabDk();
    }
   }
  }
  #endregion TtiAnpartsselskabDk

  #region TtiBrugsforeningDk
  /// <summary>
  /// TtiBrugsforeningDk extends TtiJuridicalPerson, with ce supplying handle, parent value and
  /// factory.
  /// </summary>
  [TUnitName("tiCustomClientUnit")]
  public class TtiBrugsforeningDk : TtiJuridicalPerson
  {
    [CLSCompliant(false)]
    [ComVisible(false)]
    new public class ce : TtiJuridicalPerson.ai
    {
    static ce()
    {
      // jy holds the ce instance, assigned before TtiBrugsforeningDk is initialized.
      jy = new TtiBrugsforeningDk.ce();
      RuntimeHelpers.RunClassConstructor(typeof(TtiBrugsforeningDk).TypeHandle);
    }
    public ce()
    {
      this.FInstanceTypeHandle = typeof(TtiBrugsforeningDk).TypeHandle;
      this.FClassParent = TtiJuridicalPerson.ai.ia;
    }
    /// <summary>
    /// Returns a new TtiBrugsforeningDk as object.
    /// </summary>
    public override object __n44d8890f883820620ec58307()
    {
      return
          (object) new TtiBrugsforeningDk();
    }
   }
  }
  #endregion TtiBrugsforeningDk

  #region TtiEnergiselskabDk
  /// <summary>
  /// TtiEnergiselskabDk follows the juridical pattern with nested cf.
  /// </summary>
  [TUnitName("tiCustomClientUnit")]
  public class TtiEnergiselskabDk : TtiJuridicalPerson
  {
    [CLSCompliant(false)]
    [ComVisible(false)]
    new public class cf : TtiJuridicalPerson.ai
    {
    static cf()
    {
      // jz is assigned the cf instance when cf is first touched.
      jz = new TtiEnergiselskabDk.cf();
      RuntimeHelpers.RunClassConstructor(typeof(TtiEnergiselskabDk).TypeHandle);
    }
    public cf()
    {
      this.FInstanceTypeHandle = typeof(TtiEnergiselskabDk).TypeHandle;
      // The parent value is TtiJuridicalPerson.ai.ia, as in every juridical block.
      this.FClassParent = TtiJuridicalPerson.ai.ia;
    }
    public override object __n44d8890f883820620ec58307()
    {
      return
          (object) new TtiEnergiselskabDk();
    }
   }
  }
  #endregion TtiEnergiselskabDk

  #region TtiEnkeltmandsvirksomhedDk
  /// <summary>
  /// TtiEnkeltmandsvirksomhedDk derives from TtiJuridicalPerson, not TtiNaturalPerson, and nests
  /// cg.
  /// </summary>
  [TUnitName("tiCustomClientUnit")]
  public class TtiEnkeltmandsvirksomhedDk : TtiJuridicalPerson
  {
    [CLSCompliant(false)]
    [ComVisible(false)]
    new public class cg : TtiJuridicalPerson.ai
    {
    static cg()
    {
      // ka stores the cg instance.
      ka = new TtiEnkeltmandsvirksomhedDk.cg();
      RuntimeHelpers.RunClassConstructor(typeof(TtiEnkeltmandsvirksomhedDk).TypeHandle);
    }
    public cg()
    {
      this.FInstanceTypeHandle = typeof(TtiEnkeltmandsvirksomhedDk).TypeHandle;
      this.FClassParent = TtiJuridicalPerson.ai.ia;
    }
    /// <summary>
    /// Each call builds a separate TtiEnkeltmandsvirksomhedDk.
    /// </summary>
    public override object __n44d8890f883820620ec58307()
    {
      return
          (object) new TtiEnkeltmandsvirksomhedDk();
    }
   }
  }
  #endregion TtiEnkeltmandsvirksomhedDk

  #region TtiErhvervsdrivendeFondDk
  /// <summary>
  /// TtiErhvervsdrivendeFondDk is a juridical kind described by ch.
  /// </summary>
  [TUnitName("tiCustomClientUnit")]
  public class TtiErhvervsdrivendeFondDk : TtiJuridicalPerson
  {
    [CLSCompliant(false)]
    [ComVisible(false)]
    new public class ch : TtiJuridicalPerson.ai
    {
    static ch()
    {
      // kb receives the ch instance before the outer class's type initializer is forced.
      kb = new TtiErhvervsdrivendeFondDk.ch();
      RuntimeHelpers.RunClassConstructor(typeof(TtiErhvervsdrivendeFondDk).TypeHandle);
    }
    public ch()
    {
      // Records the handle of TtiErhvervsdrivendeFondDk.
      this.FInstanceTypeHandle = typeof(TtiErhvervsdrivendeFondDk).TypeHandle;
      this.FClassParent = TtiJuridicalPerson.ai.ia;
    }
    public override object __n44d8890f883820620ec58307()
    {
      return
          (object) new TtiErhvervsdrivendeFondDk();
    }
   }
  }
  #endregion TtiErhvervsdrivendeFondDk

  #region TtiFilialDk
  /// <summary>
  /// TtiFilialDk extends TtiJuridicalPerson with the nested ci type.
  /// </summary>
  [TUnitName("tiCustomClientUnit")]
  public class TtiFilialDk : TtiJuridicalPerson
  {
    [CLSCompliant(false)]
    [ComVisible(false)]
    new public class ci : TtiJuridicalPerson.ai
    {
    static ci()
    {
      // kc holds the ci instance.
      kc = new TtiFilialDk.ci();
      RuntimeHelpers.RunClassConstructor(typeof(TtiFilialDk).TypeHandle);
    }
    public ci()
    {
      this.FInstanceTypeHandle = typeof(TtiFilialDk).TypeHandle;
      this.FClassParent = TtiJuridicalPerson.ai.ia;
    }
    /// <summary>
    /// Returns a new TtiFilialDk typed as object.
    /// </summary>
    public override object __n44d8890f883820620ec58307()
    {
      return
          (object) new TtiFilialDk();
    }
   }
  }
  #endregion TtiFilialDk

  #region TtiFondSelvejendeInstitutionDk
  /// <summary>
  /// TtiFondSelvejendeInstitutionDk follows the juridical pattern, nesting cj.
  /// </summary>
  [TUnitName("tiCustomClientUnit")]
  public class TtiFondSelvejendeInstitutionDk : TtiJuridicalPerson
  {
    [CLSCompliant(false)]
    [ComVisible(false)]
    new public class cj : TtiJuridicalPerson.ai
    {
    static cj()
    {
      // kd is set to the cj instance on first use of cj.
      kd = new TtiFondSelvejendeInstitutionDk.cj();
      RuntimeHelpers.RunClassConstructor(typeof(TtiFondSelvejendeInstitutionDk).TypeHandle);
    }
    public cj()
    {
      this.FInstanceTypeHandle = typeof(TtiFondSelvejendeInstitutionDk).TypeHandle;
      // The parent value comes from the juridical base's nested type.
      this.FClassParent = TtiJuridicalPerson.ai.ia;
    }
    public override object __n44d8890f883820620ec58307()
    {
      return
          (object) new TtiFondSelvejendeInstitutionDk();
    }
   }
  }
  #endregion TtiFondSelvejendeInstitutionDk

  #region TtiForeningMedBegraensetAnsvarDk
  /// <summary>
  /// TtiForeningMedBegraensetAnsvarDk is a juridical kind with ck as its descriptor.
  /// </summary>
  [TUnitName("tiCustomClientUnit")]
  public class TtiForeningMedBegraensetAnsvarDk : TtiJuridicalPerson
  {
    [CLSCompliant(false)]
    [ComVisible(false)]
    new public class ck : TtiJuridicalPerson.ai
    {
    static ck()
    {
      // ke stores the ck instance ahead of the outer initialization.
      ke = new TtiForeningMedBegraensetAnsvarDk.ck();
      RuntimeHelpers.RunClassConstructor(typeof(TtiForeningMedBegraensetAnsvarDk).TypeHandle);
    }
    public ck()
    {
      this.FInstanceTypeHandle = typeof(TtiForeningMedBegraensetAnsvarDk).TypeHandle;
      this.FClassParent = TtiJuridicalPerson.ai.ia;
    }
    /// <summary>
    /// Every call yields another TtiForeningMedBegraensetAnsvarDk.
    /// </summary>
    public override object __n44d8890f883820620ec58307()
    {
      return
          (object) new TtiForeningMedBegraensetAnsvarDk();
    }
   }
  }
  #endregion TtiForeningMedBegraensetAnsvarDk

  #region TtiFrivilligForeningDk
  /// <summary>
  /// TtiFrivilligForeningDk derives from TtiJuridicalPerson and nests cl.
  /// </summary>
  [TUnitName("tiCustomClientUnit")]
  public class TtiFrivilligForeningDk : TtiJuridicalPerson
  {
    [CLSCompliant(false)]
    [ComVisible(false)]
    new public class cl : TtiJuridicalPerson.ai
    {
    static cl()
    {
      // kf receives the cl instance.
      kf = new TtiFrivilligForeningDk.cl();
      RuntimeHelpers.RunClassConstructor(typeof(TtiFrivilligForeningDk).TypeHandle);
    }
    public cl()
    {
      // Records the handle of TtiFrivilligForeningDk for cl.
      this.FInstanceTypeHandle = typeof(TtiFrivilligForeningDk).TypeHandle;
      this.FClassParent = TtiJuridicalPerson.ai.ia;
    }
    public override object __n44d8890f883820620ec58307()
    {
      return
          (object) new TtiFrivilligForeningDk();
    }
   }
  }
  #endregion TtiFrivilligForeningDk

  #region TtiInteressentskabDk
  /// <summary>
  /// TtiInteressentskabDk is a juridical kind described by cm.
  /// </summary>
  [TUnitName("tiCustomClientUnit")]
  public class TtiInteressentskabDk : TtiJuridicalPerson
  {
    [CLSCompliant(false)]
    [ComVisible(false)]
    new public class cm : TtiJuridicalPerson.ai
    {
    static cm()
    {
      // kg holds the cm instance, created once per application domain.
      kg = new TtiInteressentskabDk.cm();
      RuntimeHelpers.RunClassConstructor(typeof(TtiInteressentskabDk).TypeHandle);
    }
    public cm()
    {
      this.FInstanceTypeHandle = typeof(TtiInteressentskabDk).TypeHandle;
      this.FClassParent = TtiJuridicalPerson.ai.ia;
    }
    /// <summary>
    /// Constructs a fresh TtiInteressentskabDk.
    /// </summary>
    public override object __n44d8890f883820620ec58307()
    {
      return
          (object) new TtiInteressentskabDk();
    }
   }
  }
  #endregion TtiInteressentskabDk

  #region TtiInvesteringsforeningDk
  /// <summary>
  /// TtiInvesteringsforeningDk extends TtiJuridicalPerson with nested cn.
  /// </summary>
  [TUnitName("tiCustomClientUnit")]
  public class TtiInvesteringsforeningDk : TtiJuridicalPerson
  {
    [CLSCompliant(false)]
    [ComVisible(false)]
    new public class cn : TtiJuridicalPerson.ai
    {
    static cn()
    {
      // kh is assigned the cn instance before TtiInvesteringsforeningDk is initialized.
      kh = new TtiInvesteringsforeningDk.cn();
      RuntimeHelpers.RunClassConstructor(typeof(TtiInvesteringsforeningDk).TypeHandle);
    }
    public cn()
    {
      this.FInstanceTypeHandle = typeof(TtiInvesteringsforeningDk).TypeHandle;
      // The parent value is TtiJuridicalPerson.ai.ia.
      this.FClassParent = TtiJuridicalPerson.ai.ia;
    }
    public override object __n44d8890f883820620ec58307()
    {
      return
          (object) new TtiInvesteringsforeningDk();
    }
   }
  }
  #endregion TtiInvesteringsforeningDk

  #region TtiIvaerksaetterselskabDk
  /// <summary>
  /// TtiIvaerksaetterselskabDk follows the juridical pattern, with co as its descriptor.
  /// </summary>
  [TUnitName("tiCustomClientUnit")]
  public class TtiIvaerksaetterselskabDk : TtiJuridicalPerson
  {
    [CLSCompliant(false)]
    [ComVisible(false)]
    new public class co : TtiJuridicalPerson.ai
    {
    static co()
    {
      // ki stores the co instance.
      ki = new TtiIvaerksaetterselskabDk.co();
      RuntimeHelpers.RunClassConstructor(typeof(TtiIvaerksaetterselskabDk).TypeHandle);
    }
    public co()
    {
      this.FInstanceTypeHandle = typeof(TtiIvaerksaetterselskabDk).TypeHandle;
      this.FClassParent = TtiJuridicalPerson.ai.ia;
    }
    /// <summary>
    /// Returns a new TtiIvaerksaetterselskabDk as object.
    /// </summary>
    public override object __n44d8890f883820620ec58307()
    {
      return
          (object) new TtiIvaerksaetterselskabDk();
    }
   }
  }
  #endregion TtiIvaerksaetterselskabDk

  #region TtiKommanditselskabDk
  /// <summary>
  /// TtiKommanditselskabDk is a juridical kind nesting cp.
  /// </summary>
  [TUnitName("tiCustomClientUnit")]
  public class TtiKommanditselskabDk : TtiJuridicalPerson
  {
    [CLSCompliant(false)]
    [ComVisible(false)]
    new public class cp : TtiJuridicalPerson.ai
    {
    static cp()
    {
      // kj receives the cp instance on first use of cp.
      kj = new TtiKommanditselskabDk.cp();
      RuntimeHelpers.RunClassConstructor(typeof(TtiKommanditselskabDk).TypeHandle);
    }
    public cp()
    {
      // Records the handle of TtiKommanditselskabDk.
      this.FInstanceTypeHandle = typeof(TtiKommanditselskabDk).TypeHandle;
      this.FClassParent = TtiJuridicalPerson.ai.ia;
    }
    public override object __n44d8890f883820620ec58307()
    {
      return
          (object) new TtiKommanditselskabDk();
    }
   }
  }
  #endregion TtiKommanditselskabDk

  #region TtiMedarbejderinvesteringsselskabDk
  /// <summary>
  /// TtiMedarbejderinvesteringsselskabDk derives from TtiJuridicalPerson, with cq as its nested
  /// type.
  /// </summary>
  [TUnitName("tiCustomClientUnit")]
  public class TtiMedarbejderinvesteringsselskabDk : TtiJuridicalPerson
  {
    [CLSCompliant(false)]
    [ComVisible(false)]
    new public class cq : TtiJuridicalPerson.ai
    {
    static cq()
    {
      // kk holds the cq instance, assigned before the forced outer initialization.
      kk = new TtiMedarbejderinvesteringsselskabDk.cq();
      RuntimeHelpers.RunClassConstructor(typeof(TtiMedarbejderinvesteringsselskabDk).TypeHandle);
    }
    public cq()
    {
      this.FInstanceTypeHandle = typeof(TtiMedarbejderinvesteringsselskabDk).TypeHandle;
      this.FClassParent = TtiJuridicalPerson.ai.ia;
    }
    /// <summary>
    /// Each call yields a distinct TtiMedarbejderinvesteringsselskabDk.
    /// </summary>
    public override object __n44d8890f883820620ec58307()
    {
      return
          (object) new TtiMedarbejderinvesteringsselskabDk();
    }
   }
  }
  #endregion TtiMedarbejderinvesteringsselskabDk

  #region TtiOffentligEjetVirksomhedDk
  /// <summary>
  /// TtiOffentligEjetVirksomhedDk is a juridical kind described by cr.
  /// </summary>
  [TUnitName("tiCustomClientUnit")]
  public class TtiOffentligEjetVirksomhedDk : TtiJuridicalPerson
  {
    [CLSCompliant(false)]
    [ComVisible(false)]
    new public class cr : TtiJuridicalPerson.ai
    {
    static cr()
    {
      // kl receives the cr instance created by this static constructor.
      kl = new TtiOffentligEjetVirksomhedDk.cr();
      RuntimeHelpers.RunClassConstructor(typeof(TtiOffentligEjetVirksomhedDk).TypeHandle);
    }
    public cr()
    {
      this.FInstanceTypeHandle = typeof(TtiOffentligEjetVirksomhedDk).TypeHandle;
      // The parent value comes from TtiJuridicalPerson.ai.ia, like every juridical block here.
      this.FClassParent = TtiJuridicalPerson.ai.ia;
    }
    /// <summary>
    /// Builds a new TtiOffentligEjetVirksomhedDk, returned as object for the caller to cast.
    /// </summary>
    public override object __n44d8890f883820620ec58307()
    {
      return
          (object) new TtiOffentligEjetVirksomhedDk();
    }
   }
  }
  #endregion TtiOffentligEjetVirksomhedDk
}
