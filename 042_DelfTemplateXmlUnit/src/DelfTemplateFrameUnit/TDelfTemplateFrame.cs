/*
 * A frame that loads the templates found under a folder into a checklist box, grouped under header
 * rows, and lets callers check, find and read the checked entries. Setting TemplateFilePath
 * reloads the list through the template manager into FMetaDataList, sorts it, and adds a header
 * row whenever the Name changes between consecutive entries. The list box rows hold references to
 * the metadata objects in FMetaDataList, so both are cleared together. Selection queries ignore
 * header rows, and the delete button is kept enabled only while the frame is enabled and editing
 * is allowed.
 */
namespace DelfTemplateFrameUnit
{
  using System;
  using Borland.Delphi;
  using Borland.Vcl;
  using Borland.Vcl.Units;
  using TemplateManagerUnit;
  using TemplateMetadataUnit;

  [Borland.Delphi.TUnitName("DelfTemplateFrameUnit")]
  public class TDelfTemplateFrame : Borland.Vcl.TFrame
  {
    public Borland.Vcl.TCheckListBox TemplatesCheckListBox;
    public Borland.Vcl.TPanel Panel1;
    public Borland.Vcl.TSpeedButton TemplateDeleteButton;
    internal Borland.Vcl.TObjectList FMetaDataList;
    internal string FTemplateFilePath;
    internal bool FCanEditTemplates;
    internal void SetTemplateFilePath([System.Runtime.InteropServices.In] string Value)
    {
      FTemplateFilePath = Value;
      // Every assignment reloads the list at once, with no oldest-version filter.
      UpdateMetadataList("");
    }

    internal void SetCanEditTemplates([System.Runtime.InteropServices.In] bool Value)
    {
      if (FCanEditTemplates != Value)
      {
        FCanEditTemplates = Value;
        // Both conditions are needed; CMEnabledChanged repeats this check so the button follows
        // later changes to Enabled.
        TemplateDeleteButton.Enabled = ((Enabled) && (FCanEditTemplates));
      }
    }

    /// <summary>
    /// Index counts only checked, non-header rows: with rows [header, A checked, B, C checked],
    /// Index 1 returns C, and an Index out of range returns null.
    /// </summary>
    internal TTemplateMetadata GetSelected(int Index)
    {
      int Selected = 0;
      for (int I = 0; I < TemplatesCheckListBox.Items.Count; I++)
      {
        if (!TemplatesCheckListBox.get_Header(I) && TemplatesCheckListBox.get_Checked(I))
        {
          if (Selected == Index)
            return TemplatesCheckListBox.Items.get_Objects(I) as TTemplateMetadata;
          Selected += 1;
        }
      }
      return null;
    }

    internal int GetSelectedCount()
    {
      int result = 0;
      for (int I = 0; I < TemplatesCheckListBox.Items.Count; I++)
      {
        if (!TemplatesCheckListBox.get_Header(I) && TemplatesCheckListBox.get_Checked(I))
          result += 1;
      }
      return result;
    }

    [Borland.Delphi.MessageMethod(0xB00C)]
    public override void CMEnabledChanged(ref Borland.Vcl.TMessage Message)
    {
      // The base handler runs first so that Enabled already holds its new value when the button
      // state is recomputed.
      base.CMEnabledChanged(ref Message);
      TemplateDeleteButton.Enabled = ((Enabled) && (FCanEditTemplates));
    }

    public TDelfTemplateFrame(System.ComponentModel.Component AOwner) : 
        base(AOwner)
    {
      FMetaDataList = new Borland.Vcl.TObjectList();
    }

    public override void Destroy()
    {
      // Disposed_ makes a second Destroy call do nothing.
      if (!Disposed_)
      {
        FMetaDataList.Free();
        base.Destroy();
        Disposed_ = true;
      }
    }

    public void ClearSelection()
    {
      // Header rows are included in this loop, so they are unchecked too.
      for (int I = 0; I < TemplatesCheckListBox.Count; I++)
        TemplatesCheckListBox.set_Checked(I, false);
    }

    public int Find([System.Runtime.InteropServices.In] string AFileName)
    {
      // A null or empty name returns -1 without scanning.
      if (!string.IsNullOrEmpty(AFileName))
      {
        Borland.Vcl.TStrings Items = TemplatesCheckListBox.Items;
        for (int I = 0; I < Items.Count; I++)
        {
          // Header rows are added without an object, so the type test skips them; the file name
          // match ignores case.
          if (Items.get_Objects(I) is TTemplateMetadata && SysUtils.AnsiSameText((Items.get_Objects(I) as TTemplateMetadata).Filename, AFileName))
            return I;
        }
      }
      return -1;
    }

    public int Select([System.Runtime.InteropServices.In] string AFileName)
    {
      int I;
      I = Find(AFileName);
      // Only the matching row is checked; rows that are already checked stay checked.
      if (I >= 0)
        TemplatesCheckListBox.set_Checked(I, true);
      return I;
    }

    public void UpdateMetadataList([System.Runtime.InteropServices.DefaultParameterValue("")] string AOldestAppVersion)
    {
      TTemplateMetadata TemplateMetadata;
      string GroupName = "";
      int HeaderIndex;
      // EndUpdate sits in finally, so the list box leaves update mode even if loading or sorting
      // throws.
      TemplatesCheckListBox.Items.BeginUpdate();
      try
      {
        // Rows are cleared before the objects they reference.
        TemplatesCheckListBox.Items.Clear();
        FMetaDataList.Clear();
        TTemplateManager.GetTemplateList(FTemplateFilePath, "*.dft", "delf-template", "", TTemplateKind.tgStandard, FMetaDataList, AOldestAppVersion);
        // Headers are added only where the Name differs from the previous entry, so entries with
        // the same Name share one header only if this sort places them next to each other.
        FMetaDataList.Sort(new Borland.Vcl.TListSortCompare(DelfTemplateFrameUnit.Units.DelfTemplateFrameUnit.CompareTemplates));
        for (int I = 0; I < FMetaDataList.Count; I++)
        {
          TemplateMetadata = (TTemplateMetadata)FMetaDataList.get_Items(I);
          // GroupName starts empty, so the first entry opens a header unless its own Name is
          // empty.
          if (!SysUtils.AnsiSameText(GroupName, TemplateMetadata.Name))
          {
            GroupName = TemplateMetadata.Name;
            HeaderIndex = TemplatesCheckListBox.Items.Add(GroupName);
            TemplatesCheckListBox.set_Header(HeaderIndex, true);
          }
          // The row shows the Description and carries the metadata object that Find and
          // GetSelected read back.
          TemplatesCheckListBox.Items.AddObject(TemplateMetadata.Description, FMetaDataList.get_Items(I));
        }
      }
      finally
      {
        TemplatesCheckListBox.Items.EndUpdate();
      }
    }

    [System.ComponentModel.Browsable(false)]
    public bool CanEditTemplates
    {
      get
      {
        return FCanEditTemplates;
      }
      [param: System.Runtime.InteropServices.In]
      set
      {
        SetCanEditTemplates(value);
      }
    }

    [System.ComponentModel.Browsable(false)]
    public int SelectedCount
    {
      get
      {
        return GetSelectedCount();
      }
    }

    /// <summary>
    /// Exposed under the name Selected, with the same index meaning as GetSelected.
    /// </summary>
    [System.Runtime.CompilerServices.IndexerName("Selected")]
    [System.ComponentModel.Browsable(false)]
    public TTemplateMetadata this[int Index]
    {
      get
      {
        return GetSelected(Index);
      }
    }

    [System.ComponentModel.Browsable(false)]
    public string TemplateFilePath
    {
      get
      {
        return FTemplateFilePath;
      }
      [param: System.Runtime.InteropServices.In]
      set
      {
        SetTemplateFilePath(value);
      }
    }

    /// <summary>
    /// Makes sure the unit class, which holds CompareTemplates, is initialized before this frame
    /// type is used.
    /// </summary>
    static TDelfTemplateFrame()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DelfTemplateFrameUnit.Units.DelfTemplateFrameUnit).TypeHandle);
    }
  }

}
