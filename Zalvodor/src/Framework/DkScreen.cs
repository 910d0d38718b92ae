/*
 * Abstract base for screen view models. The shell is supplied by a MEF import, Activate refreshes
 * and then raises Activated on the UI thread, and Refresh calls NotifyAllPropertiesChange only
 * while IsActive is set. TryClose asks the window manager, on the UI thread, to close this screen.
 * The report members give printing defaults that subclasses override.
 */
using Action = System.Action;
using Microsoft.Reporting.WinForms;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using Zalvodor.ViewModels;
using Zalvodor.Contracts;
using Zalvodor.Utils;

namespace Zalvodor.Framework
{
    public abstract class DkScreen : ViewModelBase, IScreen, IPrintInfo
    {
        [Import]
        private IShell _shell;

        public bool IsActive { get; set; }

        public bool IsTrialware
        {
            // The cast assumes the registered IProductData is a ProductData; any other
            // implementation would throw InvalidCastException.
            get { return ((ProductData)Container.Get<IProductData>()).IsTrialware; }
        }

        public event Action Activated;

        public virtual void Activate()
        {
            Refresh();
            Activated.OnUIThread();
        }

        public virtual void AutoRefresh()
        {
            Refresh();
        }

        public virtual void Refresh()
        {
            // Inactive screens skip notification, and Activate does not set IsActive, so its
            // Refresh only notifies if IsActive was already true.
            if (IsActive)
                NotifyAllPropertiesChange();
        }

        public ShellViewModel Shell
        {
            get { return (ShellViewModel)_shell; }
        }

        public virtual string HelpTopic
        {
            get { return AppConstants.HelpTopicDefault; }
        }

        public virtual bool CanClose()
        {
            return true;
        }

        public void TryClose()
        {
            Execute.OnUIThread(() =>
            {
                var windowManager = Container.Get<IWindowManager>();
                windowManager.CloseWindow(this);
            });
        }

        public virtual string ReportName
        {
            get { return GetType().Name; }
        }

        public virtual string ReportSaveName
        {
            get { return GetType().Name; }
        }

        public virtual List <ReportDataSource> ReportDataSources
        {
            get { return null; }
        }

        public virtual List <ReportParameter> ReportParameters
        {
            get { return null; }
        }
    }
}
