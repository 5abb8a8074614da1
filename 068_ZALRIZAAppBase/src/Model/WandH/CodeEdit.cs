namespace ZALRIZA.AppBase.Model.WandH
{
    /// <summary>
    /// 一级编号的格式：编号类型、格式串与级别
    /// </summary>
    public class CodeEdit
    {
        public string CodeType { get; set; }

        public string CodeFormat { get; set; }

        public int Level { get; set; }

        public string Memo { get; set; }
    }
}
