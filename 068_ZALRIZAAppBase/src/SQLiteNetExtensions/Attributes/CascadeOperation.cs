/*
 * Cascade flags for related entities; the bits start at 2, so All equals 14.
 */
using System;

namespace SQLiteNetExtensions.Attributes {

    [Flags]
    public enum CascadeOperation {
        None = 0,
        CascadeRead = 1 << 1,
        CascadeInsert = 1 << 2,
        CascadeDelete = 1 << 3,
        All = CascadeRead | CascadeInsert | CascadeDelete
    }
}
