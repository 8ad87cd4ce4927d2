//----------------------------------------------
//Auto Generated DO NOT CHANGE
//----------------------------------------------
using System.Collections.Generic;

namespace GameDataEditor
{
    /// <summary>
    /// Generated record class for five int counters. Setters save changed values under
    /// "&lt;_key&gt;_&lt;field&gt;". Loads read a dictionary first and then saved data, and the
    /// Reset_ methods restore defaults.
    /// </summary>
    public class GDEproperty_dataData : IGDEData
    {
    	private int _property_num_one;
    	private int _property_num_nine;
    	private int _property_num_h;
    	private int _property_num_v;
    	/// <summary>
    	/// Its entry name is property_num_referash, spelled exactly as in the key string, so stored
    	/// data must use that same name.
    	/// </summary>
    	private int _property_num_referash;

        /// <summary>
        /// Empty key until a load call, so saved keys start with an underscore.
        /// </summary>
        public GDEproperty_dataData()
        {
            _key = string.Empty;
        }

        /// <summary>
        /// The key prefixes every saved entry of this record.
        /// </summary>
        public GDEproperty_dataData(string key)
        {
            _key = key;
        }
        
        /// <summary>
        /// Used as the dictionary entry name and as the saved-key suffix after _key and an
        /// underscore.
        /// </summary>
        private static string property_num_oneKey = "property_num_one";
        public int property_num_one
        {
            get { return _property_num_one; }
            
            set
            {
                // Writes only on change; for example, with _key "p", setting 3 when the field
                // holds 2 saves 3 under "p_property_num_one".
                if (_property_num_one != value)
                {
                    _property_num_one = value;
                    // This is the same saved key as the matching property of GDEglobal_dataData
                    // whenever the two records share a _key.
                    GDEDataManager.SetInt(_key + "_" +property_num_oneKey, _property_num_one);
                }
            }
        }
        private static string property_num_nineKey = "property_num_nine";
        public int property_num_nine
        {
            get { return _property_num_nine; }
            
            set
            {
                if (_property_num_nine != value)
                {
                    _property_num_nine = value;
                    GDEDataManager.SetInt(_key + "_" +property_num_nineKey, _property_num_nine);
                }
            }
        }
        private static string property_num_hKey = "property_num_h";
        public int property_num_h
        {
            get { return _property_num_h; }
            
            set
            {
                if (_property_num_h != value)
                {
                    _property_num_h = value;
                    GDEDataManager.SetInt(_key + "_" +property_num_hKey, _property_num_h);
                }
            }
        }
        private static string property_num_vKey = "property_num_v";
        public int property_num_v
        {
            get { return _property_num_v; }
            
            set
            {
                if (_property_num_v != value)
                {
                    _property_num_v = value;
                    GDEDataManager.SetInt(_key + "_" +property_num_vKey, _property_num_v);
                }
            }
        }
        private static string property_num_referashKey = "property_num_referash";
        public int property_num_referash
        {
            get { return _property_num_referash; }
            
            set
            {
                if (_property_num_referash != value)
                {
                    _property_num_referash = value;
                    GDEDataManager.SetInt(_key + "_" +property_num_referashKey, _property_num_referash);
                }
            }
        }
        
        /// <summary>
        /// Sets _key, fills the fields from the dictionary by bare field name, then reads saved
        /// data last with those values as fallbacks; a null dictionary skips straight to saved
        /// data.
        /// </summary>
        public override void LoadFromDict(string dataKey, Dictionary<string, object> dict)
        {
            _key = dataKey;
            if(dict == null)
            {
                LoadFromSavedData(dataKey);
                return;
            }
            
            dict.TryGetInt(property_num_oneKey, out _property_num_one);
            dict.TryGetInt(property_num_nineKey, out _property_num_nine);
            dict.TryGetInt(property_num_hKey, out _property_num_h);
            dict.TryGetInt(property_num_vKey, out _property_num_v);
            dict.TryGetInt(property_num_referashKey, out _property_num_referash);
        
        	// Must follow the dictionary reads so that saved data is read with the dictionary
        	// values as fallbacks.
        	LoadFromSavedData(dataKey);
        }
        
        /// <summary>
        /// Each read uses "&lt;_key&gt;_&lt;field&gt;", the keys the setters write, and passes the
        /// current field value as the fallback argument.
        /// </summary>
        public override void LoadFromSavedData(string dataKey)
        {
            _key = dataKey;
            _property_num_one = GDEDataManager.GetInt(_key + "_" +property_num_oneKey, _property_num_one);
            _property_num_nine = GDEDataManager.GetInt(_key + "_" +property_num_nineKey, _property_num_nine);
            _property_num_h = GDEDataManager.GetInt(_key + "_" +property_num_hKey, _property_num_h);
            _property_num_v = GDEDataManager.GetInt(_key + "_" +property_num_vKey, _property_num_v);
            _property_num_referash = GDEDataManager.GetInt(_key + "_" +property_num_referashKey, _property_num_referash);
        }
        
        /// <summary>
        /// Resets one field's saved value, then reloads only that backing field from the record
        /// dictionary, bypassing the setter so no save call follows.
        /// </summary>
        public void Reset_property_num_one()
        {
            GDEDataManager.ResetToDefault(_key, property_num_oneKey);
            Dictionary<string, object> data;
            GDEDataManager.Get(_key, out data);
            // Get fills data with the record dictionary, and the field is read from it by its bare
            // entry name.
            data.TryGetInt(property_num_oneKey, out _property_num_one);
        }
        
        public void Reset_property_num_nine()
        {
            GDEDataManager.ResetToDefault(_key, property_num_nineKey);
            Dictionary<string, object> data;
            GDEDataManager.Get(_key, out data);
            data.TryGetInt(property_num_nineKey, out _property_num_nine);
        }
        
        public void Reset_property_num_h()
        {
            GDEDataManager.ResetToDefault(_key, property_num_hKey);
            Dictionary<string, object> data;
            GDEDataManager.Get(_key, out data);
            data.TryGetInt(property_num_hKey, out _property_num_h);
        }
        
        public void Reset_property_num_v()
        {
            GDEDataManager.ResetToDefault(_key, property_num_vKey);
            Dictionary<string, object> data;
            GDEDataManager.Get(_key, out data);
            data.TryGetInt(property_num_vKey, out _property_num_v);
        }
        
        public void Reset_property_num_referash()
        {
            GDEDataManager.ResetToDefault(_key, property_num_referashKey);
            Dictionary<string, object> data;
            GDEDataManager.Get(_key, out data);
            // Refreshes only _property_num_referash; the other four counters are left untouched.
            data.TryGetInt(property_num_referashKey, out _property_num_referash);
        }
        
        /// <summary>
        /// Resets all five saved values, then reloads the whole record through LoadFromDict.
        /// </summary>
        public void ResetAll()
        {
            GDEDataManager.ResetToDefault(_key, property_num_oneKey);
            GDEDataManager.ResetToDefault(_key, property_num_nineKey);
            GDEDataManager.ResetToDefault(_key, property_num_hKey);
            GDEDataManager.ResetToDefault(_key, property_num_vKey);
            // Until the reload below, the fields still hold their pre-reset values.
            GDEDataManager.ResetToDefault(_key, property_num_referashKey);
            
            Dictionary<string, object> data;
            GDEDataManager.Get(_key, out data);
            // The reload follows LoadFromDict's order: dictionary values first, then saved data
            // over them.
            LoadFromDict(_key, data);
        }
    }
}
