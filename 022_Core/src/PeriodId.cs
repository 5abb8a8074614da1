/*
 * An accounting period given by its start and end dates, both set at construction only.
 */
using System;

namespace Core
{
    public struct PeriodId
    {
        private DateTime startDate;
        private DateTime endDate;

        public PeriodId(DateTime start, DateTime end)
        {
            startDate = start;
            endDate = end;
        }

        /// <summary>
        /// This overload takes a PeriodId and does not override object.Equals, so it runs only when
        /// the argument's static type is PeriodId; both dates must match exactly.
        /// </summary>
        public bool Equals(PeriodId periodId)
        {
            return (startDate == periodId.StartDate) &&
                (endDate == periodId.EndDate);
        }

        public DateTime StartDate
        {
            get { return startDate; }
        }

        public DateTime EndDate
        {
            get { return endDate; }
        }

        /// <summary>
        /// Prints only the date part of each bound, in the current culture's short date format.
        /// </summary>
        public override string ToString()
        {
            return startDate.Date.ToShortDateString() + " to " + endDate.Date.ToShortDateString();
        }
    }
}
