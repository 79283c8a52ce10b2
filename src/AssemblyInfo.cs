namespace selsanex.NavObjectEditor
{
    using System.Reflection;

    public static class AssemblyInfo
    {
        /// <summary>Major and minor version of the assembly in the file, e.g. "1.2".</summary>
        public static string VersionBasedonFile(string assemblyFile)
        {
            return AssemblyName.GetAssemblyName(assemblyFile).Version.ToString(2);
        }
    }
}
