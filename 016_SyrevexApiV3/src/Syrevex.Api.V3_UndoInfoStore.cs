using System;
using System.Collections.Generic;

namespace Syrevex.Api.V3 {
    // A singleton class to store UndoInfo objects inserted into the UndoManager.
    // We need to keep a reference to the UndoInfo objects in C# code to prevent them from getting garbage collected.
    class UndoInfoStore {
        /// <summary>
        /// Created on first use, so GetInstance never returns null.
        /// </summary>
        static UndoInfoStore _Inst = null;
        static public UndoInfoStore GetInstance() {
            if(_Inst == null) {
                _Inst = new UndoInfoStore();
            }
            return _Inst;
        }

        // Our private class to remove expired UndoInfos from this store when the undo stack is truncated.
        private class UndoInfoStoreUndoListener : UndoManagerListener {
            private UndoManager Mgr_;
            public UndoInfoStoreUndoListener(UndoManager Mgr) {
                Mgr_ = Mgr;
            }

            /// <summary>
            /// Drops the managed reference once the native manager deletes the entry, so the entry
            /// can then be collected.
            /// </summary>
            public override void onUndoInfoDeleted(UndoInfo DeletedUndoInfo) {
                if(Mgr_ == null) return;
                UndoInfoStore Store = UndoInfoStore.GetInstance();
                if(Store != null) {
                    Store.Remove(Mgr_, DeletedUndoInfo);
                }
            }
        }
        
        /// <summary>
        /// Keyed by the native manager address, so wrappers around the same native manager share
        /// one list.
        /// </summary>
        static Dictionary<IntPtr, List<UndoInfo>> Map = new Dictionary<IntPtr, List<UndoInfo>>();
        
        /// <summary>
        /// Keeps each listener referenced while the native manager may still call it.
        /// </summary>
        static Dictionary<IntPtr, UndoManagerListener> ListenerMap = new Dictionary<IntPtr, UndoManagerListener>();
        
        public void Add(UndoManager Mgr, UndoInfo Info) {

            IntPtr MgrIntPtr = UndoManager.getCPtr(Mgr).Handle;

            // if this is the first one added then create the list and register the listener
            if(!Map.ContainsKey(MgrIntPtr)) {
                Map.Add(MgrIntPtr, new List<UndoInfo>()); 

                // Registered once per manager address, on the first Add only.
                UndoInfoStoreUndoListener TheListener = new UndoInfoStoreUndoListener(Mgr);
                Mgr.registerListener(TheListener);
                ListenerMap.Add(MgrIntPtr, TheListener);
            }
            // The same entry may be added more than once. Each Remove call drops only one
            // occurrence.
            Map[MgrIntPtr].Add(Info);
        }
        
        public void Remove(UndoManager Mgr, UndoInfo Info) {
            IntPtr MgrIntPtr = UndoManager.getCPtr(Mgr).Handle;
            if(!Map.ContainsKey(MgrIntPtr)) return;

            List<UndoInfo> TheList = Map[MgrIntPtr];
            if(TheList.Contains(Info)) {
                TheList.Remove(Info);
            }
        }
        
        public void Clear(UndoManager Mgr) {
            IntPtr MgrIntPtr = UndoManager.getCPtr(Mgr).Handle;
            // Creates an empty list without a listener when the manager has none yet.
            if(!Map.ContainsKey(MgrIntPtr)) Map.Add(MgrIntPtr, new List<UndoInfo>());
            Map[MgrIntPtr].Clear();
        }

        /// <summary>
        /// Keys and listeners stay registered; only the entries are released.
        /// </summary>
        public void ClearAll() {
            foreach(List<UndoInfo> TheList in Map.Values) {
                TheList.Clear();
            }
        }
    }
}
