namespace selsanex.NavObjectEditor
{
    using System.Reflection;

    public static class ApplicationVersions
    {
        /// <summary>Version of the running program, the newest there is here: major, minor and build, e.g. "1.2.0".</summary>
        public static string NewestNavObjectEditorVersion
        {
            get { return Assembly.GetExecutingAssembly().GetName().Version.ToString(3); }
        }
    }
}
