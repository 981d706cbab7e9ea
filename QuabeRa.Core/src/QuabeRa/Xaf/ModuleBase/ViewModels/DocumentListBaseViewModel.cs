using System.Linq;
using DevExpress.Mvvm;
using DevExpress.Xpo;
using QuabeRa.Data;

namespace QuabeRa.Xaf.ModuleBase.ViewModels
{
    /// <summary>
    /// A list of the persistent objects of one class in the default data file, edited in a unit
    /// of work of its own
    /// </summary>
    /// <typeparam name="T">the persistent class</typeparam>
    public abstract class DocumentListBaseViewModel<T> : ViewModelBase where T : XPBaseObject
    {
        protected UnitOfWork uow;

        protected DocumentListBaseViewModel()
        {
            Refresh();
        }

        /// <summary>
        /// The objects, an XPCollection of T
        /// </summary>
        public object ViewModelObjects { get; set; }

        public virtual bool NeedSave
        {
            get { return ((XPCollection<T>)ViewModelObjects).Any(item => uow.IsObjectToSave(item)); }
        }

        public virtual void Save()
        {
            uow.CommitChanges();
        }

        /// <summary>
        /// Drops unsaved changes and reads the objects again
        /// </summary>
        public virtual void Refresh()
        {
            if (uow != null)
            {
                uow.Dispose();
            }
            uow = DefaultConnectionManager.Instance.GetSession(true);
            ViewModelObjects = new XPCollection<T>(uow);
            RaisePropertyChanged("ViewModelObjects");
        }

        /// <summary>
        /// Deletes an object of the list and saves
        /// </summary>
        public virtual void Delete(object item)
        {
            ((XPCollection<T>)ViewModelObjects).Remove((T)item);
            uow.Delete(item);
            Save();
        }
    }
}
