/*
 * Declares an interface, identified by its GUID, over a list of forms: a count, a caption per
 * index, memo text per index, and overloads that take a memo, rich edit or string list.
 */
using System;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
using AccountClaimConnectionUnit;
namespace AccountClaimConnectionUnit {
    [TUnitName("AccountClaimConnectionUnit")]
    [Guid("7A0F8194-6081-4B11-817D-42F8F67A0462")]
    public interface IFormMemoList {
        /// <summary>The number of forms in the list.</summary>
        int FormCount { get; }
        /// <summary>The caption of form I.</summary>
        string this[int I] { get; }
        string get_Memos(int I);
        /// <summary>
        /// Clear defaults to true in all three overloads, so callers that omit it get true.
        /// </summary>
        void FillControl(TMemo Memo, bool Clear = true);
        void FillControl(TRichEdit RichEdit, int FontSize, bool Clear = true);
        void FillControl(TStringList StringList, bool Clear = true);
    }
}
