/*
 * A plain data carrier for one formula row. Every property except isCal is a get/set pair over a
 * private backing field, with no validation, change notification or evaluation. The Formula text
 * and the FormulaRes, Ratio and Price values are only stored and passed along. A new instance
 * starts with zero for ID, Ratio, Price and ODR, null for PID and every string, and false for both
 * flags.
 */
namespace ZALRIZA.AppBase.Common.Core
{
    public class FormulaDTO
    {
        private long _iD;

        /// <summary>
        /// Nullable, so an unset PID stays null rather than 0 and can be told apart from a stored
        /// zero.
        /// </summary>
        private long? _pID;

        private string _pCode;

        private string _code;

        private string _name;

        private string _formula;

        private string _formulaRes;

        private string _ratioName;

        /// <summary>
        /// Decimal rather than double, so values such as 0.1 are held exactly.
        /// </summary>
        private decimal _ratio;

        private decimal _price;

        private string _memo;

        private bool _notPrint;

        private long _odr;

        public long ID
        {
            get
            {
                return _iD;
            }

            set
            {
                _iD = value;
            }
        }

        public long? PID
        {
            get
            {
                return _pID;
            }

            set
            {
                _pID = value;
            }
        }

        public string PCode
        {
            get
            {
                return _pCode;
            }

            set
            {
                _pCode = value;
            }
        }

        public string Code
        {
            get
            {
                return _code;
            }

            set
            {
                _code = value;
            }
        }

        public string Name
        {
            get
            {
                return _name;
            }

            set
            {
                _name = value;
            }
        }

        public string Formula
        {
            get
            {
                return _formula;
            }

            set
            {
                _formula = value;
            }
        }

        public string FormulaRes
        {
            get
            {
                return _formulaRes;
            }

            set
            {
                _formulaRes = value;
            }
        }

        public string RatioName
        {
            get
            {
                return _ratioName;
            }

            set
            {
                _ratioName = value;
            }
        }

        public decimal Ratio
        {
            get
            {
                return _ratio;
            }

            set
            {
                _ratio = value;
            }
        }

        public decimal Price
        {
            get
            {
                return _price;
            }

            set
            {
                _price = value;
            }
        }

        public string Memo
        {
            get
            {
                return _memo;
            }

            set
            {
                _memo = value;
            }
        }

        public bool NotPrint
        {
            get
            {
                return _notPrint;
            }

            set
            {
                _notPrint = value;
            }
        }

        public long ODR
        {
            get
            {
                return _odr;
            }

            set
            {
                _odr = value;
            }
        }

        /// <summary>
        /// An auto-property with no backing field, unlike the rest; it defaults to false and
        /// nothing in this class sets it.
        /// </summary>
        public bool isCal { get; set; }
    }
}
