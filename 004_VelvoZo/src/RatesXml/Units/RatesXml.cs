/*
 * Registers the rate and rate-group XML classes with the XmlObject framework when the type is
 * first used, and supplies a comparer that orders rates by year, then by period when their group
 * is periodic.
 */
using System;
using Borland.Delphi;
using Borland.Vcl;
using XmlObject;

namespace RatesXml.Units
{
    public sealed class RatesXml
    {
        static RatesXml()
        {
            Initialize();
        }

        internal static int SortByAr(TXmlObject Item1, TXmlObject Item2)
        {
            int Result = Borland.Vcl.Units.Math.CompareValue(((TRateXml)Item1).Year, ((TRateXml)Item2).Year);
            // Only Item1's owner is checked; in a non-periodic group two rates of the same year
            // compare as equal.
            if ((Result == 0) && ((TRateGroupXml)Item1.Owner).Periodic)
                Result = Borland.Vcl.Units.Math.CompareValue(((TRateXml)Item1).Period, ((TRateXml)Item2).Period);
            return Result;
        }

        public static void Initialize()
        {
            XmlObject.Units.XmlObject.RegisterXmlClasses(new XmlObject.TXmlObject.__na9547078b6e7f0aadd418a4a[] { TRateXml.TRateXmlClass.ClassesInstance, TRateGroupXml.TRateGroupXmlClass.ClassesInstance });
        }
    }
}
