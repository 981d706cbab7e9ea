/*
 * Passes the data and brand locations between processes as a two-argument command line.
 * GetStringArguments wraps each path in double quotes, each preceded by a space, so paths with
 * spaces stay single arguments. GetBranderSetting reads the two values back by position.
 */
namespace Brander.Configuration
{
    public class BranderSetting
    {
        public string Datalocation { get; set; }
        public string BrandLocation { get; set; }

        public static string GetStringArguments(BranderSetting setting)
        {
            return  " \"" + setting.Datalocation + "\"" + " \"" + setting.BrandLocation + "\"";
        }

        public static BranderSetting GetBranderSetting(string[] args)
        {
            // Needs at least two arguments. Fewer throws IndexOutOfRangeException, and extra
            // arguments are ignored.
            return new BranderSetting {Datalocation = args[0], BrandLocation = args[1]};
        }
    }
}
