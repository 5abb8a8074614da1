using System;
using System.Linq;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Cyvevia.Engines.Delf.Api;
using Cyvevia.Engines.Delf.Base;
using DelfForm = Cyvevia.Engines.Delf.Base.Form;
using DelfAddressUnit;

namespace DelfFormsUnit
{
    /// <summary>
    /// The form instances of a package in the engine, by form id ("B…") and instance number:
    /// created, deleted, renumbered and looked up.
    /// </summary>
    [TUnitName("DelfFormsUnit")]
    public static class TDelfForms
    {
        /// <summary>The engine names a form "B" and its form id ("B10" is form 10).</summary>
        public const string cFormPrefix = "B";

        /// <summary>The engine's name of the form with that id.</summary>
        public static string GetFormName([In] string FormId)
        {
            return cFormPrefix + FormId;
        }

        /// <summary>The form id of an engine form name ("B10" -> "10").</summary>
        public static string GetFormIdFromName([In] string FormName)
        {
            return FormName != null && FormName.StartsWith(cFormPrefix, StringComparison.Ordinal) ? FormName.Substring(cFormPrefix.Length) : FormName ?? "";
        }

        static DelfForm GetForm(string Package, string Form)
        {
            DomKnow Engine = EngineApi.GetEngine(Package);
            if (Engine == null)
                return null;
            int FormNo = Engine.getFormIndex(GetFormName(Form));
            return FormNo < 0 ? null : (DelfForm)Engine.subNode[FormNo];
        }

        static void Changed(string Package)
        {
            EngineApi.GetEngine(Package).timestamp++;
        }

        /// <summary>The form id of a string path ("root Bform instance …"); empty when the path has none.</summary>
        public static string GetFormIdFromPath([In] string Path)
        {
            string[] Tokens = (Path ?? "").Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            return Tokens.Length > 1 ? GetFormIdFromName(Tokens[1]) : "";
        }

        public static bool FormExists([In] string Package, int Root, [In] string Form, int Instance)
        {
            DelfForm F = GetForm(Package, Form);
            return F != null && F.hasInstance(Root, Instance);
        }

        /// <summary>Creates the instance; false when the form is unknown or the number taken or out of range.</summary>
        public static bool CreateForm([In] string Package, int Root, [In] string Form, int Instance)
        {
            DomKnow Engine = EngineApi.GetEngine(Package);
            return Engine != null && Engine.createForm(Root, GetFormName(Form), Instance) != BArg.FAIL;
        }

        /// <summary>Creates the instance and gives its address (null when it could not be created).</summary>
        public static bool CreateForm([In] string Package, int Root, [In] string Form, int Instance, ref IDelfAddress Address)
        {
            bool Result = CreateForm(Package, Root, Form, Instance);
            Address = Result ? TDelfAddressFactory.New(Package, Root, Form, Instance, "", "", "", -1, "", "", true) : null;
            return Result;
        }

        public static bool DeleteForm([In] string Package, int Root, [In] string Form, int Instance)
        {
            DelfForm F = GetForm(Package, Form);
            bool Result = F != null && F.deleteInstance(Root, Instance);
            if (Result)
                Changed(Package);
            return Result;
        }

        public static bool RenumberInstance([In] string Package, int Root, [In] string Form, int OldInstance, int NewInstance)
        {
            DelfForm F = GetForm(Package, Form);
            bool Result = F != null && F.renumberInstance(Root, OldInstance, NewInstance);
            if (Result)
                Changed(Package);
            return Result;
        }

        /// <summary>The lowest instance number the form has free; -1 when all are taken or the form is unknown.</summary>
        public static int NextFreeInstance([In] string Package, int Root, [In] string Form)
        {
            DelfForm F = GetForm(Package, Form);
            if (F != null)
                for (int Inst = 0; F.goodInstanceNo(Root, Inst); Inst++)
                    if (!F.hasInstance(Root, Inst))
                        return Inst;
            return -1;
        }

        /// <summary>Fills List (cleared first) with the form's instance numbers in the root, lowest first.</summary>
        public static void ListOfFormInstance([In] string Package, int Root, [In] string Form, DelfTypesUnit.TDelfInstanceList List)
        {
            List.Clear();
            DelfForm F = GetForm(Package, Form);
            if (F != null)
                foreach (int Inst in F.instancesOf(Root))
                    List.Add(Inst);
        }

        /// <summary>The lowest instance number in use; -1 when the form has none.</summary>
        public static int MinInstance([In] string Package, int Root, [In] string Form)
        {
            DelfForm F = GetForm(Package, Form);
            int[] Instances = F != null ? F.instancesOf(Root) : new int[0];
            return Instances.Length > 0 ? Instances.Min() : -1;
        }

        /// <summary>The highest instance number in use; -1 when the form has none.</summary>
        public static int MaxInstance([In] string Package, int Root, [In] string Form)
        {
            DelfForm F = GetForm(Package, Form);
            int[] Instances = F != null ? F.instancesOf(Root) : new int[0];
            return Instances.Length > 0 ? Instances.Max() : -1;
        }

        static TDelfForms()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Units.DelfFormsUnit).TypeHandle);
        }
    }
}
