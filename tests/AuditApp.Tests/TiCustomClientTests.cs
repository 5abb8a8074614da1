using Borland.Delphi;
using tiCustomClientUnit;
using tiCustomUnit;
using Xunit;

namespace AuditApp.Tests
{
    public class TiCustomClientTests
    {
        [Fact]
        public void ClientKindsCreateByClassReferenceUnderTheirPersonBranch()
        {
            object Client = TtiAktieselskabDk.bx.jv.__n44d8890f883820620ec58307();
            Assert.IsType<TtiAktieselskabDk>(Client);
            Assert.Same(TtiJuridicalPerson.an.ik, TtiAktieselskabDk.bx.jv.FClassParent);
            // Private persons sit in the natural-person branch, companies in the juridical one.
            Assert.Same(TtiNaturalPerson.av.it, TtiPrivatpersonDk.bw.ju.FClassParent);
            Assert.Same(TtiNaturalPerson.av.it, TtiPrivatePerson.bg.je.FClassParent);
            Assert.Same(TtiJuridicalPerson.an.ik, TtiSoleProprietorshipNo.bj.jh.FClassParent);
        }
    }
}
