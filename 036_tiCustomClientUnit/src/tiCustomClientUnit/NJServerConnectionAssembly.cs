/*
 * Declares a set of client-specific person types. Each one is an empty subclass of
 * TtiJuridicalPerson, or of TtiNaturalPerson in the case of TtiPrivatePerson and
 * TtiPrivatpersonDk. Each is paired with a nested metaclass that can create objects of it without
 * the caller naming the concrete type. Every metaclass follows one pattern. Its static constructor
 * builds one object, stores it in Instance, and then forces the outer class's own type
 * initializer. Its instance constructor records the outer class's type handle and links
 * FClassParent to the parent metaclass's Instance. CreateInstance is the factory step, and a
 * parent metaclass is always initialized before its child reads it.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
using NJUSpecificUnit;

namespace tiCustomClientUnit
{
  /// <summary>
  /// Adds no fields or methods to TtiJuridicalPerson, so all state and behaviour are inherited. The
  /// nested metaclass mirrors the inheritance one level over, deriving from MetaTtiJuridicalPerson
  /// just as the outer class derives from TtiJuridicalPerson. TUnitName records tiCustomClientUnit,
  /// and every class in this unit carries that same value.
  /// </summary>
  [TUnitName("tiCustomClientUnit")]
  public class TtiBostadsrattsforening : TtiJuridicalPerson
  {
    [CLSCompliant(false)]
    [ComVisible(false)]
    public partial class MetaTtiBostadsrattsforening : TtiJuridicalPerson.MetaTtiJuridicalPerson
    {
      /// <summary>
      /// Runs from the static constructor below. base() runs first, so MetaTtiJuridicalPerson's
      /// constructor work is finished before the two fields here receive this class's values.
      /// Instance is not yet assigned while this body runs, so code here must not read this
      /// metaclass's own Instance.
      /// </summary>
      public MetaTtiBostadsrattsforening() : base()
      {
        // Stores the handle of the outer class, not of the metaclass, because the outer class is
        // the type that CreateInstance builds. The two must name the same class.
        this.FInstanceTypeHandle = typeof(TtiBostadsrattsforening).TypeHandle;
        // Reading the parent's Instance forces MetaTtiJuridicalPerson's static constructor if it
        // has not run yet. The parent is therefore initialized before this link is filled.
        this.FClassParent = TtiJuridicalPerson.MetaTtiJuridicalPerson.Instance;
      }

      /// <summary>
      /// The CLR runs this at most once per AppDomain, on first use of the metaclass, and
      /// serializes concurrent first use. The order matters: Instance is set first and the outer
      /// class is initialized second, so anything the outer class's initializer does through this
      /// metaclass finds the object already in place.
      /// </summary>
      static MetaTtiBostadsrattsforening()
      {
        Instance = new MetaTtiBostadsrattsforening();
        // RunClassConstructor runs TtiBostadsrattsforening's static constructor if it has not run
        // and does nothing otherwise. Touching the metaclass is therefore enough to initialize the
        // class it describes.
        RuntimeHelpers.RunClassConstructor(typeof(TtiBostadsrattsforening).TypeHandle);
      }

      /// <summary>
      /// Acts as a virtual constructor. A caller holding only a MetaTtiJuridicalPerson reference to
      /// this object gets a TtiBostadsrattsforening back, typed as Object and built with the
      /// parameterless constructor.
      /// </summary>
      public override System.Object CreateInstance()
      {
        return new TtiBostadsrattsforening();
      }
    }
  }
  
  /// <summary>
  /// An empty TtiJuridicalPerson subclass. Its metaclass is reached from outside as
  /// TtiKommunOrkommunalforbund.MetaTtiKommunOrkommunalforbund, because it is nested in the class
  /// it creates.
  /// </summary>
  [TUnitName("tiCustomClientUnit")]
  public class TtiKommunOrkommunalforbund : TtiJuridicalPerson
  {
    [CLSCompliant(false)]
    [ComVisible(false)]
    public partial class MetaTtiKommunOrkommunalforbund : TtiJuridicalPerson.MetaTtiJuridicalPerson
    {
      /// <summary>
      /// Public, so nothing here prevents further metaclass objects from being made. The one the
      /// static constructor stores in Instance is the object this pattern shares.
      /// </summary>
      public MetaTtiKommunOrkommunalforbund() : base()
      {
        this.FInstanceTypeHandle = typeof(TtiKommunOrkommunalforbund).TypeHandle;
        this.FClassParent = TtiJuridicalPerson.MetaTtiJuridicalPerson.Instance;
      }

      static MetaTtiKommunOrkommunalforbund()
      {
        Instance = new MetaTtiKommunOrkommunalforbund();
        // If TtiKommunOrkommunalforbund's own static constructor throws, RunClassConstructor
        // raises TypeInitializationException. This static constructor then fails, and the
        // metaclass type stays unusable for the rest of the AppDomain.
        RuntimeHelpers.RunClassConstructor(typeof(TtiKommunOrkommunalforbund).TypeHandle);
      }

      public override System.Object CreateInstance()
      {
        return new TtiKommunOrkommunalforbund();
      }
    }
  }
  
  /// <summary>
  /// One of the two classes here built on TtiNaturalPerson rather than TtiJuridicalPerson. Its
  /// metaclass therefore derives from MetaTtiNaturalPerson. The parent link below must name the
  /// same branch as the C# base class, or FClassParent would report a different ancestry from the
  /// real one.
  /// </summary>
  [TUnitName("tiCustomClientUnit")]
  public class TtiPrivatePerson : TtiNaturalPerson
  {
    [CLSCompliant(false)]
    [ComVisible(false)]
    public partial class MetaTtiPrivatePerson : TtiNaturalPerson.MetaTtiNaturalPerson
    {
      public MetaTtiPrivatePerson() : base()
      {
        this.FInstanceTypeHandle = typeof(TtiPrivatePerson).TypeHandle;
        // Links to MetaTtiNaturalPerson.Instance to match the TtiNaturalPerson base. A copy of
        // this line taken unchanged from one of the juridical classes would break that match.
        this.FClassParent = TtiNaturalPerson.MetaTtiNaturalPerson.Instance;
      }

      static MetaTtiPrivatePerson()
      {
        Instance = new MetaTtiPrivatePerson();
        RuntimeHelpers.RunClassConstructor(typeof(TtiPrivatePerson).TypeHandle);
      }

      public override System.Object CreateInstance()
      {
        // Returns the new TtiPrivatePerson typed as Object, so callers cast it to TtiNaturalPerson
        // or to the concrete class as they need.
        return new TtiPrivatePerson();
      }
    }
  }
  
  /// <summary>
  /// An empty juridical subclass. When adding a class of this kind, each place that names the type
  /// must agree: the metaclass base, both typeof calls, the new metaclass and the new object.
  /// Nothing at run time checks that the stored handle and the created object match.
  /// </summary>
  [TUnitName("tiCustomClientUnit")]
  public class TtiJointStockCompany : TtiJuridicalPerson
  {
    [CLSCompliant(false)]
    [ComVisible(false)]
    public partial class MetaTtiJointStockCompany : TtiJuridicalPerson.MetaTtiJuridicalPerson
    {
      public MetaTtiJointStockCompany() : base()
      {
        this.FInstanceTypeHandle = typeof(TtiJointStockCompany).TypeHandle;
        this.FClassParent = TtiJuridicalPerson.MetaTtiJuridicalPerson.Instance;
      }

      static MetaTtiJointStockCompany()
      {
        Instance = new MetaTtiJointStockCompany();
        RuntimeHelpers.RunClassConstructor(typeof(TtiJointStockCompany).TypeHandle);
      }

      public override System.Object CreateInstance()
      {
        return new TtiJointStockCompany();
      }
    }
  }
  
  /// <summary>
  /// A TtiTradingCompany object differs from a plain TtiJuridicalPerson only in its runtime type.
  /// That type is what this metaclass records and creates.
  /// </summary>
  [TUnitName("tiCustomClientUnit")]
  public class TtiTradingCompany : TtiJuridicalPerson
  {
    [CLSCompliant(false)]
    [ComVisible(false)]
    public partial class MetaTtiTradingCompany : TtiJuridicalPerson.MetaTtiJuridicalPerson
    {
      public MetaTtiTradingCompany() : base()
      {
        this.FInstanceTypeHandle = typeof(TtiTradingCompany).TypeHandle;
        this.FClassParent = TtiJuridicalPerson.MetaTtiJuridicalPerson.Instance;
      }

      static MetaTtiTradingCompany()
      {
        Instance = new MetaTtiTradingCompany();
        RuntimeHelpers.RunClassConstructor(typeof(TtiTradingCompany).TypeHandle);
      }

      public override System.Object CreateInstance()
      {
        // Builds a new object on each call and caches nothing, so two calls return two distinct
        // instances.
        return new TtiTradingCompany();
      }
    }
  }
  
  /// <summary>
  /// Derives from TtiJuridicalPerson, so its metaclass follows the juridical branch, with
  /// MetaTtiJuridicalPerson as both its C# base and its FClassParent target.
  /// </summary>
  [TUnitName("tiCustomClientUnit")]
  public class TtiSoleProprietorshipNo : TtiJuridicalPerson
  {
    [CLSCompliant(false)]
    [ComVisible(false)]
    public partial class MetaTtiSoleProprietorshipNo : TtiJuridicalPerson.MetaTtiJuridicalPerson
    {
      public MetaTtiSoleProprietorshipNo() : base()
      {
        this.FInstanceTypeHandle = typeof(TtiSoleProprietorshipNo).TypeHandle;
        this.FClassParent = TtiJuridicalPerson.MetaTtiJuridicalPerson.Instance;
      }

      /// <summary>
      /// Forms the single point where MetaTtiSoleProprietorshipNo.Instance is assigned in this
      /// code. Because the CLR runs it once, later readers see the same object.
      /// </summary>
      static MetaTtiSoleProprietorshipNo()
      {
        Instance = new MetaTtiSoleProprietorshipNo();
        RuntimeHelpers.RunClassConstructor(typeof(TtiSoleProprietorshipNo).TypeHandle);
      }

      public override System.Object CreateInstance()
      {
        return new TtiSoleProprietorshipNo();
      }
    }
  }
  
  /// <summary>
  /// A juridical subclass with no members. As on every metaclass in this unit, ComVisible(false)
  /// keeps the metaclass out of COM exposure and CLSCompliant(false) exempts it from CLS checks.
  /// </summary>
  [TUnitName("tiCustomClientUnit")]
  public class TtiFoundationOrEndowmentOrFund : TtiJuridicalPerson
  {
    [CLSCompliant(false)]
    [ComVisible(false)]
    public partial class MetaTtiFoundationOrEndowmentOrFund : TtiJuridicalPerson.MetaTtiJuridicalPerson
    {
      public MetaTtiFoundationOrEndowmentOrFund() : base()
      {
        this.FInstanceTypeHandle = typeof(TtiFoundationOrEndowmentOrFund).TypeHandle;
        this.FClassParent = TtiJuridicalPerson.MetaTtiJuridicalPerson.Instance;
      }

      static MetaTtiFoundationOrEndowmentOrFund()
      {
        Instance = new MetaTtiFoundationOrEndowmentOrFund();
        RuntimeHelpers.RunClassConstructor(typeof(TtiFoundationOrEndowmentOrFund).TypeHandle);
      }

      public override System.Object CreateInstance()
      {
        return new TtiFoundationOrEndowmentOrFund();
      }
    }
  }
  
  /// <summary>
  /// Walking FClassParent from this metaclass reaches MetaTtiJuridicalPerson.Instance in one step.
  /// Going further depends on what that metaclass stores in its own field.
  /// </summary>
  [TUnitName("tiCustomClientUnit")]
  public class TtiLimitedPartnershipNo : TtiJuridicalPerson
  {
    [CLSCompliant(false)]
    [ComVisible(false)]
    public partial class MetaTtiLimitedPartnershipNo : TtiJuridicalPerson.MetaTtiJuridicalPerson
    {
      public MetaTtiLimitedPartnershipNo() : base()
      {
        this.FInstanceTypeHandle = typeof(TtiLimitedPartnershipNo).TypeHandle;
        this.FClassParent = TtiJuridicalPerson.MetaTtiJuridicalPerson.Instance;
      }

      static MetaTtiLimitedPartnershipNo()
      {
        Instance = new MetaTtiLimitedPartnershipNo();
        RuntimeHelpers.RunClassConstructor(typeof(TtiLimitedPartnershipNo).TypeHandle);
      }

      public override System.Object CreateInstance()
      {
        return new TtiLimitedPartnershipNo();
      }
    }
  }
  
  /// <summary>
  /// On first touch of MetaTtiVoluntaryAssociation, for example by constructing it or calling a
  /// member it declares, the static constructor builds the metaclass and initializes
  /// TtiVoluntaryAssociation. CreateInstance on that object then returns a fresh
  /// TtiVoluntaryAssociation.
  /// </summary>
  [TUnitName("tiCustomClientUnit")]
  public class TtiVoluntaryAssociation : TtiJuridicalPerson
  {
    [CLSCompliant(false)]
    [ComVisible(false)]
    public partial class MetaTtiVoluntaryAssociation : TtiJuridicalPerson.MetaTtiJuridicalPerson
    {
      public MetaTtiVoluntaryAssociation() : base()
      {
        this.FInstanceTypeHandle = typeof(TtiVoluntaryAssociation).TypeHandle;
        this.FClassParent = TtiJuridicalPerson.MetaTtiJuridicalPerson.Instance;
      }

      static MetaTtiVoluntaryAssociation()
      {
        Instance = new MetaTtiVoluntaryAssociation();
        RuntimeHelpers.RunClassConstructor(typeof(TtiVoluntaryAssociation).TypeHandle);
      }

      public override System.Object CreateInstance()
      {
        return new TtiVoluntaryAssociation();
      }
    }
  }
  
  [TUnitName("tiCustomClientUnit")]
  public class TtiEconomicAssociation : TtiJuridicalPerson
  {
    [CLSCompliant(false)]
    [ComVisible(false)]
    public partial class MetaTtiEconomicAssociation : TtiJuridicalPerson.MetaTtiJuridicalPerson
    {
      /// <summary>
      /// Because of the base() call, any default that MetaTtiJuridicalPerson's constructor gives
      /// the two fields is replaced by the assignments below. At the end, the fields hold this
      /// class's handle and parent.
      /// </summary>
      public MetaTtiEconomicAssociation() : base()
      {
        this.FInstanceTypeHandle = typeof(TtiEconomicAssociation).TypeHandle;
        this.FClassParent = TtiJuridicalPerson.MetaTtiJuridicalPerson.Instance;
      }

      static MetaTtiEconomicAssociation()
      {
        Instance = new MetaTtiEconomicAssociation();
        RuntimeHelpers.RunClassConstructor(typeof(TtiEconomicAssociation).TypeHandle);
      }

      public override System.Object CreateInstance()
      {
        return new TtiEconomicAssociation();
      }
    }
  }
  
  /// <summary>
  /// Traced from a cold start: first use of MetaTtiGeneralPartnershipWithSharedResponsibility runs
  /// its static constructor. The new metaclass reads MetaTtiJuridicalPerson.Instance, which
  /// initializes that metaclass first. The outer handle and parent link are then stored, Instance
  /// is set, and finally TtiGeneralPartnershipWithSharedResponsibility's initializer runs.
  /// </summary>
  [TUnitName("tiCustomClientUnit")]
  public class TtiGeneralPartnershipWithSharedResponsibility : TtiJuridicalPerson
  {
    [CLSCompliant(false)]
    [ComVisible(false)]
    public partial class MetaTtiGeneralPartnershipWithSharedResponsibility : TtiJuridicalPerson.MetaTtiJuridicalPerson
    {
      public MetaTtiGeneralPartnershipWithSharedResponsibility() : base()
      {
        this.FInstanceTypeHandle = typeof(TtiGeneralPartnershipWithSharedResponsibility).TypeHandle;
        this.FClassParent = TtiJuridicalPerson.MetaTtiJuridicalPerson.Instance;
      }

      static MetaTtiGeneralPartnershipWithSharedResponsibility()
      {
        Instance = new MetaTtiGeneralPartnershipWithSharedResponsibility();
        RuntimeHelpers.RunClassConstructor(typeof(TtiGeneralPartnershipWithSharedResponsibility).TypeHandle);
      }

      public override System.Object CreateInstance()
      {
        return new TtiGeneralPartnershipWithSharedResponsibility();
      }
    }
  }
  
  /// <summary>
  /// An empty juridical subclass with its own metaclass. It has no link to any other class in this
  /// unit apart from the shared TtiJuridicalPerson parent.
  /// </summary>
  [TUnitName("tiCustomClientUnit")]
  public class TtiPublicLimitedCompany : TtiJuridicalPerson
  {
    [CLSCompliant(false)]
    [ComVisible(false)]
    public partial class MetaTtiPublicLimitedCompany : TtiJuridicalPerson.MetaTtiJuridicalPerson
    {
      public MetaTtiPublicLimitedCompany() : base()
      {
        this.FInstanceTypeHandle = typeof(TtiPublicLimitedCompany).TypeHandle;
        this.FClassParent = TtiJuridicalPerson.MetaTtiJuridicalPerson.Instance;
      }

      static MetaTtiPublicLimitedCompany()
      {
        Instance = new MetaTtiPublicLimitedCompany();
        RuntimeHelpers.RunClassConstructor(typeof(TtiPublicLimitedCompany).TypeHandle);
      }

      public override System.Object CreateInstance()
      {
        return new TtiPublicLimitedCompany();
      }
    }
  }
  
  /// <summary>
  /// An empty juridical subclass whose metaclass follows the shared pattern unchanged.
  /// </summary>
  [TUnitName("tiCustomClientUnit")]
  public class TtiNorwegianRegisteredForeignCompany : TtiJuridicalPerson
  {
    [CLSCompliant(false)]
    [ComVisible(false)]
    public partial class MetaTtiNorwegianRegisteredForeignCompany : TtiJuridicalPerson.MetaTtiJuridicalPerson
    {
      public MetaTtiNorwegianRegisteredForeignCompany() : base()
      {
        this.FInstanceTypeHandle = typeof(TtiNorwegianRegisteredForeignCompany).TypeHandle;
        this.FClassParent = TtiJuridicalPerson.MetaTtiJuridicalPerson.Instance;
      }

      static MetaTtiNorwegianRegisteredForeignCompany()
      {
        Instance = new MetaTtiNorwegianRegisteredForeignCompany();
        RuntimeHelpers.RunClassConstructor(typeof(TtiNorwegianRegisteredForeignCompany).TypeHandle);
      }

      public override System.Object CreateInstance()
      {
        // Relies on the outer class's implicit parameterless constructor. Declaring a constructor
        // with parameters on TtiNorwegianRegisteredForeignCompany would remove that constructor
        // and break this line, unless a parameterless one is declared as well.
        return new TtiNorwegianRegisteredForeignCompany();
      }
    }
  }
  
  /// <summary>
  /// An empty juridical subclass. Code that only needs to tell this kind apart from others can test
  /// the runtime type, because the class adds no data.
  /// </summary>
  [TUnitName("tiCustomClientUnit")]
  public class TtiResidentialCondominium : TtiJuridicalPerson
  {
    [CLSCompliant(false)]
    [ComVisible(false)]
    public partial class MetaTtiResidentialCondominium : TtiJuridicalPerson.MetaTtiJuridicalPerson
    {
      public MetaTtiResidentialCondominium() : base()
      {
        this.FInstanceTypeHandle = typeof(TtiResidentialCondominium).TypeHandle;
        this.FClassParent = TtiJuridicalPerson.MetaTtiJuridicalPerson.Instance;
      }

      static MetaTtiResidentialCondominium()
      {
        Instance = new MetaTtiResidentialCondominium();
        RuntimeHelpers.RunClassConstructor(typeof(TtiResidentialCondominium).TypeHandle);
      }

      public override System.Object CreateInstance()
      {
        return new TtiResidentialCondominium();
      }
    }
  }
  
  /// <summary>
  /// A juridical subclass with its own metaclass and Instance. It is independent of
  /// TtiHousingAssociation below, even though both sit directly under TtiJuridicalPerson.
  /// </summary>
  [TUnitName("tiCustomClientUnit")]
  public class TtiHousingCooperative : TtiJuridicalPerson
  {
    [CLSCompliant(false)]
    [ComVisible(false)]
    public partial class MetaTtiHousingCooperative : TtiJuridicalPerson.MetaTtiJuridicalPerson
    {
      public MetaTtiHousingCooperative() : base()
      {
        this.FInstanceTypeHandle = typeof(TtiHousingCooperative).TypeHandle;
        this.FClassParent = TtiJuridicalPerson.MetaTtiJuridicalPerson.Instance;
      }

      static MetaTtiHousingCooperative()
      {
        Instance = new MetaTtiHousingCooperative();
        RuntimeHelpers.RunClassConstructor(typeof(TtiHousingCooperative).TypeHandle);
      }

      public override System.Object CreateInstance()
      {
        return new TtiHousingCooperative();
      }
    }
  }
  
  /// <summary>
  /// A separate juridical subclass from TtiHousingCooperative. Each class keeps its own metaclass
  /// object, so changing one leaves the other untouched.
  /// </summary>
  [TUnitName("tiCustomClientUnit")]
  public class TtiHousingAssociation : TtiJuridicalPerson
  {
    [CLSCompliant(false)]
    [ComVisible(false)]
    public partial class MetaTtiHousingAssociation : TtiJuridicalPerson.MetaTtiJuridicalPerson
    {
      public MetaTtiHousingAssociation() : base()
      {
        this.FInstanceTypeHandle = typeof(TtiHousingAssociation).TypeHandle;
        this.FClassParent = TtiJuridicalPerson.MetaTtiJuridicalPerson.Instance;
      }

      static MetaTtiHousingAssociation()
      {
        Instance = new MetaTtiHousingAssociation();
        RuntimeHelpers.RunClassConstructor(typeof(TtiHousingAssociation).TypeHandle);
      }

      public override System.Object CreateInstance()
      {
        return new TtiHousingAssociation();
      }
    }
  }
  
  /// <summary>
  /// An empty juridical subclass that uses the same metaclass layout as its neighbours.
  /// </summary>
  [TUnitName("tiCustomClientUnit")]
  public class TtiPublicEnterprise : TtiJuridicalPerson
  {
    [CLSCompliant(false)]
    [ComVisible(false)]
    public partial class MetaTtiPublicEnterprise : TtiJuridicalPerson.MetaTtiJuridicalPerson
    {
      public MetaTtiPublicEnterprise() : base()
      {
        this.FInstanceTypeHandle = typeof(TtiPublicEnterprise).TypeHandle;
        this.FClassParent = TtiJuridicalPerson.MetaTtiJuridicalPerson.Instance;
      }

      static MetaTtiPublicEnterprise()
      {
        Instance = new MetaTtiPublicEnterprise();
        RuntimeHelpers.RunClassConstructor(typeof(TtiPublicEnterprise).TypeHandle);
      }

      public override System.Object CreateInstance()
      {
        return new TtiPublicEnterprise();
      }
    }
  }
  
  /// <summary>
  /// A juridical subclass with no members of its own. Like the others, it depends on
  /// TtiJuridicalPerson for all state and behaviour.
  /// </summary>
  [TUnitName("tiCustomClientUnit")]
  public class TtiOtherLegalPerson : TtiJuridicalPerson
  {
    [CLSCompliant(false)]
    [ComVisible(false)]
    public partial class MetaTtiOtherLegalPerson : TtiJuridicalPerson.MetaTtiJuridicalPerson
    {
      public MetaTtiOtherLegalPerson() : base()
      {
        this.FInstanceTypeHandle = typeof(TtiOtherLegalPerson).TypeHandle;
        this.FClassParent = TtiJuridicalPerson.MetaTtiJuridicalPerson.Instance;
      }

      static MetaTtiOtherLegalPerson()
      {
        Instance = new MetaTtiOtherLegalPerson();
        RuntimeHelpers.RunClassConstructor(typeof(TtiOtherLegalPerson).TypeHandle);
      }

      public override System.Object CreateInstance()
      {
        return new TtiOtherLegalPerson();
      }
    }
  }
  
  /// <summary>
  /// The second TtiNaturalPerson subclass in this unit. As with TtiPrivatePerson, both the
  /// metaclass base and the FClassParent target come from the natural-person branch.
  /// </summary>
  [TUnitName("tiCustomClientUnit")]
  public class TtiPrivatpersonDk : TtiNaturalPerson
  {
    [CLSCompliant(false)]
    [ComVisible(false)]
    public partial class MetaTtiPrivatpersonDk : TtiNaturalPerson.MetaTtiNaturalPerson
    {
      public MetaTtiPrivatpersonDk() : base()
      {
        this.FInstanceTypeHandle = typeof(TtiPrivatpersonDk).TypeHandle;
        // Must stay MetaTtiNaturalPerson.Instance to mirror the TtiNaturalPerson base declared
        // above.
        this.FClassParent = TtiNaturalPerson.MetaTtiNaturalPerson.Instance;
      }

      static MetaTtiPrivatpersonDk()
      {
        Instance = new MetaTtiPrivatpersonDk();
        RuntimeHelpers.RunClassConstructor(typeof(TtiPrivatpersonDk).TypeHandle);
      }

      public override System.Object CreateInstance()
      {
        return new TtiPrivatpersonDk();
      }
    }
  }
  
  /// <summary>
  /// From here on the classes carry a Dk suffix. Apart from TtiPrivatpersonDk above, all of them
  /// derive from TtiJuridicalPerson and repeat the juridical metaclass pattern.
  /// </summary>
  [TUnitName("tiCustomClientUnit")]
  public class TtiAktieselskabDk : TtiJuridicalPerson
  {
    [CLSCompliant(false)]
    [ComVisible(false)]
    public partial class MetaTtiAktieselskabDk : TtiJuridicalPerson.MetaTtiJuridicalPerson
    {
      public MetaTtiAktieselskabDk() : base()
      {
        this.FInstanceTypeHandle = typeof(TtiAktieselskabDk).TypeHandle;
        this.FClassParent = TtiJuridicalPerson.MetaTtiJuridicalPerson.Instance;
      }

      static MetaTtiAktieselskabDk()
      {
        Instance = new MetaTtiAktieselskabDk();
        // Reading this metaclass alone is enough to bring TtiAktieselskabDk's static state up,
        // because this call runs the outer class's initializer if it is still pending.
        RuntimeHelpers.RunClassConstructor(typeof(TtiAktieselskabDk).TypeHandle);
      }

      public override System.Object CreateInstance()
      {
        return new TtiAktieselskabDk();
      }
    }
  }
  
  /// <summary>
  /// An empty juridical subclass with its own metaclass.
  /// </summary>
  [TUnitName("tiCustomClientUnit")]
  public class TtiAndelsboligforeningDk : TtiJuridicalPerson
  {
    [CLSCompliant(false)]
    [ComVisible(false)]
    public partial class MetaTtiAndelsboligforeningDk : TtiJuridicalPerson.MetaTtiJuridicalPerson
    {
      public MetaTtiAndelsboligforeningDk() : base()
      {
        this.FInstanceTypeHandle = typeof(TtiAndelsboligforeningDk).TypeHandle;
        this.FClassParent = TtiJuridicalPerson.MetaTtiJuridicalPerson.Instance;
      }

      static MetaTtiAndelsboligforeningDk()
      {
        Instance = new MetaTtiAndelsboligforeningDk();
        // Passes the outer class's handle, not the metaclass's. The metaclass initializer is the
        // one already running here, so passing its own handle would return without doing anything.
        RuntimeHelpers.RunClassConstructor(typeof(TtiAndelsboligforeningDk).TypeHandle);
      }

      public override System.Object CreateInstance()
      {
        return new TtiAndelsboligforeningDk();
      }
    }
  }
  
  /// <summary>
  /// An empty juridical subclass whose metaclass records its handle and its parent link.
  /// </summary>
  [TUnitName("tiCustomClientUnit")]
  public class TtiAndelsmejeriDk : TtiJuridicalPerson
  {
    [CLSCompliant(false)]
    [ComVisible(false)]
    public partial class MetaTtiAndelsmejeriDk : TtiJuridicalPerson.MetaTtiJuridicalPerson
    {
      public MetaTtiAndelsmejeriDk() : base()
      {
        // typeof on the outer class yields TtiAndelsmejeriDk's RuntimeTypeHandle, a small value
        // that Type.GetTypeFromHandle can turn back into the full Type.
        this.FInstanceTypeHandle = typeof(TtiAndelsmejeriDk).TypeHandle;
        this.FClassParent = TtiJuridicalPerson.MetaTtiJuridicalPerson.Instance;
      }

      static MetaTtiAndelsmejeriDk()
      {
        Instance = new MetaTtiAndelsmejeriDk();
        RuntimeHelpers.RunClassConstructor(typeof(TtiAndelsmejeriDk).TypeHandle);
      }

      public override System.Object CreateInstance()
      {
        return new TtiAndelsmejeriDk();
      }
    }
  }
  
  /// <summary>
  /// An empty juridical subclass.
  /// </summary>
  [TUnitName("tiCustomClientUnit")]
  public class TtiAndelsselskabDk : TtiJuridicalPerson
  {
    [CLSCompliant(false)]
    [ComVisible(false)]
    public partial class MetaTtiAndelsselskabDk : TtiJuridicalPerson.MetaTtiJuridicalPerson
    {
      public MetaTtiAndelsselskabDk() : base()
      {
        this.FInstanceTypeHandle = typeof(TtiAndelsselskabDk).TypeHandle;
        this.FClassParent = TtiJuridicalPerson.MetaTtiJuridicalPerson.Instance;
      }

      static MetaTtiAndelsselskabDk()
      {
        Instance = new MetaTtiAndelsselskabDk();
        RuntimeHelpers.RunClassConstructor(typeof(TtiAndelsselskabDk).TypeHandle);
      }

      public override System.Object CreateInstance()
      {
        // The override keeps the Object return type of the member it overrides, so the concrete
        // TtiAndelsselskabDk type is visible to callers only at run time.
        return new TtiAndelsselskabDk();
      }
    }
  }
  
  /// <summary>
  /// An empty juridical subclass. Its long name appears in each spot of the pattern, which the
  /// shared agreement rule covers too.
  /// </summary>
  [TUnitName("tiCustomClientUnit")]
  public class TtiAndelsselskabMedBegraensetAnsvarDk : TtiJuridicalPerson
  {
    [CLSCompliant(false)]
    [ComVisible(false)]
    public partial class MetaTtiAndelsselskabMedBegraensetAnsvarDk : TtiJuridicalPerson.MetaTtiJuridicalPerson
    {
      public MetaTtiAndelsselskabMedBegraensetAnsvarDk() : base()
      {
        this.FInstanceTypeHandle = typeof(TtiAndelsselskabMedBegraensetAnsvarDk).TypeHandle;
        this.FClassParent = TtiJuridicalPerson.MetaTtiJuridicalPerson.Instance;
      }

      static MetaTtiAndelsselskabMedBegraensetAnsvarDk()
      {
        // Initializing the metaclass type does not create any
        // TtiAndelsselskabMedBegraensetAnsvarDk objects. Those come only from calls to
        // CreateInstance.
        Instance = new MetaTtiAndelsselskabMedBegraensetAnsvarDk();
        RuntimeHelpers.RunClassConstructor(typeof(TtiAndelsselskabMedBegraensetAnsvarDk).TypeHandle);
      }

      public override System.Object CreateInstance()
      {
        return new TtiAndelsselskabMedBegraensetAnsvarDk();
      }
    }
  }
  
  /// <summary>
  /// An empty juridical subclass.
  /// </summary>
  [TUnitName("tiCustomClientUnit")]
  public class TtiAndenForeningDk : TtiJuridicalPerson
  {
    [CLSCompliant(false)]
    [ComVisible(false)]
    public partial class MetaTtiAndenForeningDk : TtiJuridicalPerson.MetaTtiJuridicalPerson
    {
      /// <summary>
      /// Builds the single metaclass object stored in Instance. No arguments are needed, because
      /// everything it records is fixed by the class it sits in.
      /// </summary>
      public MetaTtiAndenForeningDk() : base()
      {
        this.FInstanceTypeHandle = typeof(TtiAndenForeningDk).TypeHandle;
        this.FClassParent = TtiJuridicalPerson.MetaTtiJuridicalPerson.Instance;
      }

      static MetaTtiAndenForeningDk()
      {
        Instance = new MetaTtiAndenForeningDk();
        RuntimeHelpers.RunClassConstructor(typeof(TtiAndenForeningDk).TypeHandle);
      }

      public override System.Object CreateInstance()
      {
        return new TtiAndenForeningDk();
      }
    }
  }
  
  /// <summary>
  /// An empty juridical subclass with its own metaclass.
  /// </summary>
  [TUnitName("tiCustomClientUnit")]
  public class TtiAnpartsselskabDk : TtiJuridicalPerson
  {
    [CLSCompliant(false)]
    [ComVisible(false)]
    public partial class MetaTtiAnpartsselskabDk : TtiJuridicalPerson.MetaTtiJuridicalPerson
    {
      public MetaTtiAnpartsselskabDk() : base()
      {
        this.FInstanceTypeHandle = typeof(TtiAnpartsselskabDk).TypeHandle;
        this.FClassParent = TtiJuridicalPerson.MetaTtiJuridicalPerson.Instance;
      }

      static MetaTtiAnpartsselskabDk()
      {
        Instance = new MetaTtiAnpartsselskabDk();
        // Forces TtiAnpartsselskabDk's type initializer after Instance is set, never before.
        RuntimeHelpers.RunClassConstructor(typeof(TtiAnpartsselskabDk).TypeHandle);
      }

      public override System.Object CreateInstance()
      {
        return new TtiAnpartsselskabDk();
      }
    }
  }
  
  /// <summary>
  /// An empty juridical subclass.
  /// </summary>
  [TUnitName("tiCustomClientUnit")]
  public class TtiBrugsforeningDk : TtiJuridicalPerson
  {
    [CLSCompliant(false)]
    [ComVisible(false)]
    public partial class MetaTtiBrugsforeningDk : TtiJuridicalPerson.MetaTtiJuridicalPerson
    {
      public MetaTtiBrugsforeningDk() : base()
      {
        this.FInstanceTypeHandle = typeof(TtiBrugsforeningDk).TypeHandle;
        // Links to the juridical metaclass. This is the parent every Dk class here uses except
        // TtiPrivatpersonDk.
        this.FClassParent = TtiJuridicalPerson.MetaTtiJuridicalPerson.Instance;
      }

      static MetaTtiBrugsforeningDk()
      {
        Instance = new MetaTtiBrugsforeningDk();
        RuntimeHelpers.RunClassConstructor(typeof(TtiBrugsforeningDk).TypeHandle);
      }

      public override System.Object CreateInstance()
      {
        return new TtiBrugsforeningDk();
      }
    }
  }
  
  /// <summary>
  /// An empty juridical subclass.
  /// </summary>
  [TUnitName("tiCustomClientUnit")]
  public class TtiEnergiselskabDk : TtiJuridicalPerson
  {
    [CLSCompliant(false)]
    [ComVisible(false)]
    public partial class MetaTtiEnergiselskabDk : TtiJuridicalPerson.MetaTtiJuridicalPerson
    {
      public MetaTtiEnergiselskabDk() : base()
      {
        this.FInstanceTypeHandle = typeof(TtiEnergiselskabDk).TypeHandle;
        this.FClassParent = TtiJuridicalPerson.MetaTtiJuridicalPerson.Instance;
      }

      static MetaTtiEnergiselskabDk()
      {
        Instance = new MetaTtiEnergiselskabDk();
        RuntimeHelpers.RunClassConstructor(typeof(TtiEnergiselskabDk).TypeHandle);
      }

      public override System.Object CreateInstance()
      {
        // Each call gives the caller a new TtiEnergiselskabDk with no shared state beyond whatever
        // TtiJuridicalPerson keeps statically.
        return new TtiEnergiselskabDk();
      }
    }
  }
  
  /// <summary>
  /// An empty juridical subclass with the standard metaclass.
  /// </summary>
  [TUnitName("tiCustomClientUnit")]
  public class TtiEnkeltmandsvirksomhedDk : TtiJuridicalPerson
  {
    [CLSCompliant(false)]
    [ComVisible(false)]
    public partial class MetaTtiEnkeltmandsvirksomhedDk : TtiJuridicalPerson.MetaTtiJuridicalPerson
    {
      public MetaTtiEnkeltmandsvirksomhedDk() : base()
      {
        this.FInstanceTypeHandle = typeof(TtiEnkeltmandsvirksomhedDk).TypeHandle;
        this.FClassParent = TtiJuridicalPerson.MetaTtiJuridicalPerson.Instance;
      }

      static MetaTtiEnkeltmandsvirksomhedDk()
      {
        Instance = new MetaTtiEnkeltmandsvirksomhedDk();
        // If this throws TypeInitializationException, every later use of
        // MetaTtiEnkeltmandsvirksomhedDk in the same AppDomain throws again, without retrying the
        // initializer.
        RuntimeHelpers.RunClassConstructor(typeof(TtiEnkeltmandsvirksomhedDk).TypeHandle);
      }

      public override System.Object CreateInstance()
      {
        return new TtiEnkeltmandsvirksomhedDk();
      }
    }
  }
  
  /// <summary>
  /// An empty juridical subclass.
  /// </summary>
  [TUnitName("tiCustomClientUnit")]
  public class TtiErhvervsdrivendeFondDk : TtiJuridicalPerson
  {
    [CLSCompliant(false)]
    [ComVisible(false)]
    public partial class MetaTtiErhvervsdrivendeFondDk : TtiJuridicalPerson.MetaTtiJuridicalPerson
    {
      public MetaTtiErhvervsdrivendeFondDk() : base()
      {
        // Ties this metaclass to TtiErhvervsdrivendeFondDk. It must name the same class that
        // CreateInstance below constructs.
        this.FInstanceTypeHandle = typeof(TtiErhvervsdrivendeFondDk).TypeHandle;
        this.FClassParent = TtiJuridicalPerson.MetaTtiJuridicalPerson.Instance;
      }

      static MetaTtiErhvervsdrivendeFondDk()
      {
        Instance = new MetaTtiErhvervsdrivendeFondDk();
        RuntimeHelpers.RunClassConstructor(typeof(TtiErhvervsdrivendeFondDk).TypeHandle);
      }

      public override System.Object CreateInstance()
      {
        return new TtiErhvervsdrivendeFondDk();
      }
    }
  }
  
  /// <summary>
  /// An empty juridical subclass.
  /// </summary>
  [TUnitName("tiCustomClientUnit")]
  public class TtiFilialDk : TtiJuridicalPerson
  {
    [CLSCompliant(false)]
    [ComVisible(false)]
    public partial class MetaTtiFilialDk : TtiJuridicalPerson.MetaTtiJuridicalPerson
    {
      public MetaTtiFilialDk() : base()
      {
        this.FInstanceTypeHandle = typeof(TtiFilialDk).TypeHandle;
        this.FClassParent = TtiJuridicalPerson.MetaTtiJuridicalPerson.Instance;
      }

      static MetaTtiFilialDk()
      {
        Instance = new MetaTtiFilialDk();
        // Makes TtiFilialDk's static setup part of the metaclass's first use, so callers never
        // need to touch the outer class first.
        RuntimeHelpers.RunClassConstructor(typeof(TtiFilialDk).TypeHandle);
      }

      public override System.Object CreateInstance()
      {
        return new TtiFilialDk();
      }
    }
  }
  
  /// <summary>
  /// An empty juridical subclass with its own metaclass.
  /// </summary>
  [TUnitName("tiCustomClientUnit")]
  public class TtiFondSelvejendeInstitutionDk : TtiJuridicalPerson
  {
    [CLSCompliant(false)]
    [ComVisible(false)]
    public partial class MetaTtiFondSelvejendeInstitutionDk : TtiJuridicalPerson.MetaTtiJuridicalPerson
    {
      public MetaTtiFondSelvejendeInstitutionDk() : base()
      {
        this.FInstanceTypeHandle = typeof(TtiFondSelvejendeInstitutionDk).TypeHandle;
        this.FClassParent = TtiJuridicalPerson.MetaTtiJuridicalPerson.Instance;
      }

      static MetaTtiFondSelvejendeInstitutionDk()
      {
        Instance = new MetaTtiFondSelvejendeInstitutionDk();
        RuntimeHelpers.RunClassConstructor(typeof(TtiFondSelvejendeInstitutionDk).TypeHandle);
      }

      public override System.Object CreateInstance()
      {
        // Uses the parameterless constructor, so any field setup a new
        // TtiFondSelvejendeInstitutionDk needs happens in TtiJuridicalPerson's construction path.
        return new TtiFondSelvejendeInstitutionDk();
      }
    }
  }
  
  /// <summary>
  /// An empty juridical subclass.
  /// </summary>
  [TUnitName("tiCustomClientUnit")]
  public class TtiForeningMedBegraensetAnsvarDk : TtiJuridicalPerson
  {
    [CLSCompliant(false)]
    [ComVisible(false)]
    public partial class MetaTtiForeningMedBegraensetAnsvarDk : TtiJuridicalPerson.MetaTtiJuridicalPerson
    {
      public MetaTtiForeningMedBegraensetAnsvarDk() : base()
      {
        this.FInstanceTypeHandle = typeof(TtiForeningMedBegraensetAnsvarDk).TypeHandle;
        this.FClassParent = TtiJuridicalPerson.MetaTtiJuridicalPerson.Instance;
      }

      static MetaTtiForeningMedBegraensetAnsvarDk()
      {
        // Stores the new metaclass before the outer class's initializer runs on the next line,
        // keeping the same order as the rest of the unit.
        Instance = new MetaTtiForeningMedBegraensetAnsvarDk();
        RuntimeHelpers.RunClassConstructor(typeof(TtiForeningMedBegraensetAnsvarDk).TypeHandle);
      }

      public override System.Object CreateInstance()
      {
        return new TtiForeningMedBegraensetAnsvarDk();
      }
    }
  }
  
  /// <summary>
  /// An empty juridical subclass whose metaclass follows the juridical branch.
  /// </summary>
  [TUnitName("tiCustomClientUnit")]
  public class TtiFrivilligForeningDk : TtiJuridicalPerson
  {
    [CLSCompliant(false)]
    [ComVisible(false)]
    public partial class MetaTtiFrivilligForeningDk : TtiJuridicalPerson.MetaTtiJuridicalPerson
    {
      public MetaTtiFrivilligForeningDk() : base()
      {
        this.FInstanceTypeHandle = typeof(TtiFrivilligForeningDk).TypeHandle;
        // Forces MetaTtiJuridicalPerson to initialize if it has not already, so the parent link is
        // filled with a constructed object.
        this.FClassParent = TtiJuridicalPerson.MetaTtiJuridicalPerson.Instance;
      }

      static MetaTtiFrivilligForeningDk()
      {
        Instance = new MetaTtiFrivilligForeningDk();
        RuntimeHelpers.RunClassConstructor(typeof(TtiFrivilligForeningDk).TypeHandle);
      }

      public override System.Object CreateInstance()
      {
        return new TtiFrivilligForeningDk();
      }
    }
  }
  
  /// <summary>
  /// An empty juridical subclass.
  /// </summary>
  [TUnitName("tiCustomClientUnit")]
  public class TtiInteressentskabDk : TtiJuridicalPerson
  {
    [CLSCompliant(false)]
    [ComVisible(false)]
    public partial class MetaTtiInteressentskabDk : TtiJuridicalPerson.MetaTtiJuridicalPerson
    {
      public MetaTtiInteressentskabDk() : base()
      {
        this.FInstanceTypeHandle = typeof(TtiInteressentskabDk).TypeHandle;
        this.FClassParent = TtiJuridicalPerson.MetaTtiJuridicalPerson.Instance;
      }

      static MetaTtiInteressentskabDk()
      {
        Instance = new MetaTtiInteressentskabDk();
        RuntimeHelpers.RunClassConstructor(typeof(TtiInteressentskabDk).TypeHandle);
      }

      public override System.Object CreateInstance()
      {
        // Builds a TtiInteressentskabDk object on each call, and the caller receives it as Object.
        return new TtiInteressentskabDk();
      }
    }
  }
  
  /// <summary>
  /// An empty juridical subclass with its own metaclass and Instance.
  /// </summary>
  [TUnitName("tiCustomClientUnit")]
  public class TtiInvesteringsforeningDk : TtiJuridicalPerson
  {
    [CLSCompliant(false)]
    [ComVisible(false)]
    public partial class MetaTtiInvesteringsforeningDk : TtiJuridicalPerson.MetaTtiJuridicalPerson
    {
      /// <summary>
      /// Runs once, from this class's static constructor. base() completes the
      /// MetaTtiJuridicalPerson part before the handle and parent are recorded.
      /// </summary>
      public MetaTtiInvesteringsforeningDk() : base()
      {
        this.FInstanceTypeHandle = typeof(TtiInvesteringsforeningDk).TypeHandle;
        this.FClassParent = TtiJuridicalPerson.MetaTtiJuridicalPerson.Instance;
      }

      static MetaTtiInvesteringsforeningDk()
      {
        Instance = new MetaTtiInvesteringsforeningDk();
        RuntimeHelpers.RunClassConstructor(typeof(TtiInvesteringsforeningDk).TypeHandle);
      }

      public override System.Object CreateInstance()
      {
        return new TtiInvesteringsforeningDk();
      }
    }
  }
  
  /// <summary>
  /// An empty juridical subclass.
  /// </summary>
  [TUnitName("tiCustomClientUnit")]
  public class TtiIvaerksaetterselskabDk : TtiJuridicalPerson
  {
    [CLSCompliant(false)]
    [ComVisible(false)]
    public partial class MetaTtiIvaerksaetterselskabDk : TtiJuridicalPerson.MetaTtiJuridicalPerson
    {
      public MetaTtiIvaerksaetterselskabDk() : base()
      {
        this.FInstanceTypeHandle = typeof(TtiIvaerksaetterselskabDk).TypeHandle;
        this.FClassParent = TtiJuridicalPerson.MetaTtiJuridicalPerson.Instance;
      }

      static MetaTtiIvaerksaetterselskabDk()
      {
        Instance = new MetaTtiIvaerksaetterselskabDk();
        // Does nothing if TtiIvaerksaetterselskabDk was already initialized through some other use
        // of that class.
        RuntimeHelpers.RunClassConstructor(typeof(TtiIvaerksaetterselskabDk).TypeHandle);
      }

      public override System.Object CreateInstance()
      {
        return new TtiIvaerksaetterselskabDk();
      }
    }
  }
  
  /// <summary>
  /// An empty juridical subclass.
  /// </summary>
  [TUnitName("tiCustomClientUnit")]
  public class TtiKommanditselskabDk : TtiJuridicalPerson
  {
    [CLSCompliant(false)]
    [ComVisible(false)]
    public partial class MetaTtiKommanditselskabDk : TtiJuridicalPerson.MetaTtiJuridicalPerson
    {
      public MetaTtiKommanditselskabDk() : base()
      {
        this.FInstanceTypeHandle = typeof(TtiKommanditselskabDk).TypeHandle;
        // Walking FClassParent from MetaTtiKommanditselskabDk reaches the juridical metaclass in a
        // single step.
        this.FClassParent = TtiJuridicalPerson.MetaTtiJuridicalPerson.Instance;
      }

      static MetaTtiKommanditselskabDk()
      {
        Instance = new MetaTtiKommanditselskabDk();
        RuntimeHelpers.RunClassConstructor(typeof(TtiKommanditselskabDk).TypeHandle);
      }

      public override System.Object CreateInstance()
      {
        return new TtiKommanditselskabDk();
      }
    }
  }
  
  /// <summary>
  /// An empty juridical subclass with the standard metaclass.
  /// </summary>
  [TUnitName("tiCustomClientUnit")]
  public class TtiMedarbejderinvesteringsselskabDk : TtiJuridicalPerson
  {
    [CLSCompliant(false)]
    [ComVisible(false)]
    public partial class MetaTtiMedarbejderinvesteringsselskabDk : TtiJuridicalPerson.MetaTtiJuridicalPerson
    {
      public MetaTtiMedarbejderinvesteringsselskabDk() : base()
      {
        this.FInstanceTypeHandle = typeof(TtiMedarbejderinvesteringsselskabDk).TypeHandle;
        this.FClassParent = TtiJuridicalPerson.MetaTtiJuridicalPerson.Instance;
      }

      static MetaTtiMedarbejderinvesteringsselskabDk()
      {
        Instance = new MetaTtiMedarbejderinvesteringsselskabDk();
        RuntimeHelpers.RunClassConstructor(typeof(TtiMedarbejderinvesteringsselskabDk).TypeHandle);
      }

      public override System.Object CreateInstance()
      {
        // Returns a new TtiMedarbejderinvesteringsselskabDk. Because the metaclass derives from
        // MetaTtiJuridicalPerson, a caller working at that level reaches this override through
        // virtual dispatch.
        return new TtiMedarbejderinvesteringsselskabDk();
      }
    }
  }
  
  /// <summary>
  /// An empty juridical subclass.
  /// </summary>
  [TUnitName("tiCustomClientUnit")]
  public class TtiOffentligEjetVirksomhedDk : TtiJuridicalPerson
  {
    [CLSCompliant(false)]
    [ComVisible(false)]
    public partial class MetaTtiOffentligEjetVirksomhedDk : TtiJuridicalPerson.MetaTtiJuridicalPerson
    {
      public MetaTtiOffentligEjetVirksomhedDk() : base()
      {
        this.FInstanceTypeHandle = typeof(TtiOffentligEjetVirksomhedDk).TypeHandle;
        this.FClassParent = TtiJuridicalPerson.MetaTtiJuridicalPerson.Instance;
      }

      static MetaTtiOffentligEjetVirksomhedDk()
      {
        // The CLR guarantees that this assignment happens once, even if several threads first use
        // the metaclass at the same time.
        Instance = new MetaTtiOffentligEjetVirksomhedDk();
        RuntimeHelpers.RunClassConstructor(typeof(TtiOffentligEjetVirksomhedDk).TypeHandle);
      }

      public override System.Object CreateInstance()
      {
        return new TtiOffentligEjetVirksomhedDk();
      }
    }
  }
  
  /// <summary>
  /// The last class in the unit, with the same juridical shape as the classes before it.
  /// </summary>
  [TUnitName("tiCustomClientUnit")]
  public class TtiPartnerselskabDk : TtiJuridicalPerson
  {
    [CLSCompliant(false)]
    [ComVisible(false)]
    public partial class MetaTtiPartnerselskabDk : TtiJuridicalPerson.MetaTtiJuridicalPerson
    {
      public MetaTtiPartnerselskabDk() : base()
      {
        this.FInstanceTypeHandle = typeof(TtiPartnerselskabDk).TypeHandle;
        this.FClassParent = TtiJuridicalPerson.MetaTtiJuridicalPerson.Instance;
      }

      static MetaTtiPartnerselskabDk()
      {
        Instance = new MetaTtiPartnerselskabDk();
        RuntimeHelpers.RunClassConstructor(typeof(TtiPartnerselskabDk).TypeHandle);
      }

      public override System.Object CreateInstance()
      {
        // Creates a TtiPartnerselskabDk through its parameterless constructor. A constructor
        // change on that class has to keep this call compiling.
        return new TtiPartnerselskabDk();
      }
    }
  }
}
