namespace ErrorRegistrationUnit
{
    public partial class TRegisterError
    {
        /// <summary>The view that shows the register's errors to the user (the program's info panel), handed in at start.</summary>
        public object View { get; private set; }

        public void RegisterView(object AView)
        {
            View = AView;
        }
    }
}
