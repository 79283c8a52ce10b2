/*
 * Three startup kinds for viewing a branch; Normal is 0, the default.
 */
namespace selsanex.NavObjectEditor.Class
{
    public enum ViewBranchStartupType
    {
        Normal,
        SelectTargetMerge,
        SelectWorkingBranch
    }
}
