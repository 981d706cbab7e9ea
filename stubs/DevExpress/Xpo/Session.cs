// Stand-in for DevExpress XPO: holds persistent objects in memory over the file store; loads, queries, saves, deletes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using DevExpress.Data.Filtering;
using DevExpress.Data.Linq.Helpers;
using DevExpress.Xpo.DB;
using DevExpress.Xpo.Metadata;

namespace DevExpress.Xpo
{
    /// <summary>
    /// Each row is loaded into one object per session (by key). Queries take the stored objects of a class and
    /// its subclasses plus the session's new ones, less those deleted, that fit the criteria. New and changed
    /// objects wait in the session: outside a transaction Save writes the object (with the new objects it refers
    /// to) and Delete deletes at once; inside one (always, for a UnitOfWork) both wait for the commit. A loaded
    /// object with no change of the session's own waiting is read again when a query finds its stored row changed.
    /// </summary>
    public class Session : IDisposable
    {
        private static readonly Dictionary<string, Type> classTypes = new Dictionary<string, Type>();
        private static int classTypesAssemblyCount;
        private readonly XmlFileDataStore store;
        private readonly Dictionary<string, PersistentBase> identity = new Dictionary<string, PersistentBase>();
        private readonly Dictionary<PersistentBase, StoredRow> loadedRows = new Dictionary<PersistentBase, StoredRow>();
        private readonly List<PersistentBase> newObjects = new List<PersistentBase>();
        private readonly List<PersistentBase> toSave = new List<PersistentBase>();
        private readonly List<PersistentBase> toDelete = new List<PersistentBase>();
        private readonly List<KeyValuePair<StoredLink, bool>> linkChanges = new List<KeyValuePair<StoredLink, bool>>();
        private bool constructingForLoad;
        private bool inTransaction;

        public Session(IDataLayer layer)
        {
            DataLayer = layer;
            store = layer.ConnectionProvider as XmlFileDataStore;
            // Unlike XPO, whose Session works over the connection provider of any supported
            // database, this stub throws for any data layer whose provider is not the XML file
            // store.
            if (store == null)
            {
                throw new NotSupportedException("Sessions here work on the XML file store of XpoDefault.");
            }

            LockingOption = LockingOption.Optimistic;
        }

        /// <summary>Raised when an object is deleted, so standalone collections drop it.</summary>
        internal event Action<PersistentBase> ObjectDeleted;

        public IDataLayer DataLayer { get; private set; }

        public IDbConnection Connection
        {
            get { return DataLayer.Connection; }
        }

        /// <summary>Stored only: the file store saves the last write.</summary>
        public LockingOption LockingOption { get; set; }

        public virtual bool InTransaction
        {
            get { return inTransaction; }
        }

        public bool IsDisposed { get; private set; }

        public XPClassInfo GetClassInfo(Type classType)
        {
            return XPClassInfo.Get(classType);
        }

        public virtual void BeginTransaction()
        {
            if (inTransaction)
            {
                throw new InvalidOperationException("The session is already in a transaction.");
            }

            inTransaction = true;
        }

        public virtual void CommitTransaction()
        {
            if (!InTransaction)
            {
                throw new InvalidOperationException("The session is not in a transaction.");
            }

            Flush(null);
            inTransaction = false;
        }

        public virtual void RollbackTransaction()
        {
            if (!InTransaction)
            {
                throw new InvalidOperationException("The session is not in a transaction.");
            }

            DropChanges();
            inTransaction = false;
        }

        public void Save(System.Collections.ICollection objects)
        {
            foreach (object theObject in objects)
            {
                Save(theObject);
            }
        }

        public void Save(object theObject)
        {
            var persistent = (PersistentBase)theObject;
            if (persistent.IsDeleted)
            {
                return;
            }

            MarkToSave(persistent);
            if (!InTransaction)
            {
                var graph = new List<PersistentBase>();
                CollectNew(persistent, graph);
                Flush(graph);
            }
        }

        /// <summary>
        /// Deletes the object: OnDeleting, then aggregated children are deleted, other one-to-many children
        /// lose their reference, many-to-many links go; the row goes (or is marked, with deferred deletion)
        /// at once outside a transaction, else at the commit.
        /// </summary>
        public void Delete(System.Collections.ICollection objects)
        {
            foreach (object theObject in objects.Cast<object>().ToList())
            {
                Delete(theObject);
            }
        }

        public void Delete(object theObject)
        {
            var persistent = (PersistentBase)theObject;
            if (persistent.IsDeleted)
            {
                return;
            }

            persistent.CallOnDeleting();
            foreach (var member in persistent.ClassInfo.CollectionProperties.Where(m => m.GetAssociatedMember() != null))
            {
                var collection = (XPBaseCollection)member.GetValue(persistent);
                foreach (var item in collection.Items.Cast<PersistentBase>().ToList())
                {
                    if (member.IsAggregated)
                    {
                        item.Delete();
                    }
                    else if (member.IsManyToMany)
                    {
                        collection.RemoveItem(item);
                    }
                    else
                    {
                        member.GetAssociatedMember().SetValue(item, null);
                    }
                }
            }

            foreach (var member in persistent.ClassInfo.PersistentProperties.Where(m => m.IsReference && m.IsAssociation))
            {
                SyncReference(persistent, member, member.GetValue(persistent) as PersistentBase, null);
            }

            persistent.IsDeleted = true;
            toSave.Remove(persistent);
            if (!newObjects.Remove(persistent))
            {
                toDelete.Add(persistent);
            }

            var handler = ObjectDeleted;
            if (handler != null)
            {
                handler(persistent);
            }

            if (!InTransaction)
            {
                Flush(new List<PersistentBase>());
            }

            persistent.CallOnDeleted();
        }

        /// <summary>True for a new, changed or saved-but-not-committed object.</summary>
        public bool IsObjectToSave(object theObject)
        {
            return toSave.Contains(theObject as PersistentBase);
        }

        /// <summary>The new, changed and saved objects the next commit writes.</summary>
        public ICollection GetObjectsToSave()
        {
            return toSave.ToList();
        }

        /// <summary>The deleted objects the next commit removes.</summary>
        public ICollection GetObjectsToDelete()
        {
            return toDelete.ToList();
        }

        public bool IsObjectToDelete(object theObject)
        {
            return toDelete.Contains(theObject as PersistentBase);
        }

        public bool IsNewObject(object theObject)
        {
            return newObjects.Contains(theObject as PersistentBase);
        }

        public T GetObjectByKey<T>(object id)
        {
            return (T)GetObjectByKey(typeof(T), id);
        }

        /// <summary>The object of this class (or a subclass) with this key (as a value or its text), or null.</summary>
        public object GetObjectByKey(Type classType, object id)
        {
            var info = XPClassInfo.Get(classType);
            string key = KeyText(info, id);
            PersistentBase found;
            if (identity.TryGetValue(info.RootType.FullName + "\n" + key, out found) || (found = newObjects.FirstOrDefault(o => KeyText(o) == key && classType.IsInstanceOfType(o))) != null)
            {
                return !found.IsDeleted && classType.IsInstanceOfType(found) ? found : null;
            }

            foreach (var row in store.Data.GetRowsWithKey(key))
            {
                var type = ResolveClass(row.ClassName);
                if (type != null && classType.IsAssignableFrom(type))
                {
                    var loaded = Load(row, type);
                    return loaded.IsDeleted ? null : loaded;
                }
            }

            return null;
        }

        public T FindObject<T>(CriteriaOperator criteria)
        {
            return (T)FindObject(typeof(T), criteria);
        }

        public object FindObject(Type classType, CriteriaOperator criteria)
        {
            return GetObjects(XPClassInfo.Get(classType), criteria).Cast<object>().FirstOrDefault();
        }

        /// <summary>Stored objects of the class and its subclasses, then new ones, that fit the criteria.</summary>
        public ICollection GetObjects(XPClassInfo classInfo, CriteriaOperator criteria)
        {
            var type = classInfo.ClassType;
            var result = new List<PersistentBase>();
            foreach (var row in store.Data.GetRows(name => { var t = ResolveClass(name); return t != null && type.IsAssignableFrom(t); }))
            {
                result.Add(Load(row, ResolveClass(row.ClassName)));
            }

            result.AddRange(newObjects.Where(o => type.IsInstanceOfType(o) && !result.Contains(o)));
            return result.Where(o => !o.IsDeleted && CriteriaEvaluator.Fit(criteria, o)).ToList();
        }

        public virtual void Dispose()
        {
            identity.Clear();
            loadedRows.Clear();
            newObjects.Clear();
            toSave.Clear();
            toDelete.Clear();
            linkChanges.Clear();
            IsDisposed = true;
        }

        /// <summary>Called from the PersistentBase constructor; false when the session is loading the object.</summary>
        internal bool RegisterConstructed(PersistentBase persistent)
        {
            if (constructingForLoad)
            {
                constructingForLoad = false;
                persistent.IsLoading = true;
                return false;
            }

            var key = persistent.ClassInfo.KeyProperty;
            if (key != null && key.IsAutoGenerate)
            {
                object current = key.GetValue(persistent);
                if (key.MemberType == typeof(Guid) && (Guid)current == Guid.Empty)
                {
                    key.SetValue(persistent, Guid.NewGuid());
                }
                else if ((key.MemberType == typeof(int) || key.MemberType == typeof(long)) && Convert.ToInt64(current) == 0)
                {
                    key.SetValue(persistent, Convert.ChangeType(store.Data.NextIntKey(), key.MemberType));
                }
            }

            newObjects.Add(persistent);
            MarkToSave(persistent);
            return true;
        }

        /// <summary>Called by SetPropertyValue: marks the object to save and keeps one-to-many partners in step.</summary>
        internal void ObjectChanged(PersistentBase persistent, string propertyName, object oldValue, object newValue)
        {
            MarkToSave(persistent);
            var member = persistent.ClassInfo.FindMember(propertyName);
            if (member != null && member.IsReference && member.IsAssociation)
            {
                SyncReference(persistent, member, oldValue as PersistentBase, newValue as PersistentBase);
            }
        }

        /// <summary>The objects of a one-to-many collection (by their reference) or a many-to-many one (by links).</summary>
        internal List<object> LoadAssociation(PersistentBase owner, XPMemberInfo member)
        {
            var partner = member.GetAssociatedMember();
            if (partner == null)
            {
                throw new InvalidOperationException(string.Format("Association '{0}' of {1} has no other end.", member.AssociationName, owner.GetType().FullName));
            }

            if (!partner.IsAssociationList)
            {
                return GetObjects(XPClassInfo.Get(member.CollectionElementType), null).Cast<PersistentBase>()
                    .Where(o => partner.GetValue(o) == owner).Cast<object>().ToList();
            }

            string ownerKey = KeyText(owner);
            bool ownerLeft = IsLeft(member);
            var keys = store.Data.GetLinks(member.AssociationName)
                .Where(l => (ownerLeft ? l.Left : l.Right) == ownerKey).Select(l => ownerLeft ? l.Right : l.Left).ToList();
            foreach (var change in linkChanges.Where(c => c.Key.Association == member.AssociationName && (ownerLeft ? c.Key.Left : c.Key.Right) == ownerKey))
            {
                string other = ownerLeft ? change.Key.Right : change.Key.Left;
                keys.Remove(other);
                if (change.Value)
                {
                    keys.Add(other);
                }
            }

            return keys.Select(k => GetObjectByKey(member.CollectionElementType, k)).Where(o => o != null).ToList();
        }

        /// <summary>An object added to or removed from an association collection: the other end follows.</summary>
        internal void AssociationChanged(PersistentBase owner, XPMemberInfo member, PersistentBase item, bool added)
        {
            var partner = member.GetAssociatedMember();
            if (partner == null)
            {
                return;
            }

            if (!partner.IsAssociationList)
            {
                if (added)
                {
                    partner.SetValue(item, owner);
                }
                else if (partner.GetValue(item) == owner)
                {
                    partner.SetValue(item, null);
                }

                return;
            }

            var link = IsLeft(member) ? new StoredLink(member.AssociationName, KeyText(owner), KeyText(item)) : new StoredLink(member.AssociationName, KeyText(item), KeyText(owner));
            linkChanges.Add(new KeyValuePair<StoredLink, bool>(link, added));
            var other = item.MadeCollection(partner);
            if (other != null)
            {
                other.Follow(owner, added);
            }

            MarkToSave(owner);
            MarkToSave(item);
        }

        /// <summary>Drops pending changes: new objects are forgotten, changed ones read back from the store.</summary>
        protected void DropChanges()
        {
            foreach (var persistent in toSave.Concat(toDelete).Where(o => !newObjects.Contains(o)).ToList())
            {
                persistent.IsDeleted = false;
                var row = store.Data.GetRow(persistent.GetType().FullName, KeyText(persistent));
                if (row != null)
                {
                    Fill(persistent, row);
                }
            }

            foreach (var persistent in newObjects)
            {
                persistent.IsDeleted = true;
            }

            newObjects.Clear();
            toSave.Clear();
            toDelete.Clear();
            linkChanges.Clear();
            foreach (var persistent in identity.Values)
            {
                persistent.ForgetCollections();
            }
        }

        /// <summary>
        /// Writes to the store: with a list, those objects and the links whose ends are both stored;
        /// with null, every pending save, delete and link. OnSaving runs first (objects it changes or
        /// creates are written too), OnSaved after.
        /// </summary>
        protected void Flush(List<PersistentBase> objects)
        {
            var saving = new List<PersistentBase>();
            while (true)
            {
                var next = (objects ?? toSave).Where(o => !saving.Contains(o) && !o.IsDeleted).ToList();
                if (next.Count == 0)
                {
                    break;
                }

                foreach (var persistent in next)
                {
                    saving.Add(persistent);
                    persistent.CallOnSaving();
                }
            }

            var rows = saving.Where(o => !o.IsDeleted).Select(ToRow).ToList();
            var deleting = objects == null ? toDelete.ToList() : toDelete.Where(o => !InTransaction).ToList();
            var deletedRows = deleting.Select(o => new StoredRow(o.GetType().FullName, KeyText(o)) { Deleted = o.ClassInfo.IsDeferredDeletion }).ToList();
            var unsaved = new HashSet<string>(newObjects.Where(o => !saving.Contains(o)).Select(KeyText));
            var links = linkChanges.Where(c => objects == null || !(unsaved.Contains(c.Key.Left) || unsaved.Contains(c.Key.Right))).ToList();
            var finalLinks = new Dictionary<StoredLink, bool>();
            foreach (var change in links)
            {
                finalLinks[change.Key] = change.Value;
            }

            store.Data.Commit(rows, deletedRows, finalLinks.Where(l => l.Value).Select(l => l.Key), finalLinks.Where(l => !l.Value).Select(l => l.Key));
            foreach (var change in links)
            {
                linkChanges.Remove(change);
            }

            foreach (var persistent in deleting)
            {
                toDelete.Remove(persistent);
                identity.Remove(persistent.ClassInfo.RootType.FullName + "\n" + KeyText(persistent));
            }

            foreach (var persistent in saving.Where(o => !o.IsDeleted))
            {
                toSave.Remove(persistent);
                newObjects.Remove(persistent);
                identity[persistent.ClassInfo.RootType.FullName + "\n" + KeyText(persistent)] = persistent;
                loadedRows[persistent] = store.Data.GetRow(persistent.GetType().FullName, KeyText(persistent));
            }

            foreach (var persistent in saving)
            {
                persistent.CallOnSaved();
            }
        }

        private void MarkToSave(PersistentBase persistent)
        {
            if (!toSave.Contains(persistent) && !persistent.IsDeleted)
            {
                toSave.Add(persistent);
            }
        }

        /// <summary>The object and, through references and made collections, the new objects it reaches.</summary>
        private void CollectNew(PersistentBase persistent, List<PersistentBase> graph)
        {
            graph.Add(persistent);
            var reached = persistent.ClassInfo.PersistentProperties.Where(m => m.IsReference).Select(m => m.GetValue(persistent) as PersistentBase)
                .Concat(persistent.MadeCollections.Where(c => c.IsLoaded).SelectMany(c => c.Items.OfType<PersistentBase>()));
            foreach (var other in reached.Where(o => o != null && newObjects.Contains(o) && !graph.Contains(o)).ToList())
            {
                CollectNew(other, graph);
            }
        }

        private void SyncReference(PersistentBase child, XPMemberInfo member, PersistentBase oldParent, PersistentBase newParent)
        {
            var partner = member.GetAssociatedMember();
            if (partner == null || !partner.IsAssociationList)
            {
                return;
            }

            var oldCollection = oldParent != null ? oldParent.MadeCollection(partner) : null;
            if (oldCollection != null)
            {
                oldCollection.Follow(child, false);
            }

            var newCollection = newParent != null ? newParent.MadeCollection(partner) : null;
            if (newCollection != null)
            {
                newCollection.Follow(child, true);
            }
        }

        private StoredRow ToRow(PersistentBase persistent)
        {
            var row = new StoredRow(persistent.GetType().FullName, KeyText(persistent));
            foreach (var member in persistent.ClassInfo.PersistentProperties.Where(m => !m.IsKey))
            {
                string text = member.ToText(member.GetValue(persistent));
                if (text != null)
                {
                    row.Values[member.Name] = text;
                }
            }

            return row;
        }

        private PersistentBase Load(StoredRow row, Type type)
        {
            var info = XPClassInfo.Get(type);
            string identityKey = info.RootType.FullName + "\n" + row.Key;
            PersistentBase persistent;
            if (identity.TryGetValue(identityKey, out persistent))
            {
                StoredRow filled;
                if (loadedRows.TryGetValue(persistent, out filled) && filled != row && !toSave.Contains(persistent) && !toDelete.Contains(persistent))
                {
                    Fill(persistent, row);
                }

                return persistent;
            }

            constructingForLoad = true;
            try
            {
                persistent = (PersistentBase)Activator.CreateInstance(type, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new object[] { this }, null);
            }
            finally
            {
                constructingForLoad = false;
            }

            identity[identityKey] = persistent;
            info.KeyProperty.SetValue(persistent, info.KeyProperty.FromText(row.Key, this));
            Fill(persistent, row);
            return persistent;
        }

        private void Fill(PersistentBase persistent, StoredRow row)
        {
            loadedRows[persistent] = row;
            persistent.IsLoading = true;
            try
            {
                foreach (var member in persistent.ClassInfo.PersistentProperties.Where(m => !m.IsKey && !m.IsReadOnly))
                {
                    string text;
                    row.Values.TryGetValue(member.Name, out text);
                    object value = member.FromText(text, this);
                    if (value != null || !member.MemberType.IsValueType || Nullable.GetUnderlyingType(member.MemberType) != null)
                    {
                        member.SetValue(persistent, value);
                    }
                }
            }
            finally
            {
                persistent.IsLoading = false;
            }

            persistent.CallOnLoaded();
        }

        private static bool IsLeft(XPMemberInfo member)
        {
            var partner = member.GetAssociatedMember();
            return string.CompareOrdinal(member.Identity, partner.Identity) <= 0;
        }

        private static string KeyText(PersistentBase persistent)
        {
            var key = persistent.ClassInfo.KeyProperty;
            return key.ToText(key.GetValue(persistent));
        }

        private static string KeyText(XPClassInfo info, object id)
        {
            var key = info.KeyProperty;
            var persistent = id as PersistentBase;
            if (persistent != null)
            {
                return KeyText(persistent);
            }

            if (id != null && id.GetType() != key.StorageType)
            {
                id = id is string ? XPMemberInfo.Parse(key.StorageType, (string)id) : Convert.ChangeType(id, Nullable.GetUnderlyingType(key.StorageType) ?? key.StorageType);
            }

            return key.ToText(id);
        }

        /// <summary>The class a row names, looked up in the loaded assemblies (again when more are loaded).</summary>
        private static Type ResolveClass(string className)
        {
            lock (classTypes)
            {
                Type type;
                if (classTypes.TryGetValue(className, out type) && type != null)
                {
                    return type;
                }

                var assemblies = AppDomain.CurrentDomain.GetAssemblies();
                if (assemblies.Length != classTypesAssemblyCount)
                {
                    foreach (var unresolved in classTypes.Where(c => c.Value == null).Select(c => c.Key).ToList())
                    {
                        classTypes.Remove(unresolved);
                    }

                    classTypesAssemblyCount = assemblies.Length;
                }

                if (!classTypes.TryGetValue(className, out type))
                {
                    type = assemblies.Select(a => a.GetType(className, false)).FirstOrDefault(t => t != null && XPClassInfo.IsPersistentType(t));
                    classTypes[className] = type;
                }

                return type;
            }
        }
    }
}
