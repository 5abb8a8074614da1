/*
 * Reads the toolbar types' [ToolBar] masks straight from the listed assembly files and checks that
 * each toolbar's effective mask covers the standard buttons its code uses. Types walks every type
 * definition and records its own mask (if any) and its base type's name. Name turns definition,
 * reference and generic-instance handles into one namespace-qualified form, so dictionary keys and
 * base links match across assemblies. The test's local Mask then follows base links until it
 * reaches a type that has a mask of its own.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.IO;
using System.Linq;
using System.Reflection.Metadata;
using System.Reflection.PortableExecutable;
using AlriVik.Frame.ViewModel;
using Xunit;

namespace Module.JalleRix.Tests
{
    /// <summary>
    /// The class-level [ToolBar] masks of the modules' toolbars, read from the assemblies' metadata (the toolbar types
    /// carry WPF members, which Mono does not load): each mask picks the standard buttons its toolbar's code looks up
    /// or gives commands to, and the toolbar builder makes one button for each of them.
    /// </summary>
    public class ToolBarMaskTests
    {
        /// <summary>
        /// All four files share one dictionary, so a base type defined in another listed assembly
        /// is still found; each file must sit in the test's base directory or File.ReadAllBytes
        /// throws and the test fails.
        /// </summary>
        private static readonly string[] Assemblies = { "AlriVik.Frame.dll", "ZALRIZA.AppBase.dll", "Module.JalleRix.dll", "Module.ReportXlsx.dll" };

        /// <summary>
        /// The result is namespace + "." + name as metadata stores it, so a generic type keeps its
        /// arity suffix (ReportGroupToolBar`1), which is the form the keys in the test's table use.
        /// </summary>
        private static string Name(MetadataReader md, EntityHandle handle)
        {
            switch (handle.Kind)
            {
                case HandleKind.TypeDefinition:
                    var def = md.GetTypeDefinition((TypeDefinitionHandle)handle);
                    return md.GetString(def.Namespace) + "." + md.GetString(def.Name);
                case HandleKind.TypeReference:
                    var reference = md.GetTypeReference((TypeReferenceHandle)handle);
                    return md.GetString(reference.Namespace) + "." + md.GetString(reference.Name);
                // Only the generic type itself is named; the type arguments after it are not read,
                // so Base`1<X> and Base`1<Y> both give "Base`1", the key its definition was stored
                // under.
                case HandleKind.TypeSpecification:
                    // a generic base: GENERICINST, CLASS, then the generic type
                    var blob = md.GetBlobReader(md.GetTypeSpecification((TypeSpecificationHandle)handle).Signature);
                    blob.ReadByte();
                    blob.ReadByte();
                    return Name(md, blob.ReadTypeHandle());
                // Other handle kinds give null, which Mask cannot follow: looking up a null key
                // throws, failing the test.
                default:
                    return null;
            }
        }

        /// <summary>Each type: its own [ToolBar] mask (null without one) and its base type.</summary>
        private static Dictionary<string, (long? Mask, string Base)> Types()
        {
            var types = new Dictionary<string, (long?, string)>();
            foreach (var file in Assemblies)
            {
                // The bytes are parsed as a PE image in memory, so no assembly is loaded and no
                // WPF type has to resolve.
                var md = new PEReader(ImmutableArray.Create(File.ReadAllBytes(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, file)))).GetMetadataReader();
                foreach (var handle in md.TypeDefinitions)
                {
                    var type = md.GetTypeDefinition(handle);
                    // Stays null for a type with no [ToolBar] attribute; if a type carried
                    // several, the last one read would win.
                    long? mask = null;
                    foreach (var attribute in type.GetCustomAttributes().Select(md.GetCustomAttribute))
                    {
                        var ctor = attribute.Constructor;
                        // The constructor is a MethodDefinition when the attribute class is
                        // declared in the same assembly (AlriVik.Frame.dll itself), and a
                        // MemberReference in the other assemblies, whose Parent is the
                        // TypeReference that Name resolves.
                        var owner = ctor.Kind == HandleKind.MethodDefinition
                            ? (EntityHandle)md.GetMethodDefinition((MethodDefinitionHandle)ctor).GetDeclaringType()
                            : md.GetMemberReference((MemberReferenceHandle)ctor).Parent;
                        if (Name(md, owner) != "AlriVik.Frame.ViewModel.ToolBarAttribute") continue;
                        // the prolog, then the first constructor argument: the Operations mask
                        var value = md.GetBlobReader(attribute.Value);
                        value.ReadUInt16();
                        // Taking the first argument as eight bytes matches an Operations value
                        // stored as a 64-bit integer, which is the same width the test's
                        // (Operations) cast assumes.
                        mask = value.ReadInt64();
                    }
                    // A type without a base (an interface or System.Object) stores null as Base;
                    // the later assignment overwrites an earlier one if the same full name appears
                    // in two assemblies.
                    types[Name(md, handle)] = (mask, type.BaseType.IsNil ? null : Name(md, type.BaseType));
                }
            }
            return types;
        }

        [Fact]
        public void EachToolbarsMaskGivesTheButtonsItsCodeUses()
        {
            var types = Types();
            // A type's own mask wins; otherwise the base's mask is used, recursively. For example,
            // a bar with no attribute whose base has Create|Past gets Create|Past. A chain that
            // leaves the listed assemblies or ends at null throws, so every toolbar listed below
            // must reach a masked type.
            Operations Mask(string type) => types[type].Mask is long mask ? (Operations)mask : Mask(types[type].Base);

            var uses = new Dictionary<string, string>
            {
                ["Module.JalleRix.Components.DayWork.ToolBarDayWork"] = "Create, Past",
                ["Module.JalleRix.Components.Inventory.InvDetailBar"] = "Create, Remove, Import, Copy, Past, SearchGrid, Refresh",
                ["Module.JalleRix.Components.Inventory.InvFoundBar"] = "Create, Past",
                ["Module.JalleRix.Components.Inventory.InvFoundItemBar"] = "Create, Past",
                ["Module.JalleRix.Components.Inventory.InvGroupBar"] = "Create, Remove",
                ["Module.JalleRix.Components.DFS.ToolBarElectricStation"] = "Create, Past",
                ["Module.JalleRix.Components.DFS.ToolBarDfsMachine"] = "Create, Past",
                ["Module.JalleRix.Components.Assort.ToolBarAssort"] = "Create, Copy, Past",
                ["Module.JalleRix.Components.Assort.ToolBarAssortDetail"] = "Create, Past",
                ["Module.JalleRix.Components.FacTemplate.ToolBarFeeTemDeploy"] = "Copy, Past",
                ["Module.JalleRix.Components.FacTemplate.ToolBarFeeTemplateMid"] = "Create",
                ["Module.JalleRix.Components.Material.ToolBarMaterial"] = "Create, Past, Refresh, Export, Copy, Undo, Redo",
                ["Module.JalleRix.Components.Manual.ToolBarManual"] = "Create, Past, Help",
                ["Module.JalleRix.Components.BasePrice.ToolBarBasePrice"] = "Create",
                ["Module.JalleRix.Components.FetchFee.ToolBarFee"] = "Create",
                ["Module.JalleRix.Components.FetchFee.ToolBarFeeItem"] = "Create, Remove",
                ["Module.JalleRix.Components.Machine.ToolBarMachine"] = "Create, Past, Search",
                ["Module.JalleRix.Components.Semi.ToolBarSemiFoundItem"] = "Create",
                ["Module.JalleRix.Components.FoundCustom.ToolBarFoundCustomiFoundation"] = "Create, Past",
                ["Module.JalleRix.Components.FoundCustom.ToolBarFoundationDetail"] = "Create, Past",
                ["Module.ReportXlsx.Components.ReportTree.ToolBarFacotrReportTree"] = "Create, Remove, Import, Export, Copy, Past",
                ["Module.ReportXlsx.Components.ReportTree.ToolBarProjectReportTree"] = "Create, Remove, Import, Export, Copy, Past, RemoveAll",
                ["Module.ReportXlsx.Components.ReportTree.ReportGroupToolBar`1"] = "Create",
                ["Module.ReportXlsx.Common.Control.PropertyGridToolBar"] = "Create, Remove, Refresh",
            };
            foreach (var use in uses)
            {
                // Enum.Parse reads comma-separated names as flags ORed together, so "Create, Past"
                // becomes Create | Past.
                var buttons = (Operations)Enum.Parse(typeof(Operations), use.Value);
                var mask = Mask(use.Key);
                // Every used bit must be set in the mask. For example, mask Create|Remove against
                // uses Create|Past leaves Past, which buttons & ~mask names in the failure
                // message.
                Assert.True((mask & buttons) == buttons, $"{use.Key} has no {buttons & ~mask}");
            }

            // the day-work bar's numeric mask reads as its buttons, the undo and redo of its changes among them
            Assert.Equal(Operations.Create | Operations.Remove | Operations.Print | Operations.Refresh | Operations.Copy | Operations.Past
                | Operations.SearchGrid | Operations.Search | Operations.History, Mask("Module.JalleRix.Components.DayWork.ToolBarDayWork"));
            // only a time-span bar makes the date fields; none of the modules' bars is one
            Assert.Empty(types.Where(m => m.Value.Mask is long mask && ((Operations)mask & Operations.TimeSpan) != 0).Select(m => m.Key));
        }
    }
}
