// Stand-in for DevExpress XPO: whether a missing data file may be created (DatabaseAndSchema) or is an error.
namespace DevExpress.Xpo.DB
{
    public enum AutoCreateOption
    {
        DatabaseAndSchema,
        SchemaOnly,
        None,
        SchemaAlreadyExists
    }
}
