/*
 * Two display rules for material transport, implicitly numbered 0 and 1.
 */
using System.ComponentModel;

namespace ZALRIZA.AppBase.Model.WandH
{
    public enum MaterialTransportShow
    {
        /// <summary>
        /// Always is 0, so it is the default value.
        /// </summary>
        [Description("概算模式时总是显示")]
        Always,
        [Description("概算模式时是主材才显示")]
        IsMasterMaterial,
    }
}
