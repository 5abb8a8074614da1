/*
 * Identifies a customer's data by customer id, accounting period and storage number. It also
 * records whether it is connected to a customer at all, and that flag only changes how the card is
 * printed. Every value is fixed at construction and exposed read-only.
 */
using System;

namespace Core
{
    public class CustomerCard
    {
        private bool connectedToCustomer;
        private string customerId;
        private PeriodId periodId;
        private int storageId;

        /// <summary>
        /// The chained constructor sets connectedToCustomer to true, so this body has to reset it
        /// to false afterwards.
        /// </summary>
        public CustomerCard()
            : this("", new PeriodId(), -1)
        {
            connectedToCustomer = false;
        }

        public CustomerCard(string customerId, PeriodId periodId)
            : this(customerId, periodId, -1)
        {
            connectedToCustomer = true;
        }

        public CustomerCard(string customerId, PeriodId periodId, int storageId)
        {
            this.customerId = customerId;
            this.periodId = periodId;
            this.storageId = storageId;
            connectedToCustomer = true;
        }

        /// <summary>
        /// ConnectedToCustomer is not compared, so a default card equals a connected card built as
        /// ("", new PeriodId(), -1).
        /// </summary>
        public bool Equal(CustomerCard cc)
        {
            return (this.CustomerId == cc.CustomerId) &&
                this.PeriodId.Equals(cc.PeriodId) &&
                (this.StorageId == cc.StorageId);
        }

        public override string ToString()
        {
            if (connectedToCustomer)
                return customerId + " " + periodId.ToString();
            return "<no customer> <no period>";
        }

        public string CustomerId
        {
            get { return customerId; }
        }

        public PeriodId PeriodId
        {
            get { return periodId; }
        }

        public int StorageId
        {
            get { return storageId; }
        }

        public bool ConnectedToCustomer
        {
            get { return connectedToCustomer; }
        }
    }
}
