/*
 * Forwards object space requests to the XafApplication held by the IApplication registered in
 * TypeRepository.
 */
using System;
using System.Collections.Generic;
using DevExpress.ExpressApp;
using QuabeRa.Core.Interfaces;
using QuabeRa.Utils;

namespace BrireraDesktop
{
    /// <summary>
    /// Object spaces of the running application
    /// </summary>
    public class ApplicationObjectSpace : IApplicationObjectSpace
    {
        private static XafApplication Application
        {
            // The lookup runs on every access, so each call goes to whichever application is
            // registered at that moment.
            get { return TypeRepository.GetItem<IApplication>().Application; }
        }

        public IList<IObjectSpaceProvider> ObjectSpaceProviders
        {
            get { return Application.ObjectSpaceProviders; }
        }

        public IObjectSpace CreateObjectSpace()
        {
            return Application.CreateObjectSpace();
        }

        public IObjectSpace CreateObjectSpace(Type type)
        {
            return Application.CreateObjectSpace(type);
        }
    }
}
