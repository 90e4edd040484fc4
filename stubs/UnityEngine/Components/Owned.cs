// Stand-in for Unity (not the engine; lets the game's scripts run. See README).
// Helper of the stand-in: mutable state a component keeps in a reference (listeners, points,
// its own material). Instantiate copies a component field by field, so the copy would share that
// reference; the box remembers its owner, and a copy that finds another owner takes its own.
using System;

namespace UnityEngine
{
    internal sealed class Owned<T> where T : class
    {
        private readonly object owner;
        private readonly T value;
        private Owned(object owner, T value) { this.owner = owner; this.value = value; }

        // make: the first value; copy: what an instantiated copy gets from the original's value.
        internal static T Get(ref Owned<T> box, object self, Func<T> make, Func<T, T> copy)
        {
            if (box == null) box = new Owned<T>(self, make());
            else if (!ReferenceEquals(box.owner, self)) box = new Owned<T>(self, copy(box.value));
            return box.value;
        }
    }
}
