/*
 * Upload states, held in UploadFileJson.CurrentStates.
 */
namespace ServerHelper.JsonModel {
    /// <summary>
    /// 上传状态
    /// </summary>
    public enum States {
        EXIST = 0,
        NOEXIST = 1,
        FALL = 2,
        SUCESS = 3,
        AWAIT = 4,
    }
}
