//----------------------------------------------
//Auto Generated DO NOT CHANGE
//----------------------------------------------
using System.Collections.Generic;

namespace GameDataEditor
{
    /// <summary>
    /// Holds one record's fields in private variables. Property setters write changed values
    /// straight to saved data. The two list fields are public and are saved only through their Set_
    /// methods. Loading combines the record dictionary with saved values, and the Reset_ methods
    /// restore defaults one field at a time or all at once.
    /// </summary>
    public class GDEglobal_dataData : IGDEData
    {
    	private bool _isMusicOn;
    	private bool _isSoundOn;
    	private bool _isRated;
    	private int _coin_count;
    	private int _level_num;
    	private int _heart_num;
    	private int _property_num_one;
    	private int _property_num_nine;
    	private int _property_num_h;
    	private int _property_num_v;
    	private int _property_ref;
    	private string _heart_time;
    	/// <summary>
    	/// Public and without a setter hook, so edits here are not saved until Set_level_target is
    	/// called.
    	/// </summary>
    	public List<int> level_target;
    	/// <summary>
    	/// Nested list of ints, saved only when Set_level_infos is called; changing inner lists on
    	/// their own persists nothing.
    	/// </summary>
    	public List<List<int>> level_infos;

        /// <summary>
        /// With an empty key, saved-data keys take the form "_" plus the field name until a load
        /// call sets _key.
        /// </summary>
        public GDEglobal_dataData()
        {
            _key = string.Empty;
        }

        /// <summary>
        /// The key prefixes every saved-data key; the fields stay at their defaults until
        /// LoadFromDict or LoadFromSavedData runs.
        /// </summary>
        public GDEglobal_dataData(string key)
        {
            _key = key;
        }
        
        /// <summary>
        /// Serves both as the dictionary entry name in LoadFromDict and as the suffix of the saved
        /// key, joined to _key by an underscore.
        /// </summary>
        private static string isMusicOnKey = "isMusicOn";
        public bool isMusicOn
        {
            get { return _isMusicOn; }
            
            set
            {
                // Only a changed value is written, so assigning the current value again makes no
                // save call.
                if (_isMusicOn != value)
                {
                    _isMusicOn = value;
                    // With _key set to "rec", this saves under "rec_isMusicOn".
                    GDEDataManager.SetBool(_key + "_" +isMusicOnKey, _isMusicOn);
                }
            }
        }
        private static string isSoundOnKey = "isSoundOn";
        public bool isSoundOn
        {
            get { return _isSoundOn; }
            
            set
            {
                if (_isSoundOn != value)
                {
                    _isSoundOn = value;
                    GDEDataManager.SetBool(_key + "_" +isSoundOnKey, _isSoundOn);
                }
            }
        }
        private static string isRatedKey = "isRated";
        public bool isRated
        {
            get { return _isRated; }
            
            set
            {
                if (_isRated != value)
                {
                    _isRated = value;
                    GDEDataManager.SetBool(_key + "_" +isRatedKey, _isRated);
                }
            }
        }
        private static string coin_countKey = "coin_count";
        public int coin_count
        {
            get { return _coin_count; }
            
            set
            {
                // Same change check as the bools: setting coin_count from 5 to 5 stores nothing,
                // while setting it from 5 to 7 saves 7.
                if (_coin_count != value)
                {
                    _coin_count = value;
                    // Stored as an int under the key plus "_coin_count"; no range check is
                    // applied, so a negative count is saved as given.
                    GDEDataManager.SetInt(_key + "_" +coin_countKey, _coin_count);
                }
            }
        }
        private static string level_numKey = "level_num";
        public int level_num
        {
            get { return _level_num; }
            
            set
            {
                if (_level_num != value)
                {
                    _level_num = value;
                    GDEDataManager.SetInt(_key + "_" +level_numKey, _level_num);
                }
            }
        }
        private static string heart_numKey = "heart_num";
        public int heart_num
        {
            get { return _heart_num; }
            
            set
            {
                if (_heart_num != value)
                {
                    _heart_num = value;
                    GDEDataManager.SetInt(_key + "_" +heart_numKey, _heart_num);
                }
            }
        }
        private static string property_num_oneKey = "property_num_one";
        public int property_num_one
        {
            get { return _property_num_one; }
            
            set
            {
                if (_property_num_one != value)
                {
                    _property_num_one = value;
                    // The property_* counters follow the same change-then-save pattern.
                    // GDEproperty_dataData uses the same suffixes, so the two records write the
                    // same saved keys whenever they share a _key.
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
        private static string property_refKey = "property_ref";
        public int property_ref
        {
            get { return _property_ref; }
            
            set
            {
                if (_property_ref != value)
                {
                    _property_ref = value;
                    GDEDataManager.SetInt(_key + "_" +property_refKey, _property_ref);
                }
            }
        }
        private static string heart_timeKey = "heart_time";
        public string heart_time
        {
            get { return _heart_time; }
            
            set
            {
                // String inequality compares contents, so going from null to any string, or
                // between two different texts, triggers a save.
                if (_heart_time != value)
                {
                    _heart_time = value;
                    GDEDataManager.SetString(_key + "_" +heart_timeKey, _heart_time);
                }
            }
        }
        private static string level_targetKey = "level_target";
        public void Set_level_target()
        {
            // Saves the list as it stands now; call this after adding, removing or changing items
            // so saved data matches the field.
            GDEDataManager.SetIntList(_key + "_" +level_targetKey, level_target);
        }
        
        private static string level_infosKey = "level_infos";
        public void Set_level_infos()
        {
            // Saves the whole two-level list under the key plus "_level_infos", including any
            // inner lists changed since the last save.
            GDEDataManager.SetIntTwoDList(_key + "_" +level_infosKey, level_infos);
        }
        
        /// <summary>
        /// Loads in two layers: values from the record dictionary first, then saved data read
        /// through LoadFromSavedData.
        /// </summary>
        public override void LoadFromDict(string dataKey, Dictionary<string, object> dict)
        {
            // Set before anything else so that both the null path and LoadFromSavedData build
            // their keys from the new record key.
            _key = dataKey;
            if(dict == null)
            {
                // Without a dictionary, only saved data is read, with the fields' current values
                // passed as fallbacks.
                LoadFromSavedData(dataKey);
                return;
            }
            
            // Entry names here are the bare field names, without the _key prefix used for saved
            // data.
            dict.TryGetBool(isMusicOnKey, out _isMusicOn);
            dict.TryGetBool(isSoundOnKey, out _isSoundOn);
            dict.TryGetBool(isRatedKey, out _isRated);
            dict.TryGetInt(coin_countKey, out _coin_count);
            dict.TryGetInt(level_numKey, out _level_num);
            dict.TryGetInt(heart_numKey, out _heart_num);
            dict.TryGetInt(property_num_oneKey, out _property_num_one);
            dict.TryGetInt(property_num_nineKey, out _property_num_nine);
            dict.TryGetInt(property_num_hKey, out _property_num_h);
            dict.TryGetInt(property_num_vKey, out _property_num_v);
            dict.TryGetInt(property_refKey, out _property_ref);
            dict.TryGetString(heart_timeKey, out _heart_time);
            // List entries go straight into the public fields, replacing whatever lists they held
            // before.
            dict.TryGetIntList(level_targetKey, out level_target);
            dict.TryGetIntTwoDList(level_infosKey, out level_infos);
        
        	// Runs last so that the values just read from the dictionary become the fallback
        	// passed to each saved-data read.
        	LoadFromSavedData(dataKey);
        }
        
        /// <summary>
        /// Reads each field from saved data under "&lt;_key&gt;_&lt;field&gt;", passing the field's
        /// current value as the fallback argument.
        /// </summary>
        public override void LoadFromSavedData(string dataKey)
        {
            _key = dataKey;
            // These keys match the keys the setters write, so values set through properties are
            // read back on the next load.
            _isMusicOn = GDEDataManager.GetBool(_key + "_" +isMusicOnKey, _isMusicOn);
            _isSoundOn = GDEDataManager.GetBool(_key + "_" +isSoundOnKey, _isSoundOn);
            _isRated = GDEDataManager.GetBool(_key + "_" +isRatedKey, _isRated);
            _coin_count = GDEDataManager.GetInt(_key + "_" +coin_countKey, _coin_count);
            _level_num = GDEDataManager.GetInt(_key + "_" +level_numKey, _level_num);
            _heart_num = GDEDataManager.GetInt(_key + "_" +heart_numKey, _heart_num);
            _property_num_one = GDEDataManager.GetInt(_key + "_" +property_num_oneKey, _property_num_one);
            _property_num_nine = GDEDataManager.GetInt(_key + "_" +property_num_nineKey, _property_num_nine);
            _property_num_h = GDEDataManager.GetInt(_key + "_" +property_num_hKey, _property_num_h);
            _property_num_v = GDEDataManager.GetInt(_key + "_" +property_num_vKey, _property_num_v);
            _property_ref = GDEDataManager.GetInt(_key + "_" +property_refKey, _property_ref);
            _heart_time = GDEDataManager.GetString(_key + "_" +heart_timeKey, _heart_time);
            // The list fields are reassigned from the return value rather than filled in place.
            level_target = GDEDataManager.GetIntList(_key + "_" +level_targetKey, level_target);
            level_infos = GDEDataManager.GetIntTwoDList(_key + "_" +level_infosKey, level_infos);
        }
        
        /// <summary>
        /// Resets the saved value of this one field, then re-reads the field from the record
        /// dictionary fetched by key.
        /// </summary>
        public void Reset_isMusicOn()
        {
            GDEDataManager.ResetToDefault(_key, isMusicOnKey);
            Dictionary<string, object> data;
            // Fetches the record's whole dictionary by its key; only the one entry is read from it
            // below.
            GDEDataManager.Get(_key, out data);
            // Writes the backing field directly instead of going through the isMusicOn setter, so
            // no save call follows the reset.
            data.TryGetBool(isMusicOnKey, out _isMusicOn);
        }
        
        public void Reset_isSoundOn()
        {
            GDEDataManager.ResetToDefault(_key, isSoundOnKey);
            Dictionary<string, object> data;
            GDEDataManager.Get(_key, out data);
            data.TryGetBool(isSoundOnKey, out _isSoundOn);
        }
        
        public void Reset_isRated()
        {
            GDEDataManager.ResetToDefault(_key, isRatedKey);
            Dictionary<string, object> data;
            GDEDataManager.Get(_key, out data);
            data.TryGetBool(isRatedKey, out _isRated);
        }
        
        public void Reset_coin_count()
        {
            GDEDataManager.ResetToDefault(_key, coin_countKey);
            Dictionary<string, object> data;
            GDEDataManager.Get(_key, out data);
            // Same reset pattern for an int: only _coin_count is refreshed, and the other fields
            // keep their current values.
            data.TryGetInt(coin_countKey, out _coin_count);
        }
        
        public void Reset_level_num()
        {
            GDEDataManager.ResetToDefault(_key, level_numKey);
            Dictionary<string, object> data;
            GDEDataManager.Get(_key, out data);
            data.TryGetInt(level_numKey, out _level_num);
        }
        
        public void Reset_heart_num()
        {
            GDEDataManager.ResetToDefault(_key, heart_numKey);
            Dictionary<string, object> data;
            GDEDataManager.Get(_key, out data);
            data.TryGetInt(heart_numKey, out _heart_num);
        }
        
        public void Reset_property_num_one()
        {
            GDEDataManager.ResetToDefault(_key, property_num_oneKey);
            Dictionary<string, object> data;
            GDEDataManager.Get(_key, out data);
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
        
        public void Reset_property_ref()
        {
            GDEDataManager.ResetToDefault(_key, property_refKey);
            Dictionary<string, object> data;
            GDEDataManager.Get(_key, out data);
            data.TryGetInt(property_refKey, out _property_ref);
        }
        
        public void Reset_heart_time()
        {
            GDEDataManager.ResetToDefault(_key, heart_timeKey);
            Dictionary<string, object> data;
            GDEDataManager.Get(_key, out data);
            // Refreshes only _heart_time, from the dictionary entry named heart_time.
            data.TryGetString(heart_timeKey, out _heart_time);
        }
        
        public void Reset_level_target()
        {
            GDEDataManager.ResetToDefault(_key, level_targetKey);
            Dictionary<string, object> data;
            GDEDataManager.Get(_key, out data);
            // The list field is replaced by the dictionary's list rather than cleared in place.
            data.TryGetIntList(level_targetKey, out level_target);
        }
        
        public void Reset_level_infos()
        {
            GDEDataManager.ResetToDefault(_key, level_infosKey);
            Dictionary<string, object> data;
            GDEDataManager.Get(_key, out data);
            data.TryGetIntTwoDList(level_infosKey, out level_infos);
        }
        
        /// <summary>
        /// Resets the saved values of all fourteen fields, then reloads the whole record once
        /// instead of field by field.
        /// </summary>
        public void ResetAll()
        {
            GDEDataManager.ResetToDefault(_key, coin_countKey);
            GDEDataManager.ResetToDefault(_key, heart_timeKey);
            GDEDataManager.ResetToDefault(_key, level_numKey);
            GDEDataManager.ResetToDefault(_key, isMusicOnKey);
            GDEDataManager.ResetToDefault(_key, isSoundOnKey);
            GDEDataManager.ResetToDefault(_key, heart_numKey);
            GDEDataManager.ResetToDefault(_key, level_infosKey);
            GDEDataManager.ResetToDefault(_key, level_targetKey);
            GDEDataManager.ResetToDefault(_key, property_num_oneKey);
            GDEDataManager.ResetToDefault(_key, property_num_nineKey);
            GDEDataManager.ResetToDefault(_key, property_num_hKey);
            GDEDataManager.ResetToDefault(_key, property_num_vKey);
            GDEDataManager.ResetToDefault(_key, property_refKey);
            // Until the reload below, the in-memory fields still hold their old values.
            GDEDataManager.ResetToDefault(_key, isRatedKey);
            
            Dictionary<string, object> data;
            GDEDataManager.Get(_key, out data);
            // Goes through LoadFromDict, so dictionary values load first and saved data is read
            // again over them; a null dictionary falls back to saved data only.
            LoadFromDict(_key, data);
        }
    }
}
