/*
 * Defines a set of project commands. Each pairs an image name and a caption with an enabled test
 * and an action. Each constructor passes the view model to ProjectCommandBase, and CanExecute and
 * Execute both go through the inherited Control member. Save, Run and Build Setup ask Control
 * whether they are enabled. Refresh, Close, Trial and Show Forms always report true.
 */
using Brander.Interfaces;

namespace Brander.Commands
{
    public class ProjectSaveCommand : ProjectCommandBase
    {
        public ProjectSaveCommand(IProjectViewModel viewModel): base(viewModel)
        {
        }

        /// <summary>
        /// The image name is a short lowercase key, separate from the caption, so the two can
        /// change independently.
        /// </summary>
        public override string ImageName
        {
            get { return "save"; }
        }
        public override string Caption
        {
            get { return "Save"; }
        }

        /// <summary>
        /// Enabled only while the project has unsaved changes.
        /// </summary>
        public override bool CanExecute()
        {
            return Control.NeedSave;
        }

        /// <summary>
        /// Execute does not test NeedSave itself, so a caller that skips CanExecute reaches
        /// Control.Save even with nothing unsaved.
        /// </summary>
        public override void Execute()
        {
            Control.Save();
        }
    }

    /// <summary>
    /// Refresh and Close have empty Execute bodies, so pressing them does nothing here.
    /// </summary>
    public class ProjectRefreshCommand : ProjectCommandBase
    {
        public ProjectRefreshCommand(IProjectViewModel viewModel) : base(viewModel)
        {
        }

        public override string ImageName
        {
            get { return "refresh"; }
        }
        public override string Caption
        {
            get { return "Refresh"; }
        }

        /// <summary>
        /// Returns a constant, so the command stays enabled regardless of project state.
        /// </summary>
        public override bool CanExecute()
        {
            return true;
        }

        public override void Execute()
        {
        }
    }

    public class ProjectCloseCommand : ProjectCommandBase
    {
        public ProjectCloseCommand(IProjectViewModel viewModel) : base(viewModel)
        {
        }

        public override string ImageName
        {
            get { return "close"; }
        }
        public override string Caption
        {
            get { return "Close"; }
        }

        public override bool CanExecute()
        {
            return true;
        }

        public override void Execute()
        {
          
        }
    }

   
    /// <summary>
    /// Opens the trial view through Control and is always enabled, unlike Save, Run and Build
    /// Setup.
    /// </summary>
    public class ProjectShowTrialCommand : ProjectCommandBase
    {
        public ProjectShowTrialCommand(IProjectViewModel viewModel) : base(viewModel)
        {
        }

        public override string ImageName
        {
            get { return "trial"; }
        }
        public override string Caption
        {
            get { return "Trial"; }
        }

        public override bool CanExecute()
        {
            return true;
        }

        public override void Execute()
        {
            Control.ShowTrial();
        }
    }

    /// <summary>
    /// Run and Build Setup take their enabled state from the view model, so they grey out whenever
    /// it reports the project cannot be run or built.
    /// </summary>
    public class ProjectRunCommand : ProjectCommandBase  
    {
        public ProjectRunCommand(IProjectViewModel viewModel) : base(viewModel)
        {
        }

        public override string ImageName
        {
            get { return "run"; }
        }
        public override string Caption
        {
            get { return "Run"; }
        }

        public override bool CanExecute()
        {
            // Asked again on each call, so the result follows whatever Control reports at that
            // moment.
            return Control.IsRunEnabled();
        }

        public override void Execute()
        {
            Control.Run();
        }
    }

    /// <summary>
    /// The image key "build" and the caption "Build Setup" differ, so searching for one will not
    /// find the other.
    /// </summary>
    public class ProjectBuildCommand : ProjectCommandBase
    {
        public ProjectBuildCommand(IProjectViewModel viewModel) : base(viewModel)
        {
        }

        public override string ImageName
        {
            get { return "build"; }
        }
        public override string Caption
        {
            get { return "Build Setup"; }
        }

        public override bool CanExecute()
        {
            // Like Run, this only relays Control's answer and keeps no state of its own.
            return Control.IsBuildEnabled();
        }

        public override void Execute()
        {
            Control.Build();
        }
    }
    
    /// <summary>
    /// The image key here is "formedit" while the caption reads "Show Forms", so the two strings
    /// cannot be derived from each other.
    /// </summary>
    public class ProjectShowFormsCommand : ProjectCommandBase
    {
        public ProjectShowFormsCommand(IProjectViewModel viewModel) : base(viewModel)
        {
        }

        public override string ImageName
        {
            get { return "formedit"; }
        }
        public override string Caption
        {
            get { return "Show Forms"; }
        }

        public override bool CanExecute()
        {
            return true;
        }

        public override void Execute()
        {
            // Always enabled, this hands straight to Control.ShowForms with no check of project
            // state first.
            Control.ShowForms();
        }
    }
}
