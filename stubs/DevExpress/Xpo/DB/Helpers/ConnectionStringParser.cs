// Stand-in for DevExpress XPO: reads the "Name=value;..." parts of a connection string.
using System;
using System.Collections.Generic;

namespace DevExpress.Xpo.DB.Helpers
{
    public class ConnectionStringParser
    {
        private readonly Dictionary<string, string> parts = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        public ConnectionStringParser(string connectionString)
        {
            foreach (string part in (connectionString ?? string.Empty).Split(';'))
            {
                int equals = part.IndexOf('=');
                if (equals > 0)
                {
                    parts[part.Substring(0, equals).Trim()] = part.Substring(equals + 1).Trim().Trim('"', '\'');
                }
            }
        }

        /// <summary>The value of a part, or an empty string when the part is absent.</summary>
        public string GetPartByName(string partName)
        {
            string value;
            return parts.TryGetValue(partName, out value) ? value : string.Empty;
        }

        public bool PartExists(string partName)
        {
            return parts.ContainsKey(partName);
        }
    }
}
