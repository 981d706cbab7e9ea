using System;
using System.Collections.Generic;
using System.Linq;
using QuabeRa.Core.Interfaces;
using QuabeRa.Utils;

namespace QuabeRa.Core.Singletons
{
    /// <summary>
    /// The classes generated for the software the program runs, one a form
    /// </summary>
    public class AvailableTypeRepository
    {
        public static readonly AvailableTypeRepository Instance = new AvailableTypeRepository();

        public IList<Type> Types
        {
            get
            {
                ISoftware software = TypeRepository.GetItem<ISoftware>();
                return software.ClassAssembly == null ? new List<Type>() : software.ClassAssembly.GetTypes().Where(t => t.IsPublic && !t.IsAbstract).ToList();
            }
        }
    }
}
