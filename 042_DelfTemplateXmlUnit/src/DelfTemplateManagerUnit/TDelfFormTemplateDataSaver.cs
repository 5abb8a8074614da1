/*
 * Saves template field data for a form by building a saver from the form type's field list, the
 * form address and the field attributes, then running it and releasing it.
 */
using System.Windows.Forms;
using DelfTemplateXmlUnit;
using DelfAddressUnit;

namespace DelfTemplateManagerUnit
{
  public partial class TDelfFormTemplateDataSaver : TDelfTemplateDataSaver
  {
    public static void Execute(TDelfFormTemplateDataSaver.dx Self, IXMLDelfTemplateFormType AFormType, IDelfAddress AFormAddress, TDelfTemplateFieldAttributes AFieldAttributes)
    {
      TDelfFormTemplateDataSaver templateDataSaver = new TDelfFormTemplateDataSaver(AFormType.FieldList, AFormAddress, AFieldAttributes);
      try
      {
        templateDataSaver.Run();
      }
      finally
      {
        // Runs in the finally block, so the saver is freed even when Run throws.
        templateDataSaver.Free();
      }
    }

    /// <summary>
    /// All setup is done by the base saver.
    /// </summary>
    public TDelfFormTemplateDataSaver(IXMLDelfTemplateFieldListType AFieldList, IDelfAddress AFormAddress, TDelfTemplateFieldAttributes AFieldAttributes) : base(AFieldList, AFormAddress, AFieldAttributes)
    {
    }
  }
}
