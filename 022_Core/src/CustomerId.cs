/*
 * Wraps a customer id string; a default value holds a null id.
 */
namespace Core
{
    public struct CustomerId
    {
        private string id;

        public CustomerId(string id)
        {
            this.id = id;
        }

        public string Id
        {
            get { return id; }
        }

        public override string ToString() { return this.id; }
    }
}
