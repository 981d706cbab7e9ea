/*
 * View model for one open project. A string parameter gives the path of the project database; from
 * it the class opens its own unit of work and loads the database's SoftwareObject, or creates one
 * if none exists. Run starts Desktop.exe in test mode against that database, and Build produces an
 * installer through the branding builder. Both save pending changes first and export the form
 * images into a folder. Saves are announced through the event publisher, and a SaveObjectEvent
 * whose object type is FormObject triggers another save of the software object.
 */
using Brander.Controls;
using Brander.Interfaces;
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using QuabeRa.Core.Settings;
using DevExpress.Mvvm;
using DevExpress.Xpo;
using DevExpress.XtraEditors;
using QuabeRa.Commands.Interfaces;
using QuabeRa.Core.BusinessObjects;
using QuabeRa.Core.Interfaces;
using QuabeRa.Data.Helper;
using QuabeRa.Installation;
using QuabeRa.Installation.Helper;
using QuabeRa.Utils;
using QuabeRa.Utils.Events;

namespace Brander.ViewModels
{
    public class ProjectViewModel : ViewModelBase, IUpdateUI, IProjectViewModel, IDisposable, IEventListener<SaveObjectEvent>
    {
        public event EventHandler UpdateUI;
        /// <summary>
        /// Null until a string parameter arrives; NeedSave allows for that, but Save, Run and Build
        /// use the session directly and need OnParameterChanged to have run.
        /// </summary>
        protected UnitOfWork uow;

        public ProjectViewModel()
        {
            EventPublisher.RegisterListener(this);
        }

        public string FileLocation { get; set; }

        public SoftwareObject ViewModelObject { get; set; }

        private MainViewModel mainViewModel { get; set; }

        /// <summary>
        /// True only when a software object is loaded and the unit of work has it marked as an
        /// object to save.
        /// </summary>
        public virtual bool NeedSave
        {
            get
            {
                if (ViewModelObject == null)
                {
                    return false;
                }

                if (uow != null && uow.IsObjectToSave(ViewModelObject))
                {
                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// Sends BeforeSaveEvent, then saves and commits, then sends SaveObjectEvent. This class
        /// also listens for SaveObjectEvent, and Handle saves again only when the event's
        /// ObjectType is FormObject.
        /// </summary>
        public virtual void Save()
        {
            EventPublisher.SendEvent(new BeforeSaveEvent(ViewModelObject));
            uow.Save(ViewModelObject);
            uow.CommitTransaction();
            EventPublisher.SendEvent(new SaveObjectEvent(ViewModelObject));
        }

        public bool IsRunEnabled()
        {
            return true;
        }

        public void Run()
        {
            if (NeedSave)
            {
                Save();
            }

            // The same unique builder path is used as the export target and passed as
            // ImageLocation, so the launched program finds the images exported for this run.
            string dir = BuildHelper.GetUniqueBuilderPath;
            CreateImageDirectory(dir);
            Process process = new Process();

            var setting = new SoftwareSetting
            {
                Datalocation = FileLocation,
                CanCustomize = true,
                ImageLocation = dir,
                Version = TypeRepository.GetItem<ISystem>().SoftwareVersion,
                RepairDatabase = false,
                RestoreDatabase = false,
                Test = true
            };

            process.StartInfo.FileName = Path.Combine(Application.StartupPath, "Desktop.exe");

            // For OS major version 6 or higher, the runas verb is used, so Windows asks for
            // elevation before starting the process.
            if (Environment.OSVersion.Version.Major >= 6)
            {
                process.StartInfo.Verb = "runas";
            }

            process.StartInfo.Arguments = SoftwareSetting.GetStringArguments(setting);
            process.Start();
            // Disposing the Process object only releases its handle; the launched program keeps
            // running.
            process.Dispose();
        }

        public void ShowTrial()
        {
            using (TrialControl control = new TrialControl(ViewModelObject))
            {
                mainViewModel.ShowMessage(control);
            }
        }

        public void ShowForms()
        {
            using (SoftwareFormsControl control = new SoftwareFormsControl(ViewModelObject))
            {
                mainViewModel.ShowMessage(control);
            }
        }

        /// <summary>
        /// Building needs a loaded software object with both IconPath and SoftwareTitle non-empty.
        /// </summary>
        public bool IsBuildEnabled()
        {
            if (ViewModelObject == null)
            {
                return false;
            }

            if (!string.IsNullOrEmpty(ViewModelObject.IconPath) && !string.IsNullOrEmpty(ViewModelObject.SoftwareTitle))
            {
                return true;
            }

            return false;
        }

        public void Build()
        {
            // The administrator check comes before any save or file work, so a refused build
            // changes nothing.
            if (!InstallationBuilder.CheckAdminRole())
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("Build process can only be ran as Administrator", "Permission Error");
                return;
            }

            if (NeedSave)
            {
                Save();
            }

            Brander.Builder.BranderInstallationDetail detail = new Brander.Builder.BranderInstallationDetail(ViewModelObject);
            var imageLocation = Path.Combine(detail.BuildPath, "images");
            CreateImageDirectory(imageLocation);
            // File.Copy without overwrite throws if the build folder already holds a file of that
            // name.
            File.Copy(FileLocation, Path.Combine(detail.BuildPath, "ZenbeVo.brirera"));
            Brander.Builder.BranderInstallationBuilder builder = new Brander.Builder.BranderInstallationBuilder(detail);
            builder.BuildSoftware(false);
        }

        protected override void OnParentViewModelChanged(object parentViewModel)
        {
            if (parentViewModel is MainViewModel)
            {
                mainViewModel = parentViewModel as MainViewModel;
            }
        }

        /// <summary>
        /// Only string parameters are handled; any other type leaves the view model unchanged.
        /// </summary>
        protected override void OnParameterChanged(object parameter)
        {
            if (parameter.GetType() == typeof(string))
            {
                FileLocation = parameter as string;
                uow = ConnectionHelper.GetSession(FileLocation, true, "");
                uow.LockingOption = LockingOption.None;
                var software = uow.FindObject<SoftwareObject>(null);

                // A database without a SoftwareObject gets a new one; NeedSave then reports it,
                // and it is committed at once.
                if (software == null)
                {
                    software = new SoftwareObject(uow);
                }

                ViewModelObject = software;

                if (NeedSave)
                {
                    Save();
                }

                RaisePropertyChanged("ViewModelObject");
            }
        }

        /// <summary>
        /// For each form that has an image, writes a 32x32 copy named FormImageName_32x32.png and a
        /// 16x16 copy named FormImageName.png; for example "Orders" gives Orders_32x32.png and
        /// Orders.png. The folder is created only when at least one form has an image.
        /// </summary>
        private void CreateImageDirectory(string imagePath)
        {
            foreach (var form in ViewModelObject.Forms)
            {
                if (form.FormImage != null)
                {
                    var image32 = new System.Drawing.Bitmap(form.FormImage, new System.Drawing.Size(32, 32));
                    var image16 = new System.Drawing.Bitmap(form.FormImage, new System.Drawing.Size(16, 16));

                    if (!Directory.Exists(imagePath))
                    {
                        Directory.CreateDirectory(imagePath);
                    }

                    image32.Save(Path.Combine(imagePath, form.FormImageName + "_32x32.png"));
                    image16.Save(Path.Combine(imagePath, form.FormImageName + ".png"));
                    image32.Dispose();
                    image16.Dispose();
                }
            }
        }

        public void Dispose()
        {
            EventPublisher.UnregisterListener(this);
            uow?.Dispose();
        }

        /// <summary>
        /// Only events about FormObject cause a save; events for other types are ignored.
        /// </summary>
        public void Handle(SaveObjectEvent message)
        {
            if (message.ObjectType == typeof(FormObject))
            {
                Save();
            }
        }
    }
}
