using System.ComponentModel.DataAnnotations;
using SQLite;
using AlriVik.Infrastucture.Interface;

namespace ZALRIZA.AppBase.FrameCore
{
    /// <summary>
    /// Base record with a string primary key for sqlite-net.
    /// </summary>
    public abstract class AModel :  IModel<string>
    {
        [Display(Name = "唯一标识", AutoGenerateField = false), PrimaryKey]
        public string ID { get; set; }

        protected AModel()
        {
        }
    }
}
