using System;
using System.IO;
using System.Threading.Tasks;
using Borland.Vcl;

namespace WeltaTix.AutoTest.Tools
{
    /// <summary>
    /// Plays the user for the automatic tests (the start's /AutoTest hook): opens, closes and makes audit files through
    /// the application object as the program's commands do, and clicks buttons of the VCL forms shown.
    /// </summary>
    public class UIEmulator
    {
        private static UIEmulator _instance;

        public static UIEmulator Instance
        {
            get
            {
                if (_instance == null)
                    _instance = new UIEmulator();
                return _instance;
            }
        }

        /// <summary>How long TryClickButtonAsync waits for the form to be shown.</summary>
        public TimeSpan Timeout { get; set; } = TimeSpan.FromSeconds(30);

        private static AuditAppUnit.AuditApp AuditApp
        {
            get { return (AuditAppUnit.AuditApp)AuditAppUnit.Units.AuditAppUnit.AuditApp; }
        }

        /// <summary>Opens the file (a name without a folder is looked for beside the program).</summary>
        public void LoadFile(string fileName)
        {
            if (!Path.IsPathRooted(fileName))
                fileName = Path.Combine(CyveviaSystemTypes.TMEPGlobal.ProgramPath, fileName);
            AuditApp.ReadAll(fileName);
        }

        /// <summary>Closes the open file (the user is asked to save a changed one, as the program does).</summary>
        public void CloseFile()
        {
            if (AuditApp.OkToDeleteAll())
                AuditApp.DeleteAll(true);
        }

        public void NewFile()
        {
            AuditApp.NewAppDocument();
        }

        /// <summary>
        /// Clicks a button of a VCL form once it is the active form: "FormClass.Tag" names the form's class and the
        /// button's tag. A form shown modally holds the thread while it is shown, so it is clicked as it becomes the active
        /// form. False when the form is not shown within Timeout or has no such button.
        /// </summary>
        public async Task<bool> TryClickButtonAsync(string formAndButton)
        {
            int dot = formAndButton.LastIndexOf('.');
            string formClass = formAndButton.Substring(0, dot);
            int tag = int.Parse(formAndButton.Substring(dot + 1));
            DateTime end = DateTime.Now + Timeout;
            bool? clicked = null;
            TNotifyEvent onActiveFormChange = sender => clicked = clicked ?? TryClickButton(formClass, tag);
            Borland.Vcl.Units.Forms.Screen.OnActiveFormChange += onActiveFormChange;
            try
            {
                while (clicked == null && DateTime.Now < end)
                {
                    clicked = TryClickButton(formClass, tag);
                    if (clicked == null)
                        await Task.Delay(100);
                }
                return clicked == true;
            }
            finally
            {
                Borland.Vcl.Units.Forms.Screen.OnActiveFormChange -= onActiveFormChange;
            }
        }

        /// <summary>Clicks the button of the active form: null while the form is not the active one, false when it has no such button.</summary>
        private static bool? TryClickButton(string formClass, int tag)
        {
            TCustomForm form = Borland.Vcl.Units.Forms.Screen.ActiveForm;
            if (form == null || form.GetType().Name != formClass)
                return null;
            for (int i = 0; i < TComponentHelper.get_ComponentCount(form); i++)
            {
                TButton button = TComponentHelper.get_Components(form, i) as TButton;
                if (button != null && Convert.ToInt32(TComponentHelper.GetTag(button)) == tag)
                {
                    button.Click();
                    return true;
                }
            }
            return false;
        }
    }
}
