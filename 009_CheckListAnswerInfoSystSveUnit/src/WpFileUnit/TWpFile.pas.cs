/*
 * Nested class fe stands in for TWpFile. It records the type handle and keeps one fe in brt. Its
 * factory builds a TWpFile from a file name and the document details: template, caption, language,
 * guid, category, tree tag, change stamp and an old stream position.
 */
using System;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;

namespace WpFileUnit
{
    [Borland.Delphi.TUnitName("WpFileUnit")]
    public partial class TWpFile
    {
        [System.Runtime.InteropServices.ComVisible(false)]
        [System.CLSCompliant(false)]
        public partial class fe : __na21253d601aa31a4612b438b
        {

            public fe()
            {
                FInstanceTypeHandle = typeof(TWpFile).TypeHandle;
            }

            static fe()
            {
                brt = new fe();
                // brt is assigned before TWpFile's class constructor is forced.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TWpFile).TypeHandle);
            }

            /// <summary>
            /// All thirteen arguments go to TWpFile's constructor in the same order.
            /// OldStreamPosition carries -1 as its declared default, and the [In] marks are
            /// marshalling metadata that do not change an ordinary managed call.
            /// </summary>
            public virtual object __n44d8890f883820620ec58307(
                string FileName, [In()] string TemplateName, [In()] string Caption, 
                [In()] string Language, [In()] string LanguageText, [In()] string Guid, 
                [In()] string Category, [In()] string TreeTag, [In()] bool MakePureWp, 
                [In()] string ChangedByApp, [In()] string ChangesOnDate, [In()] string ChangesOnTime, 
                [DefaultParameterValue(-1)] int OldStreamPosition)
            {
                return new TWpFile(FileName, TemplateName, Caption, Language, LanguageText, Guid, 
                    Category, TreeTag, MakePureWp, ChangedByApp, ChangesOnDate, ChangesOnTime, 
                    OldStreamPosition);
            }
        }
    }
}
