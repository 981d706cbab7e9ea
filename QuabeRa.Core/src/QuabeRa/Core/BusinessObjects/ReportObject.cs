using System.Collections.Generic;
using DevExpress.Xpo;

namespace QuabeRa.Core.BusinessObjects
{
    /// <summary>
    /// A stored report: its name and its layout. Values given to its parameters stay with the object
    /// in memory, for printing
    /// </summary>
    public class ReportObject : TigerObjectBase
    {
        private readonly Dictionary<string, object> parameters = new Dictionary<string, object>();

        public ReportObject(Session session) : base(session)
        {
        }

        private string _Name;
        [Size(255)]
        public string Name
        {
            get { return _Name; }
            set { SetPropertyValue(nameof(Name), ref _Name, value); }
        }

        private byte[] _Content;
        public byte[] Content
        {
            get { return _Content; }
            set { SetPropertyValue(nameof(Content), ref _Content, value); }
        }

        /// <summary>
        /// The values given to parameters, by name
        /// </summary>
        public IDictionary<string, object> Parameters
        {
            get { return parameters; }
        }

        public void SetParameter(string name, object value)
        {
            parameters[name] = value;
        }
    }
}
