namespace MvModelUnit
{
    public partial class TMd
    {
        /// <summary>The model's class (its class reference: equal to any other of the same class).</summary>
        public Borland.Delphi.__na21253d601aa31a4612b438b ClassType()
        {
            return Borland.Delphi.TObjectHelper.ClassType(this);
        }
    }
}
