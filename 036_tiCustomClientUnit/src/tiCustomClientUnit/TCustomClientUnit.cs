/*
 * Declares client entity classes, each a subclass of TtiJuridicalPerson or TtiNaturalPerson that
 * adds nothing but a nested class and a TUnitName tag of tiCustomClientUnit. Each nested class
 * derives from the parent's nested class. Its constructor records the outer type's handle in
 * FInstanceTypeHandle and sets FClassParent from a static member of the parent's nested class. Its
 * static constructor builds one instance, keeps it in a public static field, then forces the outer
 * type's initializer to run. Holders of that instance create objects of the outer type through its
 * __n44d8890f883820620ec58307 override, which returns them as object.
 */
using System;
using tiCustomUnit;

namespace tiCustomClientUnit
{
    /// <summary>
    /// Adds no fields or methods to TtiJuridicalPerson, so instances differ from the base only in
    /// their runtime type; the TUnitName attribute tags the class with the unit name
    /// tiCustomClientUnit, as on every outer class here.
    /// </summary>
    [Borland.Delphi.TUnitName("tiCustomClientUnit")]
    public class TtiBostadsrattsforening : TtiJuridicalPerson
    {
        /// <summary>
        /// Nested class whose instances pair TtiBostadsrattsforening with a parent value by setting
        /// fields inherited from TtiJuridicalPerson.an; ComVisible(false) keeps it out of COM
        /// exports and CLSCompliant(false) exempts it from CLS rule checks.
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(false)]
        [System.CLSCompliant(false)]
        public class be : TtiJuridicalPerson.an
        {
            /// <summary>
            /// The implicit base constructor of TtiJuridicalPerson.an runs before this body, so
            /// whatever it left in the two fields is replaced here. FInstanceTypeHandle gets the
            /// handle of TtiBostadsrattsforening, not of the base. FClassParent gets whatever
            /// TtiJuridicalPerson.an.ik yields at construction time.
            /// </summary>
            public be()
            {
                FInstanceTypeHandle = typeof(TtiBostadsrattsforening).TypeHandle;
                FClassParent = TtiJuridicalPerson.an.ik;
            }
            /// <summary>
            /// The runtime runs this once per application domain, on first use of be, such as the
            /// first read of jc; concurrent first uses wait for it rather than running it twice. If
            /// it throws, every later use of be fails with TypeInitializationException.
            /// </summary>
            static be()
            {
                // Assigned before the outer type's initializer is forced, so if that initializer
                // reads jc it finds this instance; in the reverse order it would see null, because
                // be's own initializer would still be in progress on the same thread.
                jc = new TtiBostadsrattsforening.be();
                // RunClassConstructor runs TtiBostadsrattsforening's type initializer now rather
                // than at first use, and does nothing if that initializer has already run.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TtiBostadsrattsforening).TypeHandle);
            }
            /// <summary>
            /// Returns a newly constructed TtiBostadsrattsforening typed as object, so callers cast
            /// it to reach its members; the typeof target in the constructor and the type created
            /// here must stay the same class, or the recorded handle and the objects made would
            /// disagree.
            /// </summary>
            public override object __n44d8890f883820620ec58307() => new TtiBostadsrattsforening();
            /// <summary>
            /// Public and not readonly, so code elsewhere can replace it; extra be objects made
            /// with the public constructor are not stored here.
            /// </summary>
            public static be jc;
        }
    }

    /// <summary>
    /// Same shape as TtiBostadsrattsforening: a TtiJuridicalPerson subclass that adds only its
    /// nested class bf.
    /// </summary>
    [Borland.Delphi.TUnitName("tiCustomClientUnit")]
    public class TtiKommunOrkommunalforbund : TtiJuridicalPerson
    {
        [System.Runtime.InteropServices.ComVisible(false)]
        [System.CLSCompliant(false)]
        public class bf : TtiJuridicalPerson.an
        {
            /// <summary>
            /// Records TtiKommunOrkommunalforbund's handle and reads FClassParent from
            /// TtiJuridicalPerson.an.ik, the same static member every juridical nested class here
            /// reads.
            /// </summary>
            public bf()
            {
                FInstanceTypeHandle = typeof(TtiKommunOrkommunalforbund).TypeHandle;
                FClassParent = TtiJuridicalPerson.an.ik;
            }
            /// <summary>
            /// Stores the single instance in jd first, then runs TtiKommunOrkommunalforbund's type
            /// initializer; the first outside read of jd triggers this, so that read already sees a
            /// non-null value.
            /// </summary>
            static bf()
            {
                jd = new TtiKommunOrkommunalforbund.bf();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TtiKommunOrkommunalforbund).TypeHandle);
            }
            public override object __n44d8890f883820620ec58307() => new TtiKommunOrkommunalforbund();
            public static bf jd;
        }
    }

    /// <summary>
    /// Derives from TtiNaturalPerson, unlike the juridical types, so its nested class bg builds on
    /// TtiNaturalPerson.av instead of TtiJuridicalPerson.an.
    /// </summary>
    [Borland.Delphi.TUnitName("tiCustomClientUnit")]
    public class TtiPrivatePerson : TtiNaturalPerson
    {
        [System.CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public class bg : TtiNaturalPerson.av
        {
            public bg()
            {
                // TtiPrivatePerson's handle replaces whatever the TtiNaturalPerson.av constructor
                // stored.
                FInstanceTypeHandle = typeof(TtiPrivatePerson).TypeHandle;
                // FClassParent comes from TtiNaturalPerson.av.it rather than
                // TtiJuridicalPerson.an.ik; copying a juridical sibling's constructor here would
                // take the parent value from the other hierarchy while FInstanceTypeHandle still
                // named TtiPrivatePerson.
                FClassParent = TtiNaturalPerson.av.it;
            }
            static bg()
            {
                je = new TtiPrivatePerson.bg();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TtiPrivatePerson).TypeHandle);
            }
            /// <summary>
            /// Returns a new TtiPrivatePerson typed as object; callers cast it to TtiPrivatePerson
            /// or TtiNaturalPerson to use it.
            /// </summary>
            public override object __n44d8890f883820620ec58307() => new TtiPrivatePerson();
            public static bg je;
        }
    }

    /// <summary>
    /// Juridical type whose nested class bh keeps its single instance in jf.
    /// </summary>
    [Borland.Delphi.TUnitName("tiCustomClientUnit")]
    public class TtiJointStockCompany : TtiJuridicalPerson
    {
        [System.Runtime.InteropServices.ComVisible(false)]
        [System.CLSCompliant(false)]
        public class bh : TtiJuridicalPerson.an
        {
            public bh()
            {
                FInstanceTypeHandle = typeof(TtiJointStockCompany).TypeHandle;
                FClassParent = TtiJuridicalPerson.an.ik;
            }
            /// <summary>
            /// Reading TtiJointStockCompany.bh.jf for the first time runs this constructor before
            /// the value is returned, so the caller gets the new instance rather than null; later
            /// reads return that same object.
            /// </summary>
            static bh()
            {
                jf = new TtiJointStockCompany.bh();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TtiJointStockCompany).TypeHandle);
            }
            /// <summary>
            /// Each call builds a fresh TtiJointStockCompany, so ReferenceEquals on the results of
            /// two calls is false.
            /// </summary>
            public override object __n44d8890f883820620ec58307() => new TtiJointStockCompany();
            public static bh jf;
        }
    }

    /// <summary>
    /// Juridical type whose nested class bi keeps its instance in jg; because bi and its
    /// constructor are public, outside code can build more bi objects, but only the one made by the
    /// static constructor lands in jg.
    /// </summary>
    [Borland.Delphi.TUnitName("tiCustomClientUnit")]
    public class TtiTradingCompany : TtiJuridicalPerson
    {
        [System.Runtime.InteropServices.ComVisible(false)]
        [System.CLSCompliant(false)]
        public class bi : TtiJuridicalPerson.an
        {
            public bi()
            {
                FInstanceTypeHandle = typeof(TtiTradingCompany).TypeHandle;
                FClassParent = TtiJuridicalPerson.an.ik;
            }
            static bi()
            {
                jg = new TtiTradingCompany.bi();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TtiTradingCompany).TypeHandle);
            }
            /// <summary>
            /// The TtiTradingCompany created here goes through its implicit parameterless
            /// constructor, which calls TtiJuridicalPerson's parameterless constructor.
            /// </summary>
            public override object __n44d8890f883820620ec58307() => new TtiTradingCompany();
            public static bi jg;
        }
    }

    /// <summary>
    /// Juridical type whose nested class bj keeps its single instance in jh.
    /// </summary>
    [Borland.Delphi.TUnitName("tiCustomClientUnit")]
    public class TtiSoleProprietorshipNo : TtiJuridicalPerson
    {
        [System.Runtime.InteropServices.ComVisible(false)]
        [System.CLSCompliant(false)]
        public class bj : TtiJuridicalPerson.an
        {
            public bj()
            {
                FInstanceTypeHandle = typeof(TtiSoleProprietorshipNo).TypeHandle;
                FClassParent = TtiJuridicalPerson.an.ik;
            }
            static bj()
            {
                // The assignment to jh comes first; the RunClassConstructor call after it touches
                // only TtiSoleProprietorshipNo's own initializer.
                jh = new TtiSoleProprietorshipNo.bj();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TtiSoleProprietorshipNo).TypeHandle);
            }
            public override object __n44d8890f883820620ec58307() => new TtiSoleProprietorshipNo();
            public static bj jh;
        }
    }

    /// <summary>
    /// Juridical type with nested class bk and static field ji; its attributes are listed in the
    /// opposite order from be, which changes nothing since attribute order carries no meaning.
    /// </summary>
    [Borland.Delphi.TUnitName("tiCustomClientUnit")]
    public class TtiFoundationOrEndowmentOrFund : TtiJuridicalPerson
    {
        [System.CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public class bk : TtiJuridicalPerson.an
        {
            public bk()
            {
                // Names TtiFoundationOrEndowmentOrFund, the same type the factory below creates,
                // keeping the recorded handle and the built objects in step.
                FInstanceTypeHandle = typeof(TtiFoundationOrEndowmentOrFund).TypeHandle;
                FClassParent = TtiJuridicalPerson.an.ik;
            }
            static bk()
            {
                ji = new TtiFoundationOrEndowmentOrFund.bk();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TtiFoundationOrEndowmentOrFund).TypeHandle);
            }
            public override object __n44d8890f883820620ec58307() => new TtiFoundationOrEndowmentOrFund();
            public static bk ji;
        }
    }

    /// <summary>
    /// Juridical type whose nested class bl keeps its single instance in jj.
    /// </summary>
    [Borland.Delphi.TUnitName("tiCustomClientUnit")]
    public class TtiLimitedPartnershipNo : TtiJuridicalPerson
    {
        [System.Runtime.InteropServices.ComVisible(false)]
        [System.CLSCompliant(false)]
        public class bl : TtiJuridicalPerson.an
        {
            public bl()
            {
                FInstanceTypeHandle = typeof(TtiLimitedPartnershipNo).TypeHandle;
                FClassParent = TtiJuridicalPerson.an.ik;
            }
            static bl()
            {
                jj = new TtiLimitedPartnershipNo.bl();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TtiLimitedPartnershipNo).TypeHandle);
            }
            /// <summary>
            /// Returns a new TtiLimitedPartnershipNo as object on every call; jj itself is never
            /// handed out here.
            /// </summary>
            public override object __n44d8890f883820620ec58307() => new TtiLimitedPartnershipNo();
            public static bl jj;
        }
    }

    /// <summary>
    /// Juridical type whose nested class bm keeps its single instance in jk.
    /// </summary>
    [Borland.Delphi.TUnitName("tiCustomClientUnit")]
    public class TtiVoluntaryAssociation : TtiJuridicalPerson
    {
        [System.Runtime.InteropServices.ComVisible(false)]
        [System.CLSCompliant(false)]
        public class bm : TtiJuridicalPerson.an
        {
            public bm()
            {
                FInstanceTypeHandle = typeof(TtiVoluntaryAssociation).TypeHandle;
                FClassParent = TtiJuridicalPerson.an.ik;
            }
            static bm()
            {
                // The first access to bm runs this, building the instance for jk before
                // TtiVoluntaryAssociation's initializer is forced.
                jk = new TtiVoluntaryAssociation.bm();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TtiVoluntaryAssociation).TypeHandle);
            }
            public override object __n44d8890f883820620ec58307() => new TtiVoluntaryAssociation();
            public static bm jk;
        }
    }

    /// <summary>
    /// Juridical type whose nested class bn keeps its single instance in jl.
    /// </summary>
    [Borland.Delphi.TUnitName("tiCustomClientUnit")]
    public class TtiEconomicAssociation : TtiJuridicalPerson
    {
        [System.Runtime.InteropServices.ComVisible(false)]
        [System.CLSCompliant(false)]
        public class bn : TtiJuridicalPerson.an
        {
            public bn()
            {
                // FInstanceTypeHandle names TtiEconomicAssociation, so this entry stands for that
                // type and not for TtiJuridicalPerson.
                FInstanceTypeHandle = typeof(TtiEconomicAssociation).TypeHandle;
                FClassParent = TtiJuridicalPerson.an.ik;
            }
            static bn()
            {
                jl = new TtiEconomicAssociation.bn();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TtiEconomicAssociation).TypeHandle);
            }
            public override object __n44d8890f883820620ec58307() => new TtiEconomicAssociation();
            public static bn jl;
        }
    }

    /// <summary>
    /// Juridical type whose nested class bo keeps its single instance in jm.
    /// </summary>
    [Borland.Delphi.TUnitName("tiCustomClientUnit")]
    public class TtiGeneralPartnershipWithSharedResponsibility : TtiJuridicalPerson
    {
        [System.CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public class bo : TtiJuridicalPerson.an
        {
            public bo()
            {
                FInstanceTypeHandle = typeof(TtiGeneralPartnershipWithSharedResponsibility).TypeHandle;
                FClassParent = TtiJuridicalPerson.an.ik;
            }
            static bo()
            {
                jm = new TtiGeneralPartnershipWithSharedResponsibility.bo();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TtiGeneralPartnershipWithSharedResponsibility).TypeHandle);
            }
            /// <summary>
            /// Creates a TtiGeneralPartnershipWithSharedResponsibility through its implicit
            /// parameterless constructor and returns it as object.
            /// </summary>
            public override object __n44d8890f883820620ec58307() => new TtiGeneralPartnershipWithSharedResponsibility();
            public static bo jm;
        }
    }

    /// <summary>
    /// Juridical type whose nested class bp keeps its single instance in jn.
    /// </summary>
    [Borland.Delphi.TUnitName("tiCustomClientUnit")]
    public class TtiPublicLimitedCompany : TtiJuridicalPerson
    {
        [System.CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public class bp : TtiJuridicalPerson.an
        {
            public bp()
            {
                FInstanceTypeHandle = typeof(TtiPublicLimitedCompany).TypeHandle;
                FClassParent = TtiJuridicalPerson.an.ik;
            }
            static bp()
            {
                // If constructing this instance throws, bp's initializer fails and every later use
                // of bp, including reads of jn, raises TypeInitializationException.
                jn = new TtiPublicLimitedCompany.bp();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TtiPublicLimitedCompany).TypeHandle);
            }
            public override object __n44d8890f883820620ec58307() => new TtiPublicLimitedCompany();
            public static bp jn;
        }
    }

    /// <summary>
    /// Juridical type whose nested class bq keeps its single instance in jo.
    /// </summary>
    [Borland.Delphi.TUnitName("tiCustomClientUnit")]
    public class TtiNorwegianRegisteredForeignCompany : TtiJuridicalPerson
    {
        [System.CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public class bq : TtiJuridicalPerson.an
        {
            public bq()
            {
                FInstanceTypeHandle = typeof(TtiNorwegianRegisteredForeignCompany).TypeHandle;
                FClassParent = TtiJuridicalPerson.an.ik;
            }
            static bq()
            {
                jo = new TtiNorwegianRegisteredForeignCompany.bq();
                // Forces TtiNorwegianRegisteredForeignCompany's type initializer only after jo is
                // set.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TtiNorwegianRegisteredForeignCompany).TypeHandle);
            }
            public override object __n44d8890f883820620ec58307() => new TtiNorwegianRegisteredForeignCompany();
            public static bq jo;
        }
    }

    /// <summary>
    /// Juridical type whose nested class br keeps its single instance in jp.
    /// </summary>
    [Borland.Delphi.TUnitName("tiCustomClientUnit")]
    public class TtiResidentialCondominium : TtiJuridicalPerson
    {
        [System.Runtime.InteropServices.ComVisible(false)]
        [System.CLSCompliant(false)]
        public class br : TtiJuridicalPerson.an
        {
            public br()
            {
                // Records TtiResidentialCondominium's handle; FClassParent is read from the same
                // TtiJuridicalPerson.an.ik as its siblings.
                FInstanceTypeHandle = typeof(TtiResidentialCondominium).TypeHandle;
                FClassParent = TtiJuridicalPerson.an.ik;
            }
            static br()
            {
                jp = new TtiResidentialCondominium.br();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TtiResidentialCondominium).TypeHandle);
            }
            public override object __n44d8890f883820620ec58307() => new TtiResidentialCondominium();
            public static br jp;
        }
    }

    /// <summary>
    /// Juridical type whose nested class bs keeps its single instance in jq.
    /// </summary>
    [Borland.Delphi.TUnitName("tiCustomClientUnit")]
    public class TtiHousingCooperative : TtiJuridicalPerson
    {
        [System.Runtime.InteropServices.ComVisible(false)]
        [System.CLSCompliant(false)]
        public class bs : TtiJuridicalPerson.an
        {
            public bs()
            {
                FInstanceTypeHandle = typeof(TtiHousingCooperative).TypeHandle;
                FClassParent = TtiJuridicalPerson.an.ik;
            }
            static bs()
            {
                jq = new TtiHousingCooperative.bs();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TtiHousingCooperative).TypeHandle);
            }
            /// <summary>
            /// For example, calling this on TtiHousingCooperative.bs.jq yields a new
            /// TtiHousingCooperative, not jq itself and not another bs.
            /// </summary>
            public override object __n44d8890f883820620ec58307() => new TtiHousingCooperative();
            public static bs jq;
        }
    }

    /// <summary>
    /// Juridical type whose nested class bt keeps its single instance in jr.
    /// </summary>
    [Borland.Delphi.TUnitName("tiCustomClientUnit")]
    public class TtiHousingAssociation : TtiJuridicalPerson
    {
        [System.Runtime.InteropServices.ComVisible(false)]
        [System.CLSCompliant(false)]
        public class bt : TtiJuridicalPerson.an
        {
            public bt()
            {
                FInstanceTypeHandle = typeof(TtiHousingAssociation).TypeHandle;
                FClassParent = TtiJuridicalPerson.an.ik;
            }
            static bt()
            {
                // Stored before the outer type's initializer is forced, as in every nested class
                // here.
                jr = new TtiHousingAssociation.bt();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TtiHousingAssociation).TypeHandle);
            }
            public override object __n44d8890f883820620ec58307() => new TtiHousingAssociation();
            public static bt jr;
        }
    }

    /// <summary>
    /// Juridical type whose nested class bu keeps its single instance in js.
    /// </summary>
    [Borland.Delphi.TUnitName("tiCustomClientUnit")]
    public class TtiPublicEnterprise : TtiJuridicalPerson
    {
        [System.CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public class bu : TtiJuridicalPerson.an
        {
            public bu()
            {
                FInstanceTypeHandle = typeof(TtiPublicEnterprise).TypeHandle;
                FClassParent = TtiJuridicalPerson.an.ik;
            }
            static bu()
            {
                js = new TtiPublicEnterprise.bu();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TtiPublicEnterprise).TypeHandle);
            }
            /// <summary>
            /// Returns a fresh TtiPublicEnterprise per call, typed as object.
            /// </summary>
            public override object __n44d8890f883820620ec58307() => new TtiPublicEnterprise();
            public static bu js;
        }
    }

    /// <summary>
    /// Juridical type whose nested class bv keeps its single instance in jt.
    /// </summary>
    [Borland.Delphi.TUnitName("tiCustomClientUnit")]
    public class TtiOtherLegalPerson : TtiJuridicalPerson
    {
        [System.CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public class bv : TtiJuridicalPerson.an
        {
            public bv()
            {
                // The typeof target here must match the type the factory below creates; both name
                // TtiOtherLegalPerson.
                FInstanceTypeHandle = typeof(TtiOtherLegalPerson).TypeHandle;
                FClassParent = TtiJuridicalPerson.an.ik;
            }
            static bv()
            {
                jt = new TtiOtherLegalPerson.bv();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TtiOtherLegalPerson).TypeHandle);
            }
            public override object __n44d8890f883820620ec58307() => new TtiOtherLegalPerson();
            public static bv jt;
        }
    }

    /// <summary>
    /// Second natural-person type here: it derives from TtiNaturalPerson and its nested class bw
    /// builds on TtiNaturalPerson.av, keeping its instance in ju.
    /// </summary>
    [Borland.Delphi.TUnitName("tiCustomClientUnit")]
    public class TtiPrivatpersonDk : TtiNaturalPerson
    {
        [System.CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public class bw : TtiNaturalPerson.av
        {
            public bw()
            {
                FInstanceTypeHandle = typeof(TtiPrivatpersonDk).TypeHandle;
                // Like TtiPrivatePerson.bg, this reads FClassParent from TtiNaturalPerson.av.it,
                // not from the juridical TtiJuridicalPerson.an.ik.
                FClassParent = TtiNaturalPerson.av.it;
            }
            static bw()
            {
                ju = new TtiPrivatpersonDk.bw();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TtiPrivatpersonDk).TypeHandle);
            }
            public override object __n44d8890f883820620ec58307() => new TtiPrivatpersonDk();
            public static bw ju;
        }
    }

    /// <summary>
    /// Juridical type whose nested class bx keeps its single instance in jv.
    /// </summary>
    [Borland.Delphi.TUnitName("tiCustomClientUnit")]
    public class TtiAktieselskabDk : TtiJuridicalPerson
    {
        [System.CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public class bx : TtiJuridicalPerson.an
        {
            public bx()
            {
                FInstanceTypeHandle = typeof(TtiAktieselskabDk).TypeHandle;
                FClassParent = TtiJuridicalPerson.an.ik;
            }
            static bx()
            {
                jv = new TtiAktieselskabDk.bx();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TtiAktieselskabDk).TypeHandle);
            }
            /// <summary>
            /// Creates a TtiAktieselskabDk as object; callers cast it back to use it.
            /// </summary>
            public override object __n44d8890f883820620ec58307() => new TtiAktieselskabDk();
            public static bx jv;
        }
    }

    /// <summary>
    /// Juridical type whose nested class bz keeps its single instance in jw.
    /// </summary>
    [Borland.Delphi.TUnitName("tiCustomClientUnit")]
    public class TtiAndelsboligforeningDk : TtiJuridicalPerson
    {
        [System.CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public class bz : TtiJuridicalPerson.an
        {
            public bz()
            {
                FInstanceTypeHandle = typeof(TtiAndelsboligforeningDk).TypeHandle;
                FClassParent = TtiJuridicalPerson.an.ik;
            }
            static bz()
            {
                // Built once by this static constructor and kept in jw for later reads.
                jw = new TtiAndelsboligforeningDk.bz();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TtiAndelsboligforeningDk).TypeHandle);
            }
            public override object __n44d8890f883820620ec58307() => new TtiAndelsboligforeningDk();
            public static bz jw;
        }
    }

    /// <summary>
    /// Juridical type whose nested class ca keeps its single instance in jx.
    /// </summary>
    [Borland.Delphi.TUnitName("tiCustomClientUnit")]
    public class TtiAndelsmejeriDk : TtiJuridicalPerson
    {
        [System.Runtime.InteropServices.ComVisible(false)]
        [System.CLSCompliant(false)]
        public class ca : TtiJuridicalPerson.an
        {
            public ca()
            {
                // Records TtiAndelsmejeriDk's handle in place of whatever the base constructor
                // left there.
                FInstanceTypeHandle = typeof(TtiAndelsmejeriDk).TypeHandle;
                FClassParent = TtiJuridicalPerson.an.ik;
            }
            static ca()
            {
                jx = new TtiAndelsmejeriDk.ca();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TtiAndelsmejeriDk).TypeHandle);
            }
            public override object __n44d8890f883820620ec58307() => new TtiAndelsmejeriDk();
            public static ca jx;
        }
    }

    /// <summary>
    /// Juridical type whose nested class cb keeps its single instance in jy.
    /// </summary>
    [Borland.Delphi.TUnitName("tiCustomClientUnit")]
    public class TtiAndelsselskabDk : TtiJuridicalPerson
    {
        [System.CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public class cb : TtiJuridicalPerson.an
        {
            public cb()
            {
                FInstanceTypeHandle = typeof(TtiAndelsselskabDk).TypeHandle;
                FClassParent = TtiJuridicalPerson.an.ik;
            }
            static cb()
            {
                jy = new TtiAndelsselskabDk.cb();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TtiAndelsselskabDk).TypeHandle);
            }
            /// <summary>
            /// Each call yields a separate TtiAndelsselskabDk.
            /// </summary>
            public override object __n44d8890f883820620ec58307() => new TtiAndelsselskabDk();
            public static cb jy;
        }
    }

    /// <summary>
    /// Juridical type whose nested class cc keeps its single instance in jz.
    /// </summary>
    [Borland.Delphi.TUnitName("tiCustomClientUnit")]
    public class TtiAndelsselskabMedBegraensetAnsvarDk : TtiJuridicalPerson
    {
        [System.CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public class cc : TtiJuridicalPerson.an
        {
            public cc()
            {
                FInstanceTypeHandle = typeof(TtiAndelsselskabMedBegraensetAnsvarDk).TypeHandle;
                FClassParent = TtiJuridicalPerson.an.ik;
            }
            static cc()
            {
                jz = new TtiAndelsselskabMedBegraensetAnsvarDk.cc();
                // Runs TtiAndelsselskabMedBegraensetAnsvarDk's type initializer now, or does
                // nothing if it has already run.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TtiAndelsselskabMedBegraensetAnsvarDk).TypeHandle);
            }
            public override object __n44d8890f883820620ec58307() => new TtiAndelsselskabMedBegraensetAnsvarDk();
            public static cc jz;
        }
    }

    /// <summary>
    /// Juridical type whose nested class cd keeps its single instance in ka.
    /// </summary>
    [Borland.Delphi.TUnitName("tiCustomClientUnit")]
    public class TtiAndenForeningDk : TtiJuridicalPerson
    {
        [System.Runtime.InteropServices.ComVisible(false)]
        [System.CLSCompliant(false)]
        public class cd : TtiJuridicalPerson.an
        {
            public cd()
            {
                FInstanceTypeHandle = typeof(TtiAndenForeningDk).TypeHandle;
                FClassParent = TtiJuridicalPerson.an.ik;
            }
            static cd()
            {
                // Concurrent first uses of cd wait for this one assignment instead of each
                // building an instance.
                ka = new TtiAndenForeningDk.cd();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TtiAndenForeningDk).TypeHandle);
            }
            public override object __n44d8890f883820620ec58307() => new TtiAndenForeningDk();
            public static cd ka;
        }
    }

    /// <summary>
    /// Juridical type whose nested class ce keeps its single instance in kb.
    /// </summary>
    [Borland.Delphi.TUnitName("tiCustomClientUnit")]
    public class TtiAnpartsselskabDk : TtiJuridicalPerson
    {
        [System.Runtime.InteropServices.ComVisible(false)]
        [System.CLSCompliant(false)]
        public class ce : TtiJuridicalPerson.an
        {
            public ce()
            {
                FInstanceTypeHandle = typeof(TtiAnpartsselskabDk).TypeHandle;
                FClassParent = TtiJuridicalPerson.an.ik;
            }
            static ce()
            {
                kb = new TtiAnpartsselskabDk.ce();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TtiAnpartsselskabDk).TypeHandle);
            }
            /// <summary>
            /// Returns a new TtiAnpartsselskabDk per call, not kb.
            /// </summary>
            public override object __n44d8890f883820620ec58307() => new TtiAnpartsselskabDk();
            public static ce kb;
        }
    }

    /// <summary>
    /// Juridical type whose nested class cf keeps its single instance in kc.
    /// </summary>
    [Borland.Delphi.TUnitName("tiCustomClientUnit")]
    public class TtiBrugsforeningDk : TtiJuridicalPerson
    {
        [System.CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public class cf : TtiJuridicalPerson.an
        {
            public cf()
            {
                // Names TtiBrugsforeningDk, matching the type the factory below creates.
                FInstanceTypeHandle = typeof(TtiBrugsforeningDk).TypeHandle;
                FClassParent = TtiJuridicalPerson.an.ik;
            }
            static cf()
            {
                kc = new TtiBrugsforeningDk.cf();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TtiBrugsforeningDk).TypeHandle);
            }
            public override object __n44d8890f883820620ec58307() => new TtiBrugsforeningDk();
            public static cf kc;
        }
    }

    /// <summary>
    /// Juridical type whose nested class cg keeps its single instance in kd.
    /// </summary>
    [Borland.Delphi.TUnitName("tiCustomClientUnit")]
    public class TtiEnergiselskabDk : TtiJuridicalPerson
    {
        [System.Runtime.InteropServices.ComVisible(false)]
        [System.CLSCompliant(false)]
        public class cg : TtiJuridicalPerson.an
        {
            public cg()
            {
                FInstanceTypeHandle = typeof(TtiEnergiselskabDk).TypeHandle;
                FClassParent = TtiJuridicalPerson.an.ik;
            }
            static cg()
            {
                // Stored before TtiEnergiselskabDk's initializer is forced, so that initializer
                // would find kd set.
                kd = new TtiEnergiselskabDk.cg();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TtiEnergiselskabDk).TypeHandle);
            }
            public override object __n44d8890f883820620ec58307() => new TtiEnergiselskabDk();
            public static cg kd;
        }
    }

    /// <summary>
    /// Juridical type whose nested class ch keeps its single instance in ke.
    /// </summary>
    [Borland.Delphi.TUnitName("tiCustomClientUnit")]
    public class TtiEnkeltmandsvirksomhedDk : TtiJuridicalPerson
    {
        [System.Runtime.InteropServices.ComVisible(false)]
        [System.CLSCompliant(false)]
        public class ch : TtiJuridicalPerson.an
        {
            public ch()
            {
                FInstanceTypeHandle = typeof(TtiEnkeltmandsvirksomhedDk).TypeHandle;
                FClassParent = TtiJuridicalPerson.an.ik;
            }
            static ch()
            {
                ke = new TtiEnkeltmandsvirksomhedDk.ch();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TtiEnkeltmandsvirksomhedDk).TypeHandle);
            }
            /// <summary>
            /// Builds a TtiEnkeltmandsvirksomhedDk through its implicit parameterless constructor.
            /// </summary>
            public override object __n44d8890f883820620ec58307() => new TtiEnkeltmandsvirksomhedDk();
            public static ch ke;
        }
    }

    /// <summary>
    /// Juridical type whose nested class ci keeps its single instance in kf.
    /// </summary>
    [Borland.Delphi.TUnitName("tiCustomClientUnit")]
    public class TtiErhvervsdrivendeFondDk : TtiJuridicalPerson
    {
        [System.CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public class ci : TtiJuridicalPerson.an
        {
            public ci()
            {
                FInstanceTypeHandle = typeof(TtiErhvervsdrivendeFondDk).TypeHandle;
                // Same parent value as every juridical sibling: TtiJuridicalPerson.an.ik.
                FClassParent = TtiJuridicalPerson.an.ik;
            }
            static ci()
            {
                kf = new TtiErhvervsdrivendeFondDk.ci();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TtiErhvervsdrivendeFondDk).TypeHandle);
            }
            public override object __n44d8890f883820620ec58307() => new TtiErhvervsdrivendeFondDk();
            public static ci kf;
        }
    }

    /// <summary>
    /// Juridical type whose nested class cj keeps its single instance in kg.
    /// </summary>
    [Borland.Delphi.TUnitName("tiCustomClientUnit")]
    public class TtiFilialDk : TtiJuridicalPerson
    {
        [System.CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public class cj : TtiJuridicalPerson.an
        {
            public cj()
            {
                FInstanceTypeHandle = typeof(TtiFilialDk).TypeHandle;
                FClassParent = TtiJuridicalPerson.an.ik;
            }
            static cj()
            {
                // The first read of kg triggers this, so that read returns this instance rather
                // than null.
                kg = new TtiFilialDk.cj();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TtiFilialDk).TypeHandle);
            }
            public override object __n44d8890f883820620ec58307() => new TtiFilialDk();
            public static cj kg;
        }
    }

    /// <summary>
    /// Juridical type whose nested class ck keeps its single instance in kh.
    /// </summary>
    [Borland.Delphi.TUnitName("tiCustomClientUnit")]
    public class TtiFondSelvejendeInstitutionDk : TtiJuridicalPerson
    {
        [System.Runtime.InteropServices.ComVisible(false)]
        [System.CLSCompliant(false)]
        public class ck : TtiJuridicalPerson.an
        {
            public ck()
            {
                FInstanceTypeHandle = typeof(TtiFondSelvejendeInstitutionDk).TypeHandle;
                FClassParent = TtiJuridicalPerson.an.ik;
            }
            static ck()
            {
                kh = new TtiFondSelvejendeInstitutionDk.ck();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TtiFondSelvejendeInstitutionDk).TypeHandle);
            }
            /// <summary>
            /// Each call returns a distinct TtiFondSelvejendeInstitutionDk typed as object.
            /// </summary>
            public override object __n44d8890f883820620ec58307() => new TtiFondSelvejendeInstitutionDk();
            public static ck kh;
        }
    }

    /// <summary>
    /// Juridical type whose nested class cl keeps its single instance in ki.
    /// </summary>
    [Borland.Delphi.TUnitName("tiCustomClientUnit")]
    public class TtiForeningMedBegraensetAnsvarDk : TtiJuridicalPerson
    {
        [System.CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public class cl : TtiJuridicalPerson.an
        {
            public cl()
            {
                // Replaces the base constructor's handle with TtiForeningMedBegraensetAnsvarDk's.
                FInstanceTypeHandle = typeof(TtiForeningMedBegraensetAnsvarDk).TypeHandle;
                FClassParent = TtiJuridicalPerson.an.ik;
            }
            static cl()
            {
                ki = new TtiForeningMedBegraensetAnsvarDk.cl();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TtiForeningMedBegraensetAnsvarDk).TypeHandle);
            }
            public override object __n44d8890f883820620ec58307() => new TtiForeningMedBegraensetAnsvarDk();
            public static cl ki;
        }
    }

    /// <summary>
    /// Juridical type whose nested class cm keeps its single instance in kj.
    /// </summary>
    [Borland.Delphi.TUnitName("tiCustomClientUnit")]
    public class TtiFrivilligForeningDk : TtiJuridicalPerson
    {
        [System.Runtime.InteropServices.ComVisible(false)]
        [System.CLSCompliant(false)]
        public class cm : TtiJuridicalPerson.an
        {
            public cm()
            {
                FInstanceTypeHandle = typeof(TtiFrivilligForeningDk).TypeHandle;
                FClassParent = TtiJuridicalPerson.an.ik;
            }
            static cm()
            {
                kj = new TtiFrivilligForeningDk.cm();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TtiFrivilligForeningDk).TypeHandle);
            }
            public override object __n44d8890f883820620ec58307() => new TtiFrivilligForeningDk();
            /// <summary>
            /// Public and writable, so an assignment elsewhere replaces the instance built by the
            /// static constructor.
            /// </summary>
            public static cm kj;
        }
    }

    /// <summary>
    /// Juridical type whose nested class cn keeps its single instance in kk.
    /// </summary>
    [Borland.Delphi.TUnitName("tiCustomClientUnit")]
    public class TtiInteressentskabDk : TtiJuridicalPerson
    {
        [System.CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public class cn : TtiJuridicalPerson.an
        {
            public cn()
            {
                FInstanceTypeHandle = typeof(TtiInteressentskabDk).TypeHandle;
                FClassParent = TtiJuridicalPerson.an.ik;
            }
            static cn()
            {
                kk = new TtiInteressentskabDk.cn();
                // Forces TtiInteressentskabDk's initializer after kk is assigned.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TtiInteressentskabDk).TypeHandle);
            }
            public override object __n44d8890f883820620ec58307() => new TtiInteressentskabDk();
            public static cn kk;
        }
    }

    /// <summary>
    /// Juridical type whose nested class co keeps its single instance in kl.
    /// </summary>
    [Borland.Delphi.TUnitName("tiCustomClientUnit")]
    public class TtiInvesteringsforeningDk : TtiJuridicalPerson
    {
        [System.CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public class co : TtiJuridicalPerson.an
        {
            public co()
            {
                FInstanceTypeHandle = typeof(TtiInvesteringsforeningDk).TypeHandle;
                FClassParent = TtiJuridicalPerson.an.ik;
            }
            static co()
            {
                kl = new TtiInvesteringsforeningDk.co();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TtiInvesteringsforeningDk).TypeHandle);
            }
            /// <summary>
            /// Creates a new TtiInvesteringsforeningDk as object on every call.
            /// </summary>
            public override object __n44d8890f883820620ec58307() => new TtiInvesteringsforeningDk();
            public static co kl;
        }
    }

    /// <summary>
    /// Juridical type whose nested class cp keeps its single instance in km.
    /// </summary>
    [Borland.Delphi.TUnitName("tiCustomClientUnit")]
    public class TtiIvaerksaetterselskabDk : TtiJuridicalPerson
    {
        [System.CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public class cp : TtiJuridicalPerson.an
        {
            public cp()
            {
                // The typeof target here and the factory's created type both name
                // TtiIvaerksaetterselskabDk and must stay in step.
                FInstanceTypeHandle = typeof(TtiIvaerksaetterselskabDk).TypeHandle;
                FClassParent = TtiJuridicalPerson.an.ik;
            }
            static cp()
            {
                km = new TtiIvaerksaetterselskabDk.cp();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TtiIvaerksaetterselskabDk).TypeHandle);
            }
            public override object __n44d8890f883820620ec58307() => new TtiIvaerksaetterselskabDk();
            public static cp km;
        }
    }

    /// <summary>
    /// Juridical type whose nested class cq keeps its single instance in kn.
    /// </summary>
    [Borland.Delphi.TUnitName("tiCustomClientUnit")]
    public class TtiKommanditselskabDk : TtiJuridicalPerson
    {
        [System.Runtime.InteropServices.ComVisible(false)]
        [System.CLSCompliant(false)]
        public class cq : TtiJuridicalPerson.an
        {
            public cq()
            {
                FInstanceTypeHandle = typeof(TtiKommanditselskabDk).TypeHandle;
                FClassParent = TtiJuridicalPerson.an.ik;
            }
            static cq()
            {
                // Assigned once per application domain by this static constructor.
                kn = new TtiKommanditselskabDk.cq();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TtiKommanditselskabDk).TypeHandle);
            }
            public override object __n44d8890f883820620ec58307() => new TtiKommanditselskabDk();
            public static cq kn;
        }
    }

    /// <summary>
    /// Juridical type whose nested class cr keeps its single instance in ko.
    /// </summary>
    [Borland.Delphi.TUnitName("tiCustomClientUnit")]
    public class TtiMedarbejderinvesteringsselskabDk : TtiJuridicalPerson
    {
        [System.Runtime.InteropServices.ComVisible(false)]
        [System.CLSCompliant(false)]
        public class cr : TtiJuridicalPerson.an
        {
            public cr()
            {
                FInstanceTypeHandle = typeof(TtiMedarbejderinvesteringsselskabDk).TypeHandle;
                FClassParent = TtiJuridicalPerson.an.ik;
            }
            static cr()
            {
                ko = new TtiMedarbejderinvesteringsselskabDk.cr();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TtiMedarbejderinvesteringsselskabDk).TypeHandle);
            }
            /// <summary>
            /// Returns a fresh TtiMedarbejderinvesteringsselskabDk; callers cast it from object.
            /// </summary>
            public override object __n44d8890f883820620ec58307() => new TtiMedarbejderinvesteringsselskabDk();
            public static cr ko;
        }
    }

    /// <summary>
    /// Juridical type whose nested class cs keeps its single instance in kp.
    /// </summary>
    [Borland.Delphi.TUnitName("tiCustomClientUnit")]
    public class TtiOffentligEjetVirksomhedDk : TtiJuridicalPerson
    {
        [System.CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public class cs : TtiJuridicalPerson.an
        {
            public cs()
            {
                // Records TtiOffentligEjetVirksomhedDk's handle and reads its parent from
                // TtiJuridicalPerson.an.ik.
                FInstanceTypeHandle = typeof(TtiOffentligEjetVirksomhedDk).TypeHandle;
                FClassParent = TtiJuridicalPerson.an.ik;
            }
            static cs()
            {
                kp = new TtiOffentligEjetVirksomhedDk.cs();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TtiOffentligEjetVirksomhedDk).TypeHandle);
            }
            public override object __n44d8890f883820620ec58307() => new TtiOffentligEjetVirksomhedDk();
            public static cs kp;
        }
    }

    /// <summary>
    /// Juridical type whose nested class ct keeps its single instance in kq.
    /// </summary>
    [Borland.Delphi.TUnitName("tiCustomClientUnit")]
    public class TtiPartnerselskabDk : TtiJuridicalPerson
    {
        [System.Runtime.InteropServices.ComVisible(false)]
        [System.CLSCompliant(false)]
        public class ct : TtiJuridicalPerson.an
        {
            public ct()
            {
                FInstanceTypeHandle = typeof(TtiPartnerselskabDk).TypeHandle;
                FClassParent = TtiJuridicalPerson.an.ik;
            }
            static ct()
            {
                // Built before TtiPartnerselskabDk's initializer is forced, so kq is set by the
                // time that initializer runs.
                kq = new TtiPartnerselskabDk.ct();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TtiPartnerselskabDk).TypeHandle);
            }
            /// <summary>
            /// Each call yields a new TtiPartnerselskabDk typed as object, separate from kq.
            /// </summary>
            public override object __n44d8890f883820620ec58307() => new TtiPartnerselskabDk();
            public static ct kq;
        }
    }
}
