using System;
using System.Collections.Generic;
using System.Linq;

namespace Nordafen.Common.Utility
{
    /// <summary>
    /// A class to self-manage a pluggable framework.  Give each plugin the Initialize() (constructor),
    /// Process() (frequent calls from the main thread), and Shutdown() (close any io).  It takes care
    /// of finding and releasing instances of plugins, to initialize, process and shutdown data connections,
    /// for example.
    /// 
    /// The constructor's argument, 'loadModulesOfType', allows you to load instances of all required type before
    /// ever making a call.
    /// </summary>
    public class ModuleManager
    {
        private Dictionary<Type, IModule> _moduleLookup = new Dictionary<Type, IModule>();
        private List<IModule> _modules = new List<IModule>();
        private List<IModule> _modulesCopy = new List<IModule>();
        private bool _initialized = false;
        
        public IEnumerable<IModule> All { get { return _modules; } }

        public ModuleManager(IEnumerable<Type> loadModulesOfType = null)
        {
            if (loadModulesOfType != null)
                foreach (var type in loadModulesOfType)
                    typeof(ModuleManager).GetMethod("Get").MakeGenericMethod(type).Invoke(this, null);
        }

        /// <summary>
        /// One instance per type, created by its parameterless constructor. A module added after
        /// Initialize is initialized at once.
        /// </summary>
        public TModule Get<TModule>() where TModule : class, IModule
        {
            var type = typeof(TModule);
            if (!_moduleLookup.ContainsKey(type))
            {
                var module = Activator.CreateInstance<TModule>();
                if (_initialized)
                    module.Initialize();
                _modules.Add(module);
                _moduleLookup[type] = module;
            }

            return _moduleLookup[type] as TModule;
        }

        /// <summary>
        /// Call this once after all modules initialized and before the first call to Process().
        /// </summary>
        public void Initialize()
        {
            if (!_initialized)
            {
                // Sets the flag before the calls, so a module fetched inside another's Initialize
                // is initialized by Get, and this snapshot does not hold it.
                _initialized = true;
                GetModulesToIterate().ForEach(x => x.Initialize());
            }
        }

        /// <summary>
        /// Call this frequently to give all modules a chance to work.
        /// </summary>
        public void Process()
        {
            // Iterates a copy, so modules added during Process run only from the next call.
            GetModulesToIterate().ForEach(x => x.Process());
        }

        /// <summary>
        /// Call this to shutdown all modules.
        /// </summary>
        public void Shutdown(bool inReverse = false)
        {
            GetModulesToIterate(inReverse).ForEach(x => x.Shutdown());
        }

        private List<IModule> GetModulesToIterate(bool inReverse = false)
        {
            //it is relatively expensive to return a new list, but we should never hit this - creates garbage when create though
            if (_modulesCopy.Count != _modules.Count)
                _modulesCopy = _modules.ToList();

            // Reverse works in place on the cached copy, so its order stays reversed for later
            // calls until the count changes.
            if (inReverse)
                _modulesCopy.Reverse();

            return _modulesCopy;
        }
    }
}
