// Stand-in for DevExpress XPO: what the store keeps of a persistent class (key, persistent members, associations).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace DevExpress.Xpo.Metadata
{
    /// <summary>
    /// Persistent members: public read/write properties declared on the class and its persistent bases (not on
    /// XPO's own base classes), without [NonPersistent] and not of a collection type; also any property or field
    /// marked [Persistent] or [Key]. Members whose type the store cannot write as text are left out.
    /// </summary>
    public class XPClassInfo
    {
        /// <summary>
        /// One class info per type for the whole process, kept here and shared by every
        /// XPDictionary; in XPO each dictionary holds its own class infos.
        /// </summary>
        private static readonly Dictionary<Type, XPClassInfo> cache = new Dictionary<Type, XPClassInfo>();
        private readonly List<XPMemberInfo> members = new List<XPMemberInfo>();

        private XPClassInfo(Type classType)
        {
            ClassType = classType;
        }

        public Type ClassType { get; private set; }

        public string FullName
        {
            get { return ClassType.FullName; }
        }

        public XPMemberInfo KeyProperty { get; private set; }

        /// <summary>Stored members, the key included.</summary>
        public IList<XPMemberInfo> PersistentProperties
        {
            get { return members.Where(m => m.IsPersistent).ToList(); }
        }

        /// <summary>Association collections (XPCollection properties with [Association]).</summary>
        public IList<XPMemberInfo> CollectionProperties
        {
            get { return members.Where(m => m.IsAssociationList).ToList(); }
        }

        /// <summary>The topmost persistent class above this one; keys are unique within it.</summary>
        public Type RootType { get; private set; }

        /// <summary>Deleting marks the row (the default) unless [DeferredDeletion(false)] says otherwise.</summary>
        public bool IsDeferredDeletion
        {
            get
            {
                var attribute = ClassType.GetCustomAttributes(typeof(DeferredDeletionAttribute), true).Cast<DeferredDeletionAttribute>().FirstOrDefault();
                return attribute == null || attribute.Enabled;
            }
        }

        public XPMemberInfo FindMember(string name)
        {
            return members.FirstOrDefault(m => m.Name == name || m.MemberName == name);
        }

        public bool IsAssignableTo(XPClassInfo other)
        {
            return other.ClassType.IsAssignableFrom(ClassType);
        }

        public static XPClassInfo Get(Type classType)
        {
            lock (cache)
            {
                XPClassInfo info;
                if (!cache.TryGetValue(classType, out info))
                {
                    info = new XPClassInfo(classType);
                    cache[classType] = info;
                    info.Build();
                }

                return info;
            }
        }

        internal static bool IsPersistentType(Type type)
        {
            return type != null && typeof(PersistentBase).IsAssignableFrom(type) && !type.IsInterface;
        }

        private void Build()
        {
            var xpoAssembly = typeof(PersistentBase).Assembly;
            RootType = ClassType;
            for (var type = ClassType; type != null && type != typeof(object); type = type.BaseType)
            {
                if (type.Assembly != xpoAssembly)
                {
                    RootType = type;
                }

                const BindingFlags flags = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly;
                foreach (var member in type.GetProperties(flags).Cast<MemberInfo>().Concat(type.GetFields(flags)))
                {
                    var property = member as PropertyInfo;
                    if (property != null && property.GetIndexParameters().Length > 0)
                    {
                        continue;
                    }

                    bool marked = member.IsDefined(typeof(PersistentAttribute), true) || member.IsDefined(typeof(KeyAttribute), true);
                    bool association = member.IsDefined(typeof(AssociationAttribute), true);
                    bool publicReadWrite = property != null && property.GetGetMethod() != null && property.GetSetMethod() != null;
                    bool collection = property != null && typeof(XPBaseCollection).IsAssignableFrom(property.PropertyType);
                    if (type.Namespace == typeof(PersistentBase).Namespace && !marked)
                    {
                        continue;
                    }

                    if (!(marked || (collection && association) || (publicReadWrite && !member.IsDefined(typeof(NonPersistentAttribute), true))))
                    {
                        continue;
                    }

                    var info = new XPMemberInfo(this, member, collection);
                    if (members.Any(m => m.Name == info.Name) || (!collection && !info.IsStorable))
                    {
                        continue;
                    }

                    members.Add(info);
                    if (info.IsKey && KeyProperty == null)
                    {
                        KeyProperty = info;
                    }
                }
            }

            if (KeyProperty == null && IsPersistentType(ClassType) && !ClassType.IsAbstract)
            {
                throw new InvalidOperationException("Persistent class " + ClassType.FullName + " has no [Key] member.");
            }
        }
    }
}
