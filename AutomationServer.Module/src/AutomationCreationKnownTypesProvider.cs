/*
 * Static list of extra known types that freezes on first read. After GetKnownTypes has been called
 * once, AddKnownType throws InvalidOperationException, so every type must be registered before
 * that first lookup.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using QuabeRa;
using QuabeRa.Core;
using QuabeRa.Import;
using QuabeRa.Utils;

namespace AutomationServer.Module
{
    public class AutomationCreationKnownTypesProvider
    {
        private static List<Type> knownTypes = new List<Type>();
        private static bool isFixed = false;

        public static IEnumerable<Type> GetKnownTypes(ICustomAttributeProvider provider)
        {
            isFixed = true;
            return knownTypes;
        }

        public static void AddKnownType(Type type)
        {
            if (isFixed)
                throw new InvalidOperationException();
            knownTypes.Add(type);
        }
    }



}
