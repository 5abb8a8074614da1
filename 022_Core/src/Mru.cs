/*
 * Pairs a customer card with an application module id; both are set at construction and exposed
 * read-only.
 */
namespace Core
{
    public class Mru
    {
        private CustomerCard customerCard;
        private string appModuleId;

        public Mru(CustomerCard customerCard, string appModuleId)
        {
            this.customerCard = customerCard;
            this.appModuleId = appModuleId;
        }

        public CustomerCard CustomerCard
        {
            get { return customerCard; }
        }

        public string AppModuleId
        {
            get { return appModuleId; }
        }
    }
}
