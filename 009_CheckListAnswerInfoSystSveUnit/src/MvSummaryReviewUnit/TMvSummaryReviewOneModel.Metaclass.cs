using System;
using System.Runtime.InteropServices;

namespace MvSummaryReviewUnit
{
    public partial class TMvSummaryReviewOneModel
    {
        /// <summary>The class reference of TMvSummaryReviewOneModel (the form list tells its forms by it).</summary>
        [ComVisible(false), CLSCompliant(false)]
        public class Metaclass : Borland.Delphi.TMetaClass
        {
            public static readonly Metaclass Instance = new Metaclass();

            public Metaclass() : base(typeof(TMvSummaryReviewOneModel).TypeHandle)
            {
            }
        }
    }
}
