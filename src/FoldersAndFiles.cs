namespace selsanex.NavObjectEditor
{
    using System.Reflection;

    public static class FoldersAndFiles
    {
        /// <summary>The file of the program's assembly.</summary>
        public static string AssemblyFile
        {
            get { return Assembly.GetExecutingAssembly().Location; }
        }
    }
}
