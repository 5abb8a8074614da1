using System.ComponentModel.DataAnnotations;

namespace AlriVik.Infrastucture.Interface
{
    /// <summary>
    /// 基础接口
    /// </summary>
    /// <typeparam name="TKey"></typeparam>
    public interface IModel<TKey> : IModel
    {
        /// <summary>
        /// ID
        /// </summary>
        [Display(Name = "唯一标识", AutoGenerateField = false)]
        TKey ID { get; set; }

    }
}
