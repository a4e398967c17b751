using System;

namespace ServerHelper.Enum {
    /// <summary>
    /// 服务器请求结果代号。ValidateOK、SendOK 和 Succes 是调用方对 Success 的另外叫法，取同一个值；
    /// 同样，Net（请求出错）就是 FAIL，FileOverSize（服务器拒绝，如空间不足）就是 ProtocolError。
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
        Net = FAIL,
        FileOverSize = ProtocolError,
        FileTooLarge2 = 11,
    }
}
