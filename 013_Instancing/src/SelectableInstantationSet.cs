using System.Collections.Generic;
using System.Linq;

namespace Instancing
{
    /// <summary>
    /// One placement (instance) of a shared thing (instantiable).
    /// </summary>
    public class Instance<TInstance, TInstantiable>
    {
        public TInstance instance;
        public TInstantiable instantiable;

        public Instance(TInstance instance)
        {
            this.instance = instance;
        }
    }

    /// <summary>
    /// Shared things and their placements, several placements may share one thing; one placement
    /// can be selected.
    /// </summary>
    public class SelectableInstantationSet<TInstance, TInstantiable>
    {
        public List<TInstantiable> instantiables = new List<TInstantiable>();
        public List<Instance<TInstance, TInstantiable>> instances = new List<Instance<TInstance, TInstantiable>>();
        public int selectedInstanceIndex = -1;

        public void AddInstance(TInstance instance, TInstantiable instantiable)
        {
            instances.Add(new Instance<TInstance, TInstantiable>(instance) { instantiable = instantiable });
        }

        /// <summary>
        /// For each instance, the index of its instantiable in instantiables (-1 when it is not
        /// there).
        /// </summary>
        public List<int> CalculateInstantiableIndexes()
        {
            return instances.Select(x => instantiables.IndexOf(x.instantiable)).ToList();
        }
    }
}
