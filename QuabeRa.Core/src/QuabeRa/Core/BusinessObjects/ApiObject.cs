using QuabeRa.Core.Interfaces;

namespace QuabeRa.Core.BusinessObjects
{
    /// <summary>
    /// The base of the generated classes of API forms: a record known by the Id its database gave
    /// it
    /// </summary>
    public abstract class ApiObject : IApiObject
    {
        public string Id { get; set; }

        public IDatabaseApiSession Session { get; set; }

        public bool IsNew()
        {
            return string.IsNullOrEmpty(Id);
        }

        public string GetId()
        {
            return Id;
        }
    }
}
