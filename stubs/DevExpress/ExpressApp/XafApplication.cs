// Stand-in for DevExpress XAF: an application: its modules (with the modules they require), their types,
// the object space provider, the check of the data's module versions, logon and exit; the controllers of its
// frames: one of each controller class of the modules' assemblies; the property editors of the modules' regular
// types.
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.ExpressApp.DC;
using DevExpress.ExpressApp.Editors;
using DevExpress.ExpressApp.Security;
using DevExpress.ExpressApp.Updating;

namespace DevExpress.ExpressApp
{
    public abstract class XafApplication : IDisposable
    {
        protected XafApplication()
        {
            Modules = new ModuleList();
            ObjectSpaceProviders = new List<IObjectSpaceProvider>();
            ShowViewStrategy = new ShowViewStrategyBase();
        }

        public event EventHandler<DatabaseVersionMismatchEventArgs> DatabaseVersionMismatch;

        public ModuleList Modules { get; private set; }

        public ISecurityStrategyBase Security { get; set; }

        public ITypesInfo TypesInfo { get; private set; }

        public string Title { get; set; }

        public IList<IObjectSpaceProvider> ObjectSpaceProviders { get; private set; }

        public ShowViewStrategyBase ShowViewStrategy { get; set; }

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
            return CreateObjectSpace();
        }

        internal List<Controller> CreateControllers()
        {
            return Modules.Select(module => module.GetType().Assembly).Distinct().SelectMany(assembly => assembly.GetTypes())
                .Where(type => typeof(Controller).IsAssignableFrom(type) && type.IsPublic && !type.IsAbstract && type != typeof(ViewController) && type != typeof(WindowController))
                .Select(type =>
                {
                    Controller controller = (Controller)Activator.CreateInstance(type);
                    controller.Application = this;
                    return controller;
                }).ToList();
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
