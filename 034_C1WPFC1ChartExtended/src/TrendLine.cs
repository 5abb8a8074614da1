using System;
using System.Collections.Generic;
using System.Windows;

namespace C1.WPF.C1Chart.Extended
{
    /// <summary>
    /// A line series generated automatically on the base of coordinates of an existing dataseries.
    /// Trend line usually shows long term behaving of data.
    /// Linear regression is used to produce trend line from point sequences.
    /// </summary>
    public class TrendLine : FunctionSeries
    {
        /// <summary>
        /// Initializes a new instance of the TrendLine class.
        /// </summary>
        public TrendLine()
        {
            // NaN means no fixed bound, so the sampled range is taken from the data's X values.
            Min = double.NaN;
            Max = double.NaN;
            // A trend line is drawn only as a connected line, with no point symbols.
            Symbol = null;
            Connection = Utils.CreatePETemplate(typeof(Lines));
            ConnectionStrokeThickness = 2;
        }

        /// <summary>
        /// Gets or sets trend line regressionType.
        /// </summary>
        public FitType FitType
        {
            get
            {
                return (FitType)GetValue(FitTypeProperty);
            }
            set
            {
                SetValue(FitTypeProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets trend line order (how flexible the trend line is).
        /// The default value is 2.
        /// This property will affect only FitType.Polynom type of trend line.
        /// </summary>
        public int Order
        {
            get
            {
                return (int)GetValue(OrderProperty);
            }
            set
            {
                SetValue(OrderProperty, value);
            }
        }

        /// <summary>
        /// Gets trend line coefficents calculated during the last update.
        /// </summary>
        public double[] Coefficients
        {
            get
            {
                // Reading the coefficients forces a calculation if none has been done yet. A copy
                // is returned, so changes by callers never reach the stored coefficients.
                if (_coeffs == null)
                    ((IDataSeriesInfo)this).GetValues();
                if (_coeffs == null)
                    return null;
                return (double[]) _coeffs.Clone();
            }
        }

        protected static void OnOrderChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            int order = (int)args.NewValue;
            // Values below 1 are rejected. Any accepted change recalculates the line.
            if (order < 1)
            {
                throw new System.ArgumentOutOfRangeException("Order must be greater than 1.");
            }
            TrendLine trLine = (TrendLine)obj;
            trLine.UpdateData();
        }

        public override void UpdateData()
        {
            // Invalidating makes the series run ProcessValues again, which recomputes the
            // coefficients.
            Invalidate();
        }

        private double[] _coeffs;

        protected override double[,] ProcessValues(double[,] values)
        {
            if (values != null)
            {
                // The min, max and average types fit no curve. They return a two-point straight
                // line from ProcessValuesSimple.
                if(FitType == FitType.AverageX || FitType == FitType.AverageY || FitType == FitType.MinX || FitType == FitType.MinY || FitType == FitType.MaxX || FitType == FitType.MaxY)
                {
                    return ProcessValuesSimple(values);
                }
                
                
                //Preparing for SolveLeastSquares
                int count0 = values.GetLength(1);
                double minX = double.MaxValue, maxX = double.MinValue;
                List<double> valsX = new List<double>();
                List<double> valsY = new List<double>();

                double val;
                for (int j = 0; j < count0; j ++ )
                {
                    // Any point with a valid X widens the X range, even when its Y is NaN. Only
                    // points where both X and Y are valid go into the fit.
                    if (!double.IsNaN(values[1, j]))
                    {
                        val = values[1, j];
                        if (val < minX) minX = val;
                        if (val > maxX) maxX = val;

                        if (!double.IsNaN(values[0, j]))
                        {
                            valsX.Add(val);
                            valsY.Add(values[0, j]);
                        }
                    }
                }

                count0 = valsX.Count;
                double[] vX = valsX.ToArray();
                double[] vY = valsY.ToArray();

                // The order is capped by the number of usable points. For example, Order 5 with 3
                // valid points fits 3 coefficients. With no valid points the array is empty.
                int order = Math.Min(Order, count0);
                int count = SampleCount;

                _coeffs = new double[order];
                // With ThrowException off, a solver failure is ignored. The coefficients then stay
                // as the solver left them, starting from all zeros.
                if (!ThrowException)
                {
                    try
                    {
                        LeastSquaresMethod.SolveLeastSquares(count0, vX, vY, order, _coeffs, FitType, false);
                    }
                    catch (Exception)
                    {
                    }
                }
                else
                {
                    LeastSquaresMethod.SolveLeastSquares(count0, vX, vY, order, _coeffs, FitType, false);
                }

                // Set Min and Max values replace the data range, which allows the curve to extend
                // past the data.
                if (!double.IsNaN(Min)) 
                    minX = Min;
                if (!double.IsNaN(Max)) 
                    maxX = Max;

                // SampleCount points are spaced evenly and include both ends. For example, minX 0,
                // maxX 10 and 11 samples give a step of 1.
                double step = (maxX - minX) / (count - 1);
                values = new double[2, count];

                for (int j = 0; j < count; j++)
                {
                    double x = minX + step * j;
                    double y = LeastSquaresMethod.Aproximate(FitType, _coeffs, x);
                    // The output keeps the input layout, with X in row 1 and Y in row 0.
                    values[1, j] = x;
                    values[0, j] = y;
                }
            }
            return values;
        }

        // returns line parallel to the axis for all Fit Types except Polynom, Exponent, Logarithmic, Power and Fourier
        private double[,] ProcessValuesSimple(double[,] values)
        {
            // NaN values never pass the min and max comparisons and are left out of the
            // averages.
            int count0 = values.GetLength(1);
            double minX = double.MaxValue, maxX = double.MinValue;
            double minY = double.MaxValue, maxY = double.MinValue;
            double avgX = 0, avgY = 0;
            int countX = 0, countY = 0;
            

            for (int j = 0; j < count0; j ++ )
            {
                double val = values[1, j];
                if (val < minX) minX = val;
                if (val > maxX) maxX = val;
                if (!double.IsNaN(val)) { avgX += val; countX++; }

                val = values[0, j];
                if (val < minY) minY = val;
                if (val > maxY) maxY = val;
                if (!double.IsNaN(val)) { avgY += val; countY++; }
            }
            // With no valid values the sums are divided by zero, so the averages are NaN.
            avgX /= countX;
            avgY /= countY;

            // Column 0 and column 1 are the two ends of the line. Vertical lines run from minY to
            // maxY, and horizontal lines run from minX to maxX.
            values = new double[2, 2];
            switch (FitType)
            {
                // For example, X values 1, 4 and 7 with Y values 2 and 9 give a vertical line from
                // (1,2) to (1,9).
                case FitType.MinX:
                    values[1, 0] = minX;
                    values[1, 1] = minX;
                    values[0, 0] = minY;
                    values[0, 1] = maxY;
                    break;
                case FitType.MaxX:
                    values[1, 0] = maxX;
                    values[1, 1] = maxX;
                    values[0, 0] = minY;
                    values[0, 1] = maxY;
                    break;
                case FitType.MinY:
                    values[1, 0] = minX;
                    values[1, 1] = maxX;
                    values[0, 0] = minY;
                    values[0, 1] = minY;
                    break;
                case FitType.MaxY:
                    values[1, 0] = minX;
                    values[1, 1] = maxX;
                    values[0, 0] = maxY;
                    values[0, 1] = maxY;
                    break;
                // For example, X values 1, 4 and 7 average to 4, so the line is drawn at X = 4.
                case FitType.AverageX:
                    values[1, 0] = avgX;
                    values[1, 1] = avgX;
                    values[0, 0] = minY;
                    values[0, 1] = maxY;
                    break;
                case FitType.AverageY:
                    values[1, 0] = minX;
                    values[1, 1] = maxX;
                    values[0, 0] = avgY;
                    values[0, 1] = avgY;
                    break;
            }
            return values;
        }

        /// <summary>
        /// Returns the value of function on the given X value, using curve of the type selected by the FitType property and curve coefficients calculated after last update of series.
        /// </summary>
        /// <param name="value">X value</param>
        public double Aproximate(double value)
        {
            // Before any calculation there are no coefficients to use. The error is reported
            // through FireException and NaN is returned.
            if (_coeffs == null)
            {
                FireException("Regression coefficients are not calculated.");
                return double.NaN;
            }
            // The same FitType and coefficients that produced the drawn curve are used here, so
            // results match the plotted line.
            return LeastSquaresMethod.Aproximate(FitType, _coeffs, value);
        }

        /// <summary>
        /// Identifies the FitType dependency property.
        /// </summary>
        public static readonly DependencyProperty FitTypeProperty = DependencyProperty.Register("FitType", typeof(FitType), typeof(TrendLine),
            new PropertyMetadata(FitType.Polynom, OnDPChanged));

        /// <summary>
        /// Identifies the Order dependency property.
        /// </summary>
        public static readonly DependencyProperty OrderProperty = DependencyProperty.Register("Order", typeof(int), typeof(TrendLine),
            new PropertyMetadata(2, OnOrderChanged));
    }

    /// <summary>
    /// Indicates types of trend line.
    /// </summary>
    public enum FitType
    {
        /// <summary>
        /// Polynamial curve of specified order. Infinite values are avoided.
        /// </summary>
        Polynom,
        /// <summary>
        /// Exponential curve of second order.
        /// </summary>
        Exponent,
        /// <summary>
        /// Logarithmic curve of second order.
        /// Infinite values are avoided.
        /// </summary>
        Logarithmic,
        /// <summary>
        /// Power curve of second order.
        /// Infinite values are avoided.
        /// </summary>
        Power,
        /// <summary>
        /// Fourier curve of second order.
        /// </summary>
        Fourier,
        /// <summary>
        /// Vertical line of minimal input value.
        /// </summary>
        MinX,
        /// <summary>
        /// Horizontal line of minimal output value.
        /// </summary>
        MinY,
        /// <summary>
        /// Vertical line of maximal input value.
        /// </summary>
        MaxX,
        /// <summary>
        /// Horizontal line of maximal output value.
        /// </summary>
        MaxY,
        /// <summary>
        /// Vertical line of average input values.
        /// </summary>
        AverageX,
        /// <summary>
        /// Horizontal line of average output values.
        /// </summary>
        AverageY,
    }
}
