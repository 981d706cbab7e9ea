/*
 * Contract for a project view model built around one SoftwareObject: saving, showing the trial,
 * running and building, each of these two paired with a query for whether it is enabled, showing
 * forms, change notification and disposal.
 */
using System.ComponentModel;
using Brander.Services;
using QuabeRa.Core;
using QuabeRa.Core.BusinessObjects;
using QuabeRa.Core.Singletons;

namespace Brander.Interfaces
{
    public interface IProjectViewModel
    {
        bool NeedSave { get; }

        void Save();

        void ShowTrial();

        bool IsRunEnabled();

        void Run();

        bool IsBuildEnabled();

        void Build();

        void ShowForms();

        SoftwareObject ViewModelObject { get; }

        event PropertyChangedEventHandler PropertyChanged;

        void Dispose();
    }   
}
