namespace selsanex.NavObjectEditor.Class
{
    using System.Collections.Generic;

    /// <summary>
    /// Settings of the running program that the grid chooser reads.
    /// </summary>
    public static class Config
    {
        /// <summary>
        /// The program that runs; the customer portal shows its own fixed grids.
        /// </summary>
        public static NavOLProgram Program { get; set; }

        /// <summary>
        /// Entity key to the entity's name and its grids (grid id to grid name). Empty until the
        /// program adds its entities.
        /// </summary>
        public static Dictionary<int, (string name, Dictionary<int, string> grids)> BusinessCentralEntities { get; } = new Dictionary<int, (string name, Dictionary<int, string> grids)>();
    }
}
