using DevExpress.Xpo;

namespace QuabeRa.Core.BusinessObjects
{
    /// <summary>
    /// A form whose records live in the databases of a web API rather than in the data file
    /// </summary>
    public class DatabaseFormObject : FormObject
    {
        public DatabaseFormObject(Session session) : base(session)
        {
        }

        private DatabaseApiObject _Api;
        public DatabaseApiObject Api
        {
            get { return _Api; }
            set { SetPropertyValue(nameof(Api), ref _Api, value); }
        }
    }

    /// <summary>
    /// A web API: its address and the databases it serves
    /// </summary>
    public class DatabaseApiObject : TigerObjectBase
    {
        public DatabaseApiObject(Session session) : base(session)
        {
        }

        private string _Url;
        public string Url
        {
            get { return _Url; }
            set { SetPropertyValue(nameof(Url), ref _Url, value); }
        }

        [Association("Api-Databases"), Aggregated]
        public XPCollection<ApiDatabaseObject> Databases
        {
            get { return GetCollection<ApiDatabaseObject>(nameof(Databases)); }
        }
    }

    /// <summary>
    /// One database of a web API
    /// </summary>
    public class ApiDatabaseObject : TigerObjectBase
    {
        public ApiDatabaseObject(Session session) : base(session)
        {
        }

        private string _DatabaseName;
        public string DatabaseName
        {
            get { return _DatabaseName; }
            set { SetPropertyValue(nameof(DatabaseName), ref _DatabaseName, value); }
        }

        private DatabaseApiObject _Api;
        [Association("Api-Databases")]
        public DatabaseApiObject Api
        {
            get { return _Api; }
            set { SetPropertyValue(nameof(Api), ref _Api, value); }
        }
    }
}
