/*
 * Declares a logging contract that takes debug text or an exception, plus four more text-only
 * variants that implementers must supply.
 */
using System;

namespace CommonHelper.Def
{
    public interface ILogger
    {
        void Debugs(String message);
        void Debugs(Exception ex);
        void DebugsUpload(String message);
        void DebugsUploadLittle(String message);
        void DebugsFolder(String message);
        void DebugsNetSelect(String message);
    }
}
