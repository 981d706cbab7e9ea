using System.Collections.Generic;
using System.Linq;
using QuabeRa.Xaf.ModuleBase.Interfaces;

namespace QuabeRa.Xaf.ModuleBase.Utils
{
    /// <summary>
    /// The open modules, each under the key of what it shows (e.g. a data file's path)
    /// </summary>
    public static class ModuleRepository
    {
        private static readonly Dictionary<string, IModule> modules = new Dictionary<string, IModule>();

        public static IModule GetForm(string key)
        {
            IModule module;
            return key != null && modules.TryGetValue(key, out module) ? module : null;
        }

        public static void Register(string key, IModule module)
        {
            modules[key] = module;
        }

        public static void Unregister(IModule module)
        {
            foreach (string key in modules.Where(m => m.Value == module).Select(m => m.Key).ToList())
            {
                modules.Remove(key);
            }
        }
    }
}
