/*
 * List view model for project records: New, Open, OpenDetail, Delete and Repair act on projects,
 * and every one except New needs a current SelectedItem and returns quietly without one. Editing
 * goes through the parent MainViewModel's ShowMessage, and opening hands the project to
 * MainViewModel.OpenModule. Changes are persisted through the base class's Save and Delete.
 * Projects assumes the base class's ViewModelObjects is an XPCollection of ProjectObject.
 */
using Brander.Controls;
using Brander.Interfaces;
using System;
using System.Windows.Forms;
using DevExpress.Data.Filtering;
using DevExpress.Mvvm;
using DevExpress.Xpo;
using DevExpress.XtraEditors;
using DevExpress.XtraSplashScreen;
using QuabeRa.Core.BusinessObjects;
using QuabeRa.Data;
using QuabeRa.Data.Helper;
using QuabeRa.Utils;
using QuabeRa.Xaf.ModuleBase.Utils;
using QuabeRa.Xaf.ModuleBase.ViewModels;

namespace Brander.ViewModels
{
    public class ProjectListViewModel : DocumentListBaseViewModel<ProjectObject>, IListViewModel
    {
        private object selectedItem = null;

        public ProjectListViewModel()
        { }

        public object ParentViewModel { get; set; }

        /// <summary>
        /// Resolves the parent through ISupportParentViewModel; the result is null when the parent
        /// is not a MainViewModel, and every method below that uses it needs a MainViewModel
        /// parent.
        /// </summary>
        protected MainViewModel MainViewModel => ((ISupportParentViewModel)this).ParentViewModel as MainViewModel;

        /// <summary>
        /// The cast throws if ViewModelObjects is any other collection type.
        /// </summary>
        private XPCollection<ProjectObject> Projects => (XPCollection<ProjectObject>)ViewModelObjects;

        /// <summary>
        /// The project is created in the list's unit of work before the dialog opens, so every path
        /// that does not keep it calls Delete: cancelling the dialog, or choosing a database that
        /// fails the branding check.
        /// </summary>
        public void New()
        {
            ProjectObject project = new ProjectObject(this.uow);

            using (ProjectControl control = new ProjectControl())
            {
                control.Initialize(project);

                if ((MainViewModel.ShowMessage(control) == DialogResult.OK))
                {
                    // The chosen database is opened only to read its SoftwareObject's Brandable
                    // flag; the project is not added or saved when that flag is false or the
                    // database holds no software.
                    using (UnitOfWork _uow = ConnectionHelper.GetSession(project.Location, false, ""))
                    {
                        SoftwareObject software = _uow.FindObject<SoftwareObject>(null);
                        if (software == null || !software.Brandable)
                        {
                            XtraMessageBox.Show("Project is not available for branding.", "Branding Error");
                            project.Delete();
                            return;
                        }
                    }

                    // The project reaches the collection and is saved only after the branding
                    // check passes, and it then opens as a module at once.
                    Projects.Add(project);
                    Save();
                    MainViewModel.OpenModule(project);
                }
                else
                {
                    project.Delete();
                }
            }
        }

        public void Open()
        {
            if (SelectedItem != null)
            {
                // The cast throws when the selection is not a ProjectObject, so the null check
                // below only guards the cast's result.
                ProjectObject project = (ProjectObject)SelectedItem;

                if (project != null)
                {
                    MainViewModel.OpenModule(project);
                }
            }
        }

        /// <summary>
        /// Edits the selected project in place with the same control New uses; only an OK result
        /// saves, and any other result skips the save.
        /// </summary>
        public void OpenDetail()
        {
            if (SelectedItem != null)
            {
                ProjectObject project = SelectedItem as ProjectObject;

                using (ProjectControl control = new ProjectControl())
                {
                    control.Initialize(project);

                    if ((DialogResult.OK == MainViewModel.ShowMessage(control)))
                    {
                        Save();
                    }
                }
            }
        }

        /// <summary>
        /// Asks for a Yes/No confirmation, then passes the selection to the base class's Delete
        /// overload.
        /// </summary>
        public void Delete()
        {
            if (SelectedItem == null)
            {
                return;
            }

            if (XtraMessageBox.Show("Would you like to delete the selected project?", "Confirmation", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                Delete(SelectedItem);
            }
        }

        public bool IsItemSelected => SelectedItem != null;

        /// <summary>
        /// PropertyChanged is raised only when the reference changes, so assigning the same object
        /// again sends no notification; IsItemSelected gets no notification of its own here.
        /// </summary>
        public object SelectedItem
        {
            get { return this.selectedItem; }
            set
            {
                if (selectedItem != value)
                {
                    selectedItem = value;
                    RaisePropertyChanged("SelectedItem");
                }
            }
        }

        /// <summary>
        /// Checks run in order: the project must not be open as a module (matched by Location), and
        /// its file must exist. Only then is the wait form shown and the repair run.
        /// </summary>
        public void Repair()
        {
            if (SelectedItem != null)
            {
                ProjectObject projectObject = (ProjectObject)SelectedItem;

                if (ModuleRepository.GetForm(projectObject.Location) != null)
                {
                    XtraMessageBox.Show("Please make sure the project is closed before repairing.", "Repair Error");
                    return;
                }

                if (!System.IO.File.Exists(projectObject.Location))
                {
                    XtraMessageBox.Show("Project file was not found", "Repair Error");
                    return;
                }

                try
                {
                    // The wait form is shown first inside try, so the finally block closes only a
                    // shown form.
                    SplashScreenManager.ShowDefaultWaitForm("Database Repair", "Please wait while repair runs...");
                    TypeRepository.GetItem<IDatabaseTools>().RepairDatabase(projectObject.Location, "");
                    XtraMessageBox.Show("Repair was completed successfully");
                }
                catch (Exception)
                {
                    XtraMessageBox.Show("Database is being used by another process", "Repair Failed");
                }
                finally
                {
                    SplashScreenManager.CloseDefaultWaitForm();
                }
            }
        }

        /// <summary>
        /// Closes the whole main window through the parent view model, not only this list.
        /// </summary>
        public void Close()
        {
            MainViewModel.Close();
        }
    }
}
