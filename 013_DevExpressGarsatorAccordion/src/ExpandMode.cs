/*
 * Four expand policies, multiple or single, each with or without allowing none.
 */
namespace DevExpress.Xpf.Accordion {
    public enum ExpandMode {
        MultipleOrNone,
        Multiple,
        SingleOrNone,
        Single
    }
}
