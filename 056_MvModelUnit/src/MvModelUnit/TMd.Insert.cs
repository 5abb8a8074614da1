namespace MvModelUnit
{
    /// <summary>Children put in or taken out at a place (the observers hear oeInsert, oeDelete).</summary>
    public partial class TMd
    {
        /// <summary>Makes Model the child at Index (0 the first); with Notify the observers hear of it.</summary>
        public TMd InsertModel(int Index, TMd Model, bool Notify)
        {
            if (Model.FOwner != null)
                Model.FOwner.ExtractModel(Model);
            FModels.Insert(Index, Model);
            Model.FOwner = this;
            Model.ModelManager = FModelManager;
            if (Notify)
                DoChanged(TObserverEvent.oeInsert);
            return Model;
        }

        /// <summary>Takes the child at Index (0 the first) out and frees it; with Notify the observers hear of it.</summary>
        public void DeleteModel(int Index, bool Notify)
        {
            TMd Model = FModels[Index];
            FModels.RemoveAt(Index);
            Model.FOwner = null;
            Model.ModelManager = null;
            Model.Dispose();
            if (Notify)
                DoChanged(TObserverEvent.oeDelete);
        }

        /// <summary>Takes Model out of this model's children and frees it.</summary>
        public void RemoveModel(TMd Model)
        {
            ExtractModel(Model).Dispose();
        }
    }
}
