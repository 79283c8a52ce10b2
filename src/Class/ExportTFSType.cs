/*
 * Two TFS export kinds; View is 0, the default value.
 */
namespace selsanex.NavObjectEditor.Class
{
    public enum ExportTFSType
    {
        View,
        Compare
    }
}
