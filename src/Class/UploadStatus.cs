/*
 * Four upload outcomes; Uploaded is 0, the default value.
 */
namespace selsanex.NavObjectEditor.Class
{
    public enum UploadStatus
    {
        Uploaded,
        UploadedAndCompiled,
        UploadError,
        CompileError
    }
}
