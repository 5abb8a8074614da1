// Stand-in for C1.WPF.C1Chart.Extended.LeastSquaresMethod of the C1 WPF chart assembly (vendor library, not served).
using System;

namespace C1.WPF.C1Chart.Extended
{
	/// <summary>
	/// Least squares fit of a trend line and its value at a point. The m coefficients c of each
	/// fit type stand for:
	/// Polynom      y = c0 + c1 x + c2 x^2 + ...
	/// Exponent     y = c0 * exp(c1 x + c2 x^2 + ...)
	/// Logarithmic  y = c0 + c1 ln x + c2 (ln x)^2 + ...
	/// Power        y = c0 * exp(c1 ln x + c2 (ln x)^2 + ...), for two coefficients c0 * x^c1
	/// Fourier      y = c0 + c1 cos x + c2 sin x + c3 cos 2x + c4 sin 2x + ...
	/// Points a fit can't take (y &lt;= 0 for Exponent and Power, x &lt;= 0 for Logarithmic and
	/// Power) are left out.
	/// </summary>
	internal static class LeastSquaresMethod
	{
		/// <summary>
		/// Fits the first n points of x and y and writes the m coefficients into coeffs. With
		/// throughOrigin the constant term is held at zero. Throws when the points don't determine
		/// the coefficients.
		/// </summary>
		public static void SolveLeastSquares(int n, double[] x, double[] y, int m, double[] coeffs, FitType fitType, bool throughOrigin)
		{
			if (m < 1)
				return;
			int first = throughOrigin ? 1 : 0;
			int k = m - first;
			var a = new double[k, k];
			var b = new double[k];
			var phi = new double[m];
			int used = 0;
			for (int i = 0; i < n; i++)
			{
				double t, v;
				if (!Transform(fitType, x[i], y[i], out t, out v))
					continue;
				Basis(fitType, t, phi);
				for (int r = 0; r < k; r++)
				{
					b[r] += phi[r + first] * v;
					for (int c = 0; c < k; c++)
						a[r, c] += phi[r + first] * phi[c + first];
				}
				used++;
			}
			if (used < k)
				throw new ArgumentException("Too few points for the trend line.");
			double[] sol = Solve(a, b);
			for (int j = 0; j < m; j++)
				coeffs[j] = j < first ? 0 : sol[j - first];
			if (fitType == FitType.Exponent || fitType == FitType.Power)
				coeffs[0] = throughOrigin ? 1 : Math.Exp(coeffs[0]);
		}

		/// <summary>
		/// Value of the fitted line at x.
		/// </summary>
		public static double Aproximate(FitType fitType, double[] coeffs, double x)
		{
			int m = coeffs.Length;
			if (m == 0)
				return double.NaN;
			double t = (fitType == FitType.Logarithmic || fitType == FitType.Power) ? Math.Log(x) : x;
			var phi = new double[m];
			Basis(fitType, t, phi);
			double sum = 0;
			for (int j = 1; j < m; j++)
				sum += coeffs[j] * phi[j];
			if (fitType == FitType.Exponent || fitType == FitType.Power)
				return coeffs[0] * Math.Exp(sum);
			return coeffs[0] + sum;
		}

		// The variable the basis is taken of (t) and the value fitted linearly (v).
		private static bool Transform(FitType fitType, double x, double y, out double t, out double v)
		{
			t = x;
			v = y;
			switch (fitType)
			{
				case FitType.Exponent:
					if (y <= 0) return false;
					v = Math.Log(y);
					break;
				case FitType.Logarithmic:
					if (x <= 0) return false;
					t = Math.Log(x);
					break;
				case FitType.Power:
					if (x <= 0 || y <= 0) return false;
					t = Math.Log(x);
					v = Math.Log(y);
					break;
			}
			return !double.IsNaN(t) && !double.IsNaN(v);
		}

		private static void Basis(FitType fitType, double t, double[] phi)
		{
			for (int j = 0; j < phi.Length; j++)
			{
				if (fitType == FitType.Fourier)
				{
					int h = (j + 1) / 2;
					phi[j] = j == 0 ? 1 : (j % 2 == 1 ? Math.Cos(h * t) : Math.Sin(h * t));
				}
				else
				{
					phi[j] = j == 0 ? 1 : phi[j - 1] * t;
				}
			}
		}

		// Gaussian elimination with partial pivoting.
		private static double[] Solve(double[,] a, double[] b)
		{
			int n = b.Length;
			for (int col = 0; col < n; col++)
			{
				int piv = col;
				for (int r = col + 1; r < n; r++)
					if (Math.Abs(a[r, col]) > Math.Abs(a[piv, col]))
						piv = r;
				if (Math.Abs(a[piv, col]) < 1e-12)
					throw new ArithmeticException("The trend line can't be fitted to these points.");
				if (piv != col)
				{
					for (int c = 0; c < n; c++)
					{
						double tmp = a[col, c]; a[col, c] = a[piv, c]; a[piv, c] = tmp;
					}
					double tb = b[col]; b[col] = b[piv]; b[piv] = tb;
				}
				for (int r = col + 1; r < n; r++)
				{
					double f = a[r, col] / a[col, col];
					for (int c = col; c < n; c++)
						a[r, c] -= f * a[col, c];
					b[r] -= f * b[col];
				}
			}
			var x = new double[n];
			for (int r = n - 1; r >= 0; r--)
			{
				double s = b[r];
				for (int c = r + 1; c < n; c++)
					s -= a[r, c] * x[c];
				x[r] = s / a[r, r];
			}
			return x;
		}
	}
}
