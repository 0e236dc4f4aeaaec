/*
 * Holds the user-scoped connection and polling settings as strings. Each value is read and written
 * through the base class indexer under a key spelled like its property. Until a value is set, the
 * default comes from the property's DefaultSettingValue attribute.
 */
namespace Modbus_Tool.Properties
{
    /// <summary>
    /// The user settings that SaveUserData writes and LoadUserData reads, all as strings.
    /// </summary>
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        /// <summary>
        /// Synchronized wraps the single instance so its indexer can be used from more than one
        /// thread, and Default always hands out this same wrapped instance.
        /// </summary>
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("TCP")]
        public string CommunicationMode
        {
            // The indexer returns object; the cast to string holds because every property here is
            // declared as string.
            get { return ((string)(this["CommunicationMode"])); }
            // Setting changes the in-memory value only; it reaches the user's settings file when
            // Save from ApplicationSettingsBase is called.
            set { this["CommunicationMode"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("127.0.0.1")]
        public string IPAddress
        {
            get { return ((string)(this["IPAddress"])); }
            set { this["IPAddress"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("502")]
        public string TCPPort
        {
            // The default is the text "502". Being a string, any text can be stored here, and
            // nothing in this class checks that it is a number.
            get { return ((string)(this["TCPPort"])); }
            set { this["TCPPort"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1000")]
        public string PollRate
        {
            // The default "1000" equals the poll delay box's starting value of 1000 ms.
            get { return ((string)(this["PollRate"])); }
            set { this["PollRate"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public string SlaveId
        {
            get { return ((string)(this["SlaveId"])); }
            set { this["SlaveId"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public string RegisterStart
        {
            // The start default "0" and the count default "10" below match the start and count
            // boxes' starting values.
            get { return ((string)(this["RegisterStart"])); }
            set { this["RegisterStart"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("10")]
        public string RegisterCount
        {
            get { return ((string)(this["RegisterCount"])); }
            set { this["RegisterCount"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("3000")]
        public string ConnectTimeout
        {
            // The default "3000" equals the timeout box's starting value; that box only accepts
            // 100 to 60000.
            get { return ((string)(this["ConnectTimeout"])); }
            set { this["ConnectTimeout"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("9600")]
        public string BaudRate
        {
            get { return ((string)(this["BaudRate"])); }
            set { this["BaudRate"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("None")]
        public string Parity
        {
            // Parity and StopBits keep a name ("None", "One") rather than a number, so they are
            // stored and read back as that exact text.
            get { return ((string)(this["Parity"])); }
            set { this["Parity"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("8")]
        public string DataBits
        {
            get { return ((string)(this["DataBits"])); }
            set { this["DataBits"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("One")]
        public string StopBits
        {
            get { return ((string)(this["StopBits"])); }
            set { this["StopBits"] = value; }
        }
    }
}
