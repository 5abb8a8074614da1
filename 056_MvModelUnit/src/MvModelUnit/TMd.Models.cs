using Borland.Vcl.Units;

namespace MvModelUnit
{
    public partial class TMd
    {
        /// <summary>The child with this id (as FindModel) in Found; false when there is none.</summary>
        public bool FindModel(string Id, ref TMd Found, bool Recursive)
        {
            TMd Result = FindModel(Id, Recursive);
            if (Result != null)
                Found = Result;
            return Result != null;
        }

        /// <summary>The index of the child Model; -1 when it is none of this model's children.</summary>
        public int IndexOf(TMd Model)
        {
            return FModels.IndexOf(Model);
        }

        /// <summary>The model's value as a whole number (its text read as one; 0 when it is none).</summary>
        public virtual int ValueAsInteger()
        {
            int Result;
            return int.TryParse(ValueAsString(), out Result) ? Result : 0;
        }

        /// <summary>Gives the child with the id OldId the id NewId (nothing when the model has no such child).</summary>
        public void RenameChildModelId(string OldId, string NewId)
        {
            TMd Model = FindModel(OldId);
            if (Model != null)
                Model.FId = NewId ?? "";
        }
    }
}
