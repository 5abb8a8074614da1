/*
 * Immutable pairing of a code with its display name, each of its own generic type, both fixed by
 * the constructor.
 */
namespace Module.JalleRix.Common
{
    /// <summary>
    /// 选项：值（Code）与显示名（Name）
    /// </summary>
    public class j<TCode, TName>
    {
        public j(TCode code, TName name)
        {
            Code = code;
            Name = name;
        }

        public TCode Code { get; }

        public TName Name { get; }
    }
}
