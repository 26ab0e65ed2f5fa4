/*
 * Exposes a list's values through an int-and-value callback or an object enumerator.
 */
using System.Collections.Generic;
using System;
using System.Collections;

namespace Lib.Engine.GameData {
    interface IContextList {
        void ForEachListValue(Action<int, object> func);
        IEnumerable<object> GetValueIterator();
    }
}
