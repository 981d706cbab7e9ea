/*
 * Edits one FormObject, which arrives as the view model parameter. Each Show method opens a list
 * control for that object in a flyout over the host window, and an OK result saves it. Save
 * publishes BeforeSaveEvent, saves and commits through the object's own Session, and then
 * publishes SaveObjectEvent, which MainForm also listens for. Dispose disposes that session.
 */
using Brander.Controls;
using Brander.Interfaces;
using Brander.Services;
using DevExpress.Mvvm;
using DevExpress.Xpo;
using System;
using QuabeRa.Commands.Interfaces;
using QuabeRa.Core.BusinessObjects;
using QuabeRa.Utils;
using QuabeRa.Utils.Events;
using System.Windows.Forms;

namespace Brander.ViewModels
{
    public class FormViewModel : ViewModelBase, IFormViewModel, IUpdateUI, IDisposable
    {
        #region Fields

        /// <summary>
        /// Stays null until OnParameterChanged receives a FormObject; until then NeedSave is false
        /// and the Show methods pass null to their controls.
        /// </summary>
        private FormObject form;
        /// <summary>
        /// Flyouts open over the window passed to the constructor.
        /// </summary>
        private FlyoutService messageService;

        #endregion

        #region Events

        public event EventHandler UpdateUI;

        #endregion


        #region Constructors

        public FormViewModel(Form form)
        {
            messageService = new FlyoutService(form);
        }

        #endregion


        #region Properties

        /// <summary>
        /// Доступ к сессии
        /// </summary>
        private Session uow
        {
            get
            {
                // Returns null both when there is no form object or session and when reading the
                // session throws, so callers test for null instead of catching.
                try
                {
                    if (form == null || form.Session == null)
                    {
                        return null;
                    }
                    return form.Session;
                }
                catch (System.Exception)
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Признак необходимости сохранения формы
        /// </summary>
        public virtual bool NeedSave
        {
            get
            {
                if (form == null)
                    return false;

                // Pending changes are decided by the session's IsObjectToSave for this object;
                // with no session there is nothing to save.
                if(uow != null && uow.IsObjectToSave(form))
                {
                    return true;
                }    
                return false;
            }
        }

        #endregion

        #region Methods

        #region Saving Graph

        /// <summary>
        /// Сохрани
        /// </summary>
        public virtual void Save()
        {
            // Событие сохранения
            EventPublisher.SendEvent(new BeforeSaveEvent(form));
            // Runs between the two events: BeforeSaveEvent listeners see the object before it is
            // persisted, and if saving or committing throws, SaveObjectEvent is not sent.
            uow.Save(form);
            uow.CommitTransaction();
            EventPublisher.SendEvent(new SaveObjectEvent(form));
        }

        #endregion

        #region Editors 
        public void ShowEditors()
        {
            // The control is disposed when the using block ends, whatever the flyout result; only
            // OK leads to Save.
            using (EditorListControl control = new EditorListControl())
            {
                control.Initialize(form);
                var res = messageService.ShowFlyout(control);
                if (res == System.Windows.Forms.DialogResult.OK)
                {
                    //уведомление представления об успешном сохранении
                    Save();
                }
            }
        }
        #endregion

        #region Images
        public void ShowBanners()
        {
            // Same flow as ShowEditors, with the banner image list.
            using (StaticImageListControl control = new StaticImageListControl())
            {
                control.Initialize(form);
                var res = messageService.ShowFlyout(control);
                if (res == System.Windows.Forms.DialogResult.OK)
                {
                    //уведомление представления об успешном сохранении
                    Save();
                }
            }
        }
        #endregion
        #region Browsers
        public void ShowBrowsers()
        {
            // Same flow as ShowEditors, with the browser list.
            using (StaticBrowserListControl control = new StaticBrowserListControl())
            {
                control.Initialize(form);
                var res = messageService.ShowFlyout(control);
                if (res == System.Windows.Forms.DialogResult.OK)
                {
                    //уведомление представления об успешном сохранении
                    Save();
                }
            }
        }
        #endregion

        #region Hyperlinks
        public void ShowHyperlinks()
        {
            // Same flow as ShowEditors, with the hyperlink list.
            using (StaticHyperlinkListControl control = new StaticHyperlinkListControl())
            {
                control.Initialize(form);
                var res = messageService.ShowFlyout(control);
                if (res == System.Windows.Forms.DialogResult.OK)
                {
                    //уведомление представления об успешном сохранении
                    Save();
                }
            }
        }
        #endregion
        #region Text captions
        public void ShowTextCaptions()
        {
            // Same flow as ShowEditors, with the text caption list.
            using (StaticTextListControl control = new StaticTextListControl())
            {
                control.Initialize(form);
                var res = messageService.ShowFlyout(control);
                if (res == System.Windows.Forms.DialogResult.OK)
                {
                    //уведомление представления об успешном сохранении
                    Save();
                }
            }
        }
        #endregion
        #endregion

        #region Messages

        #region ParameterChanged

        /// <summary>
        /// Установка формы при смене параметра
        /// </summary>
        /// <param name="parameter"></param>
        protected override void OnParameterChanged(object parameter)
        {
            // A FormObject replaces the edited object and is not passed on to the base class; any
            // other parameter goes to the base implementation.
            if (parameter is FormObject)
            {
                form = (FormObject)parameter;
                return;
            }

            // Вызов базовой реализации
            base.OnParameterChanged(parameter);
        }

        #endregion

        #endregion

        #region Dispose

        public void Dispose()
        {
            // Disposes the current form object's session; with no form object or session, nothing
            // happens.
            if (uow != null)
            {
                uow.Dispose();
            }
        }

        #endregion
    }
}
