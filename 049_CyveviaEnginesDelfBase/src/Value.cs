namespace Cyvevia.Engines.Delf.Base
{
    /// <summary>
    /// A value held by an engine attribute; the kinds below give its int, double, string and
    /// encoded ("&lt;&lt;…&gt;&gt;") forms.
    /// </summary>
    public abstract class Value
    {
        public virtual bool Undefined
        {
            get { return false; }
        }

        public virtual bool Nothing
        {
            get { return false; }
        }

        public abstract string String { get; }

        public virtual int Int
        {
            get { return 0; }
        }

        public virtual double Double
        {
            get { return Int; }
        }

        /// <summary>The value as an encoded argument, as EncodedParser writes it.</summary>
        public virtual string Encoded
        {
            get { return String; }
        }
    }
}
