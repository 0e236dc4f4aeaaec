namespace Modbus_Tool.Properties
{
    /// <summary>
    /// The status pictures. The original images are not part of the project: notok and okyellow
    /// are blank placeholders of the same use.
    /// </summary>
    internal static class Resources
    {
        internal static Bitmap notok { get; } = new Bitmap(32, 32);

        internal static Bitmap okyellow { get; } = new Bitmap(32, 32);
    }
}
