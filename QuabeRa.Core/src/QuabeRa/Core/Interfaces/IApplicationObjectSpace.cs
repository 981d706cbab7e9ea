using System;
using System.Collections.Generic;
using DevExpress.ExpressApp;

namespace QuabeRa.Core.Interfaces
{
    /// <summary>
    /// Object spaces on the running application's data
    /// </summary>
    public interface IApplicationObjectSpace
    {
        IList<IObjectSpaceProvider> ObjectSpaceProviders { get; }

        IObjectSpace CreateObjectSpace();

        IObjectSpace CreateObjectSpace(Type type);
    }
}
