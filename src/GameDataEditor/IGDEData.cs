//----------------------------------------------
//Auto Generated DO NOT CHANGE
//----------------------------------------------

using System.Collections.Generic;

namespace GameDataEditor
{
    /// <summary>
    /// Base for the generated record classes. Each one keeps its record key in _key and fills its
    /// fields from a dictionary or from saved data.
    /// </summary>
    public abstract class IGDEData
    {        
        protected string _key;
        public string Key
        {
            get { return _key; }
            private set { _key = value; }
        }

        /// <summary>
        /// A null dictionary makes the shown subclasses read only saved data.
        /// </summary>
        public abstract void LoadFromDict(string key, Dictionary<string, object> dict);

        public abstract void LoadFromSavedData(string key);

        protected IGDEData()
        {
        }
    }
}
