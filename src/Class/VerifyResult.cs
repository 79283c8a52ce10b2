/*
 * Seven verification outcomes; Success is 0, the default value.
 */
namespace selsanex.NavObjectEditor.Class
{
    public enum VerifyResult
    {
        Success,
        DateExpired,
        DomainNameError,
        LicenseFileError,
        NoSignatureFound,
        ComputerIDFailed,
        Failed
    }
}
