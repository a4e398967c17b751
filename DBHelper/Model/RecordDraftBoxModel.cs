/*
 * One RecordDraftBox row; the ID is written from the model.
 */
namespace DBHelper.Model
{
    /// <summary>
    /// 草稿箱中是否有未发送的大附件邮件需要提示
    /// </summary>
    public class RecordDraftBoxModel
    {
        public int ID { get; set; }
        public bool IsTipDraftBox { get; set; }
    }
}
