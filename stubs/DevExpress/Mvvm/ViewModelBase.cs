// Stand-in for DevExpress MVVM: the base of view models: property change notification, the parent view model
// a parameter (OnParameterChanged when it changes) and a service container that falls back to the parent's.
using System.Collections.Generic;
using System.ComponentModel;

namespace DevExpress.Mvvm
{
    /// <summary>
    /// The service container is created on first use with this view model as its owner, so its
    /// parent lookups follow ParentViewModel. The parent and parameter hooks run only when the
    /// value changes: by reference for the parent and by Equals for the parameter.
    /// </summary>
    public class ViewModelBase : INotifyPropertyChanged, ISupportParentViewModel, ISupportParameter, ISupportServices
    {
        IServiceContainer serviceContainer;
        object parentViewModel;
        object parameter;

        public event PropertyChangedEventHandler PropertyChanged;

        protected IServiceContainer ServiceContainer
        {
            get
            {
                if (serviceContainer == null)
                {
                    serviceContainer = new ServiceContainer(this);
                }
                return serviceContainer;
            }
        }

        IServiceContainer ISupportServices.ServiceContainer
        {
            get { return ServiceContainer; }
        }

        object ISupportParentViewModel.ParentViewModel
        {
            get { return parentViewModel; }
            set
            {
                if (parentViewModel == value)
                {
                    return;
                }
                parentViewModel = value;
                OnParentViewModelChanged(value);
            }
        }

        protected virtual void OnParentViewModelChanged(object parentViewModel)
        {
        }

        object ISupportParameter.Parameter
        {
            get { return parameter; }
            set
            {
                if (Equals(parameter, value))
                {
                    return;
                }
                parameter = value;
                OnParameterChanged(value);
            }
        }

        protected virtual void OnParameterChanged(object parameter)
        {
        }

        protected T GetService<T>() where T : class
        {
            return ServiceContainer.GetService<T>();
        }

        protected T GetService<T>(string key) where T : class
        {
            return ServiceContainer.GetService<T>(key);
        }

        protected void RaisePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        protected void RaisePropertiesChanged(params string[] propertyNames)
        {
            foreach (string name in propertyNames)
            {
                RaisePropertyChanged(name);
            }
        }

        /// <summary>
        /// Stores the value and raises PropertyChanged when it differs; returns whether it changed.
        /// </summary>
        protected bool SetProperty<T>(ref T storage, T value, string propertyName)
        {
            if (EqualityComparer<T>.Default.Equals(storage, value))
            {
                return false;
            }
            storage = value;
            RaisePropertyChanged(propertyName);
            return true;
        }
    }
}
