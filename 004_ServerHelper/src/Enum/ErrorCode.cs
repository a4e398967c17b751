using System;

namespace ServerHelper.Enum {
    /// <summary>
    /// 服务器请求结果代号。ValidateOK、SendOK 和 Succes 是调用方对 Success 的另外叫法，取同一个值。
    /// </summary>
    public enum ErrorCode {
        Success = 0,
        ValidateOK = Success,
        SendOK = Success,
        Succes = Success,
        FAIL = 1,
        ProtocolError = 2,
        CertificationErrorJsonFail = 3,
        UserInfoFailed = 4,
        LoginFail = 5,
        TimeOut = 6,
        XmlFormatError = 7,
        MalformedURL = 8,
        Net = 9,
        FileOverSize = 10,
        FileTooLarge2 = 11,
    }
}
