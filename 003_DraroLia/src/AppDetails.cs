/*
 * Tracks the module names recorded for one numeric application id, each paired with a product name
 * in a side dictionary. AddModule creates both collections on first use, and the query methods
 * treat a null list and an empty list alike, so a fresh instance reports no modules.
 * RemoveAllModules sets both collections back to null, and the next AddModule creates them again.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;

namespace DraroLia
{
    internal class AppDetails
    {
        internal int appId;
        internal List<string> appModules;
        /// <summary>
        /// Keyed by module name. TryAdd keeps the first product name, so adding the same module
        /// twice appends the name to appModules again but leaves the stored product name unchanged.
        /// </summary>
        private ConcurrentDictionary<string, string> ModuleProductNameDic;

        public AppDetails(int id)
        {
            appId = id;
        }

        public int AppId
        {
            get { return appId; }
        }

        public string[] ModulesArray
        {
            get
            {
                // A null list and an empty list both yield null rather than an empty array.
                if (appModules.IsNullOrEmpty())
                {
                    return null;
                } 
                else
                {
                    return appModules.ToArray(); 
                }
            }
        }

        public void AddModule(string modName, string productName)
        {
            if (appModules == null)
            {
                appModules = new List<string>(10);
            }

            if (ModuleProductNameDic == null)
            {
                ModuleProductNameDic = new ConcurrentDictionary<string, string>();
            }

            appModules.Add(modName);
            ModuleProductNameDic.TryAdd(modName, productName);
        }

        public bool IsModuleExist(string modName)
        {
            if (appModules.IsNullOrEmpty())
            {
                return false;
            }

            return appModules.Contains(modName);
        }

        public int GetCount()
        {
            if (appModules.IsNullOrEmpty())
            {
                return 0;
            }

            return appModules.Count;
        }

        public bool HasModules()
        {
            return (!appModules.IsNullOrEmpty());
        }

        public bool RemoveModule(string modName)
        {
            if (appModules.IsNullOrEmpty())
            {
                return false;
            }

            string val;
            // The product entry is removed before the list entry. A name missing from either
            // collection is ignored there, and the method's result comes only from the list
            // removal.
            ModuleProductNameDic.TryRemove(modName, out val);

            return appModules.Remove(modName);
        }

        public void RemoveAllModules()
        {
            if (!ModuleProductNameDic.IsNullOrEmpty())
            {
                ModuleProductNameDic.Clear();
                ModuleProductNameDic = null;
            }

            if (!appModules.IsNullOrEmpty())
            {
                appModules.Clear();
                appModules = null;
            }
        }

        public string ModuleProductName(string modName)
        {
            string val;
            if (ModuleProductNameDic != null && ModuleProductNameDic.TryGetValue(modName, out val))
            {
                return val;
            }

            return null;
        }
    }
}
