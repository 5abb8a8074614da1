/*
 * Declares the WPFTemplate type, which has no members or behavior.
 */
using System.Windows.Markup;

namespace AlriVik.Infrastucture.Common
{
    public class WPFTemplate
    {

    }

}
