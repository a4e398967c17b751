/*
 * Holds one settable boolean, NextNoTip, which defaults to false until set.
 */
namespace DBHelper.Model
{
    /// <summary>
    /// 提示信息：下次是否不再提示
    /// </summary>
    public class TipModel
    {
        public bool NextNoTip { get; set; }
    }
}
