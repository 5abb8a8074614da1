using System.Runtime.InteropServices;
using Borland.Delphi;

namespace PrilaRio
{
	/// <summary>
	/// The company register of the current country: its one instance is made by Init from the
	/// class reference of the country's manager, and gives the register's cache folder and the
	/// rates table it serves.
	/// </summary>
	public abstract partial class TZalviNorManager
	{
		internal static TZalviNorManager FInstance;
		internal TZalviNorManagerClass FManagerClass;
		protected internal bool Disposed_;

		/// <summary>
		/// Makes the shared instance from the class reference, once.
		/// </summary>
		[TMethod(4u)]
		public static void Init(TZalviNorManagerClass Self)
		{
			if (FInstance == null)
			{
				FInstance = (TZalviNorManager)Self.__n44d8890f883820620ec58307();
				if (FInstance != null)
					FInstance.FManagerClass = Self;
			}
		}

		/// <summary>
		/// The manager made by Init, or null before it.
		/// </summary>
		public static TZalviNorManager Current
		{
			get { return FInstance; }
		}

		/// <summary>
		/// The class reference this manager was made from.
		/// </summary>
		public TZalviNorManagerClass ManagerClass
		{
			get { return FManagerClass; }
		}

		/// <summary>
		/// The register's cache folder; with ACreate it is made when missing.
		/// </summary>
		public abstract string GetTempPath(bool ACreate);

		/// <summary>
		/// The rates table from the register, newer than ALastUpdate; null when there is none.
		/// </summary>
		public abstract RatesXml.TRatesXml GetRates(TDateTime ALastUpdate);

		public virtual void Dispose()
		{
			if (!Disposed_)
			{
				if (FInstance == this)
					FInstance = null;
				Disposed_ = true;
			}
		}

		public void Free()
		{
			TObjectHelper.Free(this);
		}
	}
}
