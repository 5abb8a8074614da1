/*
 * Keeps one lazily made registry that maps a class selector (the model type's short name, compared
 * without regard to case) to a model class reference, so that a name read from a file can become a
 * class. The protected constructor fills it with the built-in model classes. GetInstance creates
 * it on the first call and returns that same object afterwards. RegisterModel adds or replaces an
 * entry by selector, and FindRegisterdModel resolves a selector or throws.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Borland.Delphi;

namespace MvModelUnit
{
    /// <summary>
    /// The model classes a file may name in its "cs" elements, by class selector (the class name).
    /// </summary>
    [TUnitName("MvModelUnit")]
    public class TRegisteredModels
    {
        static TRegisteredModels FInstance;

        /// <summary>
        /// Case-insensitive keys: "tstrmd" and "TStrMd" find the same entry.
        /// </summary>
        readonly Dictionary<string, TMd.Meta> FModels = new Dictionary<string, TMd.Meta>(StringComparer.OrdinalIgnoreCase);

        protected TRegisteredModels()
        {
            RegisterModel(TMd.Meta.Instance);
            RegisterModel(new TMd.Meta(typeof(TStrMd).TypeHandle));
            RegisterModel(new TMd.Meta(typeof(TShortStrMd).TypeHandle));
            RegisterModel(new TMd.Meta(typeof(TIntMd).TypeHandle));
            RegisterModel(new TMd.Meta(typeof(TBoolMd).TypeHandle));
            RegisterModel(new TMd.Meta(typeof(TFloatMd).TypeHandle));
            RegisterModel(new TMd.Meta(typeof(TDateMd).TypeHandle));
            RegisterModel(new TMd.Meta(typeof(TGridMd).TypeHandle));
            RegisterModel(new TMd.Meta(typeof(TColMd).TypeHandle));
            RegisterModel(new TMd.Meta(typeof(TIndLstMd).TypeHandle));
        }

        [TMethod(4u)]
        public static TRegisteredModels GetInstance(TRegisteredModels.Meta Self)
        {
            if (FInstance == null)
                FInstance = new TRegisteredModels();
            return FInstance;
        }

        /// <summary>
        /// Only Type.Name is used, without the namespace, so two model types with the same name
        /// share one selector.
        /// </summary>
        public static string ClassSelector(Type ModelType)
        {
            return ModelType.Name;
        }

        public void RegisterModel(TMd.Meta Model)
        {
            // The indexer replaces an existing entry, so a later registration under the same
            // selector wins.
            FModels[ClassSelector(Model.InstanceType)] = Model;
        }

        public TMd.Meta FindRegisterdModel([In] string ClassSelector)
        {
            TMd.Meta Result;
            // A null selector is looked up as "" because Dictionary throws on a null key.
            if (!FModels.TryGetValue(ClassSelector ?? "", out Result))
                throw new Exception("MV: model class \"" + ClassSelector + "\" is not registered");
            return Result;
        }

        [ComVisible(false)]
        [CLSCompliant(false)]
        public class Meta : TClass
        {
            public static readonly TRegisteredModels.Meta Instance = new TRegisteredModels.Meta();

            public Meta()
            {
                FInstanceTypeHandle = typeof(TRegisteredModels).TypeHandle;
            }
        }
    }
}
