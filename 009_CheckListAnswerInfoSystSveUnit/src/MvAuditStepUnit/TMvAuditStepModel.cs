namespace MvAuditStepUnit;

using CYVEVIAModelUnit;
using DataModelTypes;
using System.ComponentModel;

	/// <summary>
	/// Step model for one year and one post, built on the CYVEVIA model that receives the model
	/// manager.
	/// </summary>
	public class TMvAuditStepModel:TMEPModel {

	internal string FYear;  // Internal storage for property
	internal string FPost;  // Internal storage for property
	internal bool FHideStepData;  // Internal storage for property

		public TMvAuditStepModel(IMEPModelManager ModelManager, string Year, string Post):base(ModelManager) {
			FYear = Year;
			FPost = Post;
			// Step data starts hidden for every new step model until HideStepData is set to false.
			FHideStepData = true;
			// Side effect: creating any step model turns off the start page on the shared
			// application object.
			AuditAppUnit.Units.AuditAppUnit.AuditApp.ShowStartPage = false;
		}

		[Browsable(false)]
		public string Year {
			get { return FYear; }
			set { FYear =  value;}
		}

		[Browsable(false)]
		public string Post {
			get { return FPost; }
			set { FPost =  value;}
		}

		[Browsable(false)]
		public bool HideStepData {
			get { return FHideStepData; }
			set { FHideStepData =  value;}
		}
	}
