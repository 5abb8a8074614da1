using System.Collections.ObjectModel;
using BvBasicInformationUnit;

namespace WeltaTix.Dialogs.XbrlDialogs
{
    /// <summary>
    /// A representative of the company who may sign the filed report, as the filing dialog lists them: the person the
    /// company register gives, the full name shown and the personal number.
    /// </summary>
    public class SignerClass
    {
        public TXbrlPers Person { get; private set; }
        public string FullName { get; private set; }
        public string SSN { get; private set; }

        /// <summary>Adds the signer at the end of the list.</summary>
        public static void AddSignerClass(TXbrlPers person, string fullName, string ssn, ObservableCollection<SignerClass> list)
        {
            list.Add(new SignerClass { Person = person, FullName = fullName, SSN = ssn });
        }
    }
}
