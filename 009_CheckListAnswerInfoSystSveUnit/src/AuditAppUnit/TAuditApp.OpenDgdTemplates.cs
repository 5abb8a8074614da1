/*
 * Gives each application object one TOpenDgdTemplates, made with the object and handed out through
 * a read-only property.
 */
namespace AuditAppUnit
{
    public abstract partial class TAuditApp
    {
        /// <summary>
        /// Internal and not readonly, so code in this assembly can swap the instance the property
        /// returns.
        /// </summary>
        internal OpenDgdTemplatesUnit.TOpenDgdTemplates FOpenDgdTemplates = new OpenDgdTemplatesUnit.TOpenDgdTemplates();

        /// <summary>The word-processing templates open for editing.</summary>
        public OpenDgdTemplatesUnit.TOpenDgdTemplates OpenDgdTemplates
        {
            get { return FOpenDgdTemplates; }
        }
    }
}
