// Stand-in for DevExpress XAF: a module or controller that adds interfaces (with their values) to model nodes.
namespace DevExpress.ExpressApp.Model
{
    public interface IModelExtender
    {
        void ExtendModelInterfaces(ModelInterfaceExtenders extenders);
    }
}
