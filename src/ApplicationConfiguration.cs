namespace Modbus_Tool
{
    /// <summary>
    /// The start-up configuration that newer .NET generates for Program.Main; net48 does not, so
    /// the project holds its own.
    /// </summary>
    internal static class ApplicationConfiguration
    {
        public static void Initialize()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
        }
    }
}
