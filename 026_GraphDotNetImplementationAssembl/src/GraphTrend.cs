/*
 * Lists the supported trend calculations and stores one trend request: a description, x and y
 * arrays held by reference, an order value and the trend type. No fitting is done here.
 */
namespace GraphDotNetImplementationAssembly
{
    public enum GraphTrendTypes
    {
        AverageX, AverageY, MinimumX, MinimumY, MaximumX, MaximumY, Polynomial, Exponent, Logarithmic, Power, Fourier
    }
 
    public class GraphTrend
    {
		public GraphTrend(string description, double[] xValues, double[] yValues, int order, GraphTrendTypes trendType)
		{
            XValues = xValues;
            YValues = yValues;
            Description = description;
            Order = order;
            TrendType = trendType;
		}
        public string Description { get; set; }
        public int Order { get; set; }
        public double[] XValues { get; set; }
        public double[] YValues { get; set; }
        public GraphTrendTypes TrendType { get; set; }
    }//end of class
}//end of namespace
