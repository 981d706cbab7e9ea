// Stand-in for DevExpress XAF: an application: its modules (with the modules they require), their types,
// the object space provider, the check of the data's module versions, logon and exit; the controllers of its
// frames: one of each controller class of the modules' regular types; the property editors of the modules' regular
// types; the application model: the list views' nodes (with the interfaces the modules and controllers add), read
// from and written to Model.User.xafml in the UserModelDifferenceFilePath folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using DevExpress.ExpressApp.DC;
using DevExpress.ExpressApp.Editors;
using DevExpress.ExpressApp.Model;
using DevExpress.ExpressApp.Security;
using DevExpress.ExpressApp.Updating;

namespace DevExpress.ExpressApp
{
    /// <summary>
    /// Setup keeps appending missing required modules until none are missing, then registers types,
    /// loads the user model file or an empty Application/Views tree, and creates one object space
    /// provider. If any module needs a data update, Setup throws unless a DatabaseVersionMismatch
    /// handler sets Handled. Object spaces come from the first provider. CreateListView reuses the
    /// ListView node with the id or adds one.
    /// </summary>
    public abstract class XafApplication : IDisposable
    {
        private readonly ModelInterfaceExtenders extenders = new ModelInterfaceExtenders();
        private XDocument model;

        protected XafApplication()
        {
            Modules = new ModuleList();
            ObjectSpaceProviders = new List<IObjectSpaceProvider>();
            ShowViewStrategy = new ShowViewStrategyBase { Application = this };
        }

        public event EventHandler<DatabaseVersionMismatchEventArgs> DatabaseVersionMismatch;

        public ModuleList Modules { get; private set; }

        public ISecurityStrategyBase Security { get; set; }

        public ITypesInfo TypesInfo { get; private set; }

        public string Title { get; set; }

        public IList<IObjectSpaceProvider> ObjectSpaceProviders { get; private set; }

        public ShowViewStrategyBase ShowViewStrategy { get; set; }

        public string UserModelDifferenceFilePath { get; set; }

        private string ModelFile
        {
            get { return Path.Combine(UserModelDifferenceFilePath ?? AppDomain.CurrentDomain.BaseDirectory, "Model.User.xafml"); }
        }

        protected abstract void CreateDefaultObjectSpaceProvider(CreateCustomObjectSpaceProviderEventArgs args);

        /// <summary>
        /// Adds the required modules, registers the exported types, lets each module customize them and set
        /// up, creates the object space provider and checks the data's module versions.
        /// </summary>
        public void Setup()
        {
            for (int i = 0; i < Modules.Count; i++)
            {
                foreach (Type required in Modules[i].RequiredModuleTypes.Where(t => !Modules.Any(m => m.GetType() == t)))
                {
                    Modules.Add((ModuleBase)Activator.CreateInstance(required));
                }
            }
            TypesInfo = XafTypesInfo.Instance;
            foreach (ModuleBase module in Modules)
            {
                module.AdditionalExportedTypes.ForEach(TypesInfo.RegisterEntity);
            }
            Modules.ForEach(module => module.CustomizeTypesInfo(TypesInfo));
            Modules.ForEach(module => module.Setup(this));
            DetailView.EditorTypes = Modules.SelectMany(module => module.GetRegularTypes()).Where(type => type.IsDefined(typeof(PropertyEditorAttribute), false)).ToList();
            Modules.OfType<IModelExtender>().Concat(CreateControllers().OfType<IModelExtender>()).ToList().ForEach(extender => extender.ExtendModelInterfaces(extenders));
            model = File.Exists(ModelFile) ? XDocument.Load(ModelFile) : new XDocument(new XElement("Application", new XElement("Views")));

            CreateCustomObjectSpaceProviderEventArgs args = new CreateCustomObjectSpaceProviderEventArgs();
            CreateDefaultObjectSpaceProvider(args);
            ObjectSpaceProviders.Add(args.ObjectSpaceProvider);

            DatabaseUpdater updater = new DatabaseUpdater(args.ObjectSpaceProvider, Modules);
            if (updater.GetModulesToUpdate().Count > 0)
            {
                DatabaseVersionMismatchEventArgs mismatch = new DatabaseVersionMismatchEventArgs(updater);
                DatabaseVersionMismatch?.Invoke(this, mismatch);
                if (!mismatch.Handled)
                {
                    throw new InvalidOperationException("The application's modules differ from the data's: the data need an update.");
                }
            }
        }

        public void Logon()
        {
            if (Security != null)
            {
                using (IObjectSpace objectSpace = CreateObjectSpace())
                {
                    Security.Logon(objectSpace);
                }
            }
        }

        public IObjectSpace CreateObjectSpace()
        {
            return ObjectSpaceProviders[0].CreateObjectSpace();
        }

        public IObjectSpace CreateObjectSpace(Type objectType)
        {
            // The type is ignored in this stub, which always uses the first provider; XAF picks
            // the provider that handles the type.
            return CreateObjectSpace();
        }

        internal List<Controller> CreateControllers()
        {
            return Modules.SelectMany(module => module.GetRegularTypes()).Distinct()
                .Where(type => typeof(Controller).IsAssignableFrom(type) && type.IsPublic && !type.IsAbstract && !type.ContainsGenericParameters && type != typeof(ViewController) && type != typeof(WindowController))
                .Select(type =>
                {
                    Controller controller = (Controller)Activator.CreateInstance(type);
                    controller.Application = this;
                    return controller;
                }).ToList();
        }

        public ListView CreateListView(IObjectSpace objectSpace, Type objectType, bool isRoot)
        {
            string id = objectType.Name + "_ListView";
            XElement views = model.Root.Element("Views");
            XElement node = views.Elements("ListView").FirstOrDefault(e => (string)e.Attribute("Id") == id);
            if (node == null)
            {
                views.Add(node = new XElement("ListView", new XAttribute("Id", id)));
            }
            return new ListView(objectSpace, objectType, ModelNode.Create<IModelListView>(node, extenders));
        }

        public DetailView CreateDetailView(IObjectSpace objectSpace, object obj)
        {
            return new DetailView(objectSpace, obj);
        }

        /// <summary>Writes the model differences file.</summary>
        internal void SaveModel()
        {
            model.Save(ModelFile);
        }

        internal virtual void ShowDetailView(DetailView view)
        {
        }

        public void Exit()
        {
            ObjectSpaceProviders.Clear();
        }

        public void Dispose()
        {
            Modules.ForEach(module => module.Dispose());
        }
    }
}
