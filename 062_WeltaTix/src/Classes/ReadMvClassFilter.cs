using System;
using MvControls1_0_R_Assembly;
using MvModelUnit;

namespace WeltaTix.Classes
{
  /// <summary>
  /// Read filter of the model files (TModelManager.ReadMdFilter): a model whose class this program has not
  /// registered (a file from another program version) is skipped instead of stopping the whole read.
  /// </summary>
  public class ReadMvClassFilter : IReadMdFilter
  {
    public bool SkipReadMd(string ClassName)
    {
      try
      {
        TRegisteredModels.GetInstance(TRegisteredModels.Meta.Instance).FindRegisterdModel(ClassName);
        return false;
      }
      catch (Exception)
      {
        return true;
      }
    }
  }
}
