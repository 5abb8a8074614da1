/*
 * Refreshes audit steps in a model from a template when a step still equals its stored action
 * profile. LoadFromTemplateOnProfileMatches walks every post and step of the model and uses Find
 * to get the profile with the step's guid. Only when post id, header, text and post-type refs all
 * equal the profile's values does it call GetTemplateStep, then copy header, text and post-type
 * refs from the template step with the same post id and guid. GetActionProfiles runs Initialize on
 * its first call, guarded by the static Initialized flag. The remaining members hand
 * class-information and lifetime calls to TObjectHelper.
 */
using System;
using System.Runtime;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Borland.Delphi;
using Borland.Vcl;

namespace CnvProfilesUnit
{
  public partial class TActionProfileManager
  {
    /// <summary>
    /// Shared by every caller. It is set only after Initialize returns, so an exception from
    /// Initialize leaves it false and the next GetActionProfiles call tries again.
    /// </summary>
    internal static System.Boolean Initialized;

    /// <summary>
    /// Returns the first step whose Guid matches, searching only posts of TemplateMd whose Id
    /// equals PostId, or null when none matches. Null and empty ids or guids count as equal,
    /// because both sides are coalesced to an empty string. If several posts share PostId, each is
    /// searched in order until a step matches.
    /// </summary>
    [global::Borland.Delphi.TMethod(4u)]
    internal static MvAuditStepModelsUnit.TStepMd GetTemplateStep(MetaTActionProfileManager Self, System.String PostId, System.String Guid, MvModelUnit.TMd TemplateMd)
    {
      System.Int32 postIndex;
      System.Int32 lastPostIndex;
      MvAuditStepModelsUnit.TPostMd postModel;
      MvModelUnit.TMd stepListMd;
      System.Int32 stepIndex;
      System.Int32 lastStepIndex;
      MvAuditStepModelsUnit.TStepMd stepModel;
      // Delphi-style for loop: the last index is count minus one, checked against zero, then
      // raised by one so the do-while stops after the last item. With 3 posts it runs indices 0, 1
      // and 2; with 0 posts it is skipped and null is returned.
      lastPostIndex = TemplateMd.ModelCount() - 1;
      postIndex = 0;
      if (lastPostIndex >= postIndex)
      {
        lastPostIndex += 1;
        do
        {
          // Each top-level model of TemplateMd must be a TPostMd, or the direct cast throws.
          postModel = (MvAuditStepModelsUnit.TPostMd)TemplateMd.GetModel(postIndex);
          stepListMd = postModel.FindStepListMd();
          if (System.String.Equals(postModel.Id ?? "", PostId ?? ""))
          {
            lastStepIndex = stepListMd.ModelCount() - 1;
            stepIndex = 0;
            if (lastStepIndex >= stepIndex)
            {
              lastStepIndex += 1;
              do
              {
                stepModel = (MvAuditStepModelsUnit.TStepMd)stepListMd.GetModel(stepIndex);
                if (System.String.Equals(stepModel.Guid ?? "", Guid ?? ""))
                  return stepModel;
                stepIndex += 1;
              }
              while (stepIndex != lastStepIndex);
            }
          }
          postIndex += 1;
        }
        while (postIndex != lastPostIndex);
      }
      return null;
    }

    public TActionProfileManager()
    {
    }

    /// <summary>
    /// TemplateName and ProfileType are not read here. The method only triggers the one-time
    /// Initialize and then returns default(TActionProfile[]), which is null.
    /// </summary>
    [global::Borland.Delphi.TMethod(4u)]
    public static TActionProfile[] GetActionProfiles(MetaTActionProfileManager Self, System.String TemplateName, TProfileTypeEnum ProfileType)
    {
      if (!Initialized)
      {
        Initialize(Self);
        Initialized = true;
      }
      return default(TActionProfile[]);
    }

    /// <summary>
    /// Linear search for the first profile whose FGuid equals Guid. A null ProfileList counts as
    /// empty, and null is returned when nothing matches. A null Guid matches a profile whose FGuid
    /// is null or empty.
    /// </summary>
    [global::Borland.Delphi.TMethod(4u)]
    public static TActionProfile Find(MetaTActionProfileManager Self, System.String Guid, TActionProfile[] ProfileList)
    {
      System.Int32 index;
      TActionProfile result = default(TActionProfile);
      System.Int32 lastIndex;
      result = null;
      lastIndex = (ProfileList != null ? ProfileList.Length : 0) - 1;
      index = 0;
      if (lastIndex >= index)
      {
        lastIndex += 1;
        do
        {
          if (System.String.Equals(ProfileList[index].FGuid ?? "", Guid ?? ""))
          {
            result = ProfileList[index];
            break;
          }
          index += 1;
        }
        while (index != lastIndex);
      }
      return result;
    }

    /// <summary>
    /// Nothing happens unless both models are given. A model step is overwritten only when it still
    /// equals its profile on all compared fields; a step that differs in any of them keeps its
    /// values.
    /// </summary>
    [global::Borland.Delphi.TMethod(4u)]
    public static void LoadFromTemplateOnProfileMatches(MetaTActionProfileManager Self, TActionProfile[] ProfileList, MvModelUnit.TMd ModelMd, MvModelUnit.TMd TemplateMd)
    {
      MvAuditStepModelsUnit.TStepMd modelStep;
      TActionProfile currentProfile;
      System.Int32 lastStepIndex;
      MvAuditStepModelsUnit.TPostMd postModel;
      System.Int32 stepIndex;
      System.Int32 lastPostIndex;
      System.Int32 postIndex;
      MvModelUnit.TMd stepListMd;
      MvAuditStepModelsUnit.TStepMd templateStep;
      if ((ModelMd != null) && (TemplateMd != null))
      {
        lastPostIndex = ModelMd.ModelCount() - 1;
        postIndex = 0;
        if (lastPostIndex >= postIndex)
        {
          lastPostIndex += 1;
          do
          {
            postModel = (MvAuditStepModelsUnit.TPostMd)ModelMd.GetModel(postIndex);
            stepListMd = postModel.FindStepListMd();
            lastStepIndex = stepListMd.ModelCount() - 1;
            stepIndex = 0;
            if (lastStepIndex >= stepIndex)
            {
              lastStepIndex += 1;
              do
              {
                modelStep = (MvAuditStepModelsUnit.TStepMd)stepListMd.GetModel(stepIndex);
                // Profiles are looked up by step guid only. The post id is checked on the next
                // line, so a profile with the same guid under another post does not match.
                currentProfile = Find(MetaTActionProfileManager.Instance, modelStep.Guid, ProfileList);
                // All four comparisons treat null as empty. The step's PostTypeRefs is compared
                // with the profile's FAssertions.
                if ((currentProfile != null) && System.String.Equals(postModel.Id ?? "", currentProfile.FPostId ?? "") && System.String.Equals(modelStep.Header ?? "", currentProfile.FHeader ?? "") && System.String.Equals(modelStep.Text ?? "", currentProfile.FText ?? "") && System.String.Equals(modelStep.PostTypeRefs ?? "", currentProfile.FAssertions ?? ""))
                {
                  templateStep = GetTemplateStep(MetaTActionProfileManager.Instance, postModel.Id, modelStep.Guid, TemplateMd);
                  // When the template has no step with this post id and guid, the model step keeps
                  // its values.
                  if (templateStep != null)
                  {
                    // Only these three fields are copied; the profile list itself is not changed.
                    modelStep.Header = templateStep.Header;
                    modelStep.Text = templateStep.Text;
                    modelStep.PostTypeRefs = templateStep.PostTypeRefs;
                  }
                }
                stepIndex += 1;
              }
              while (stepIndex != lastStepIndex);
            }
            postIndex += 1;
          }
          while (postIndex != lastPostIndex);
        }
      }
    }
    /// <summary>
    /// Free and the class-information members below delegate to TObjectHelper. The static ones take
    /// the metaclass instance as Self and cast it to TMetaClass.
    /// </summary>
    public void Free()
    {
      Borland.Delphi.TObjectHelper.Free(this);
    }

    [return: global::Borland.Delphi.TAliasType(typeof(Borland.Delphi.TMetaClass))]
    public Borland.Delphi.TMetaClass ClassType()
    {
      return Borland.Delphi.TObjectHelper.ClassType(this);
    }

    [global::Borland.Delphi.TMethod(4u)]
    public static System.String ClassName(MetaTActionProfileManager Self)
    {
      return Borland.Delphi.TObjectHelper.ClassName((Borland.Delphi.TMetaClass)Self);
    }

    [global::Borland.Delphi.TMethod(4u)]
    public static System.Boolean ClassNameIs(MetaTActionProfileManager Self, [System.Runtime.InteropServices.InAttribute()]System.String Name)
    {
      return Borland.Delphi.TObjectHelper.ClassNameIs((Borland.Delphi.TMetaClass)Self, Name);
    }

    [global::Borland.Delphi.TMethod(4u)]
    [return: global::Borland.Delphi.TAliasType(typeof(Borland.Delphi.TMetaClass))]
    public static Borland.Delphi.TMetaClass ClassParent(MetaTActionProfileManager Self)
    {
      return Borland.Delphi.TObjectHelper.ClassParent((Borland.Delphi.TMetaClass)Self);
    }

    [global::Borland.Delphi.TMethod(4u)]
    public static System.Type ClassInfo(MetaTActionProfileManager Self)
    {
      return Borland.Delphi.TObjectHelper.ClassInfo((Borland.Delphi.TMetaClass)Self);
    }

    [global::Borland.Delphi.TMethod(4u)]
    public static System.Boolean InheritsFrom(MetaTActionProfileManager Self, Borland.Delphi.TMetaClass AClass)
    {
      return Borland.Delphi.TObjectHelper.InheritsFrom((Borland.Delphi.TMetaClass)Self, AClass);
    }

    [global::Borland.Delphi.TMethod(4u)]
    public static System.Reflection.MemberInfo MethodAddress(MetaTActionProfileManager Self, [System.Runtime.InteropServices.InAttribute()]System.String AName)
    {
      return Borland.Delphi.TObjectHelper.MethodAddress((Borland.Delphi.TMetaClass)Self, AName);
    }

    [global::Borland.Delphi.TMethod(4u)]
    public static System.String MethodName(MetaTActionProfileManager Self, System.Reflection.MemberInfo ACode)
    {
      return Borland.Delphi.TObjectHelper.MethodName((Borland.Delphi.TMetaClass)Self, ACode);
    }
    public System.Object FieldAddress([System.Runtime.InteropServices.InAttribute()]System.String AName)
    {
      return Borland.Delphi.TObjectHelper.FieldAddress(this, AName);
    }
    public void Dispatch(ref System.Object Message)
    {
      Borland.Delphi.TObjectHelper.Dispatch(this, ref Message);
    }

    /// <summary>
    /// Forces the static constructor of CnvProfilesUnit.Units.CnvProfilesUnit to run before this
    /// type is used, so unit-level initialization happens first.
    /// </summary>
    static TActionProfileManager()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CnvProfilesUnit.Units.CnvProfilesUnit).TypeHandle);
    }
  }
}
