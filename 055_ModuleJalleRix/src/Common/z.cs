/*
 * Immutable record whose three values, each of its own generic type, are fixed by the constructor
 * and only read afterwards.
 */
namespace Module.JalleRix.Common
{
    /// <summary>
    /// 复制时的编号对照：原 ID、原 PID 与新 ID
    /// </summary>
    public class z<TID, TPID, TNewID>
    {
        public z(TID id, TPID pid, TNewID newID)
        {
            ID = id;
            PID = pid;
            NewID = newID;
        }

        public TID ID { get; }

        public TPID PID { get; }

        public TNewID NewID { get; }
    }
}
