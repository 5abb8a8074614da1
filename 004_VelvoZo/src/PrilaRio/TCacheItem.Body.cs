using Borland.Delphi;

namespace PrilaRio
{
	/// <summary>
	/// A cached answer of the register: the document, and the company details fetched with it.
	/// </summary>
	internal partial class TCacheItem
	{
		internal VelvoZo.TVelvoZo FVelvoZo;
		internal webservices.TZalviNorCompanyDetail[] FCompanyDetails;
		protected internal bool Disposed_;

		public TCacheItem()
		{
		}

		public TCacheItem(VelvoZo.TVelvoZo AVelvoZo)
		{
			FVelvoZo = AVelvoZo;
		}

		public TCacheItem(VelvoZo.TVelvoZo AVelvoZo, webservices.TZalviNorCompanyDetail[] ACompanyDetails)
		{
			FVelvoZo = AVelvoZo;
			FCompanyDetails = ACompanyDetails;
		}

		public virtual void Dispose()
		{
			if (!Disposed_)
			{
				TObjectHelper.Free(FVelvoZo);
				Disposed_ = true;
			}
		}
	}
}
