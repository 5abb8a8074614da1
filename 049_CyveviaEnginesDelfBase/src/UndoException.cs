using System;

namespace Cyvevia.Engines.Delf.Base
{
    /// <summary>Raised when the engine refuses a command and undoes it.</summary>
    public class UndoException : Exception
    {
        public UndoException(string message)
            : base(message)
        {
        }
    }
}
