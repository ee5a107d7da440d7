/*
 * CollectionBase exposes itself through a protected List property. NameValueCollection.Get returns
 * null for a missing key instead of throwing.
 */
using System.Collections.Generic;

namespace ZALVAREN.EddDtmSuite.Runtime {
    public class CollectionBase<T> : List<T> {
        protected List<T> List => this;
    }

    public class NameValueCollection : Dictionary<string,string>{
        public string Get(string key) {
            string value;
            return TryGetValue(key, out value) ? value : null;
        }
    }
}
