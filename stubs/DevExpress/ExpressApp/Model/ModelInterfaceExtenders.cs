// Stand-in for DevExpress XAF: the interfaces added to each kind of model node.
using System;
using System.Collections.Generic;

namespace DevExpress.ExpressApp.Model
{
    public sealed class ModelInterfaceExtenders
    {
        internal readonly List<KeyValuePair<Type, Type>> Extensions = new List<KeyValuePair<Type, Type>>();

        public void Add<TTarget, TExtension>()
        {
            Extensions.Add(new KeyValuePair<Type, Type>(typeof(TTarget), typeof(TExtension)));
        }
    }
}
