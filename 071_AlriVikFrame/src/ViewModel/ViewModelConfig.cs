/*
 * Per-view-model settings: each instance gets a fresh GUID string as ID, AutoLoad and
 * AutoGenerateTemplate default to true and EditControlSet to false. The debugger shows the caption
 * and ID.
 */
namespace AlriVik.Frame.ViewModel
{
	using System;

	[System.Diagnostics.DebuggerDisplay("{Caption},ID:{ID}")]
	public class ViewModelConfig
	{
		public ViewModelConfig()
		{
			this.AutoLoad = true;
			this.AutoGenerateTemplate = true;
		}

		public string ID { get; private set; } = Guid.NewGuid().ToString();


		public string Caption { get; set; }

		public string TemplateFile { get; set; }

		public bool AutoLoad { get; set; }

		/// <summary>
		/// Edit控件成员是否已配置好
		/// </summary>
		public bool EditControlSet { get; set; }

		/// <summary>
		/// 视图是否自动产生模板
		/// </summary>
		public bool AutoGenerateTemplate { get; set; }
	}
}
