using System.Collections.Generic;

namespace QuabeRa.Core.Settings
{
    /// <summary>
    /// The command line a software is started with
    /// </summary>
    public class SoftwareSetting
    {
        public string Datalocation { get; set; }

        public bool CanCustomize { get; set; }

        public string ImageLocation { get; set; }

        public string Version { get; set; }

        public bool RepairDatabase { get; set; }

        public bool RestoreDatabase { get; set; }

        public bool Test { get; set; }

        /// <summary>
        /// Writes the settings as quoted command-line arguments, in the order Datalocation,
        /// CanCustomize, ImageLocation, Version, RepairDatabase, RestoreDatabase, Test
        /// </summary>
        public static string GetStringArguments(SoftwareSetting setting)
        {
            var values = new List<object> { setting.Datalocation, setting.CanCustomize, setting.ImageLocation, setting.Version, setting.RepairDatabase, setting.RestoreDatabase, setting.Test };
            return " \"" + string.Join("\" \"", values) + "\"";
        }

        /// <summary>
        /// Reads the settings from the arguments GetStringArguments writes
        /// </summary>
        public static SoftwareSetting GetSoftwareSetting(string[] args)
        {
            return new SoftwareSetting
            {
                Datalocation = args[0],
                CanCustomize = bool.Parse(args[1]),
                ImageLocation = args[2],
                Version = args[3],
                RepairDatabase = bool.Parse(args[4]),
                RestoreDatabase = bool.Parse(args[5]),
                Test = bool.Parse(args[6])
            };
        }
    }
}
