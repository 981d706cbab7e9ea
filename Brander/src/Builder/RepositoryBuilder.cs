/*
 * Registers in TypeRepository the concrete types used for the QuabeRa service interfaces: the
 * connection and database tools, the event publisher, the system singleton, version control and
 * the exception handler. MapClasses is static and holds no state.
 */
using Brander.Services;
using System.Windows.Forms;
using QuabeRa.Core.BusinessObjects;
using QuabeRa.Core.Brirera;
using QuabeRa.Core.Brirera.Configuration;
using QuabeRa.Core.Singletons;
using QuabeRa.Data;
using QuabeRa.Data.VistaDb;
using QuabeRa.Utils;
using QuabeRa.Utils.Events;
using QuabeRa.Utils.Extensions;
using QuabeRa.Utils.Interfaces;

namespace Brander.Builder
{
    public class RepositoryBuilder
    {
        public static void MapClasses()
        {
            TypeRepository.Register<IConnection>(typeof(VistaConnection));
            // One type, VistaConnection, is registered under two interfaces.
            TypeRepository.Register<IDatabaseTools>(typeof(VistaConnection));     
            TypeRepository.Register<IEventPublisher>(typeof(EventPublisher));
            TypeRepository.Register<QuabeRa.Core.Interfaces.ISystem>(typeof(SystemSingleton));
            TypeRepository.Register<QuabeRa.Core.Interfaces.IVersion>(typeof(VersionControl));
            TypeRepository.Register<IExceptionHandler>(typeof(ExceptionHandler));
        }

    }
}
