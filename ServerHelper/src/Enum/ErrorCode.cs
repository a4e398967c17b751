using System;

namespace ServerHelper.Enum {
    /// <summary>
    /// 服务器请求结果代号。FAIL：请求出错；ProtocolError：服务器拒绝（如空间不足）。
    /// </summary>
    public enum ErrorCode {
        Success = 0,
        FAIL = 1,
        ProtocolError = 2,
        CertificationErrorJsonFail = 3,
        UserInfoFailed = 4,
        LoginFail = 5,
        TimeOut = 6,
        XmlFormatError = 7,
        MalformedURL = 8,
        FileTooLarge = 11,
    }
}
