// Stand-in for PathologicalGames PoolManager: pools made on demand by name; Spawn returns an active copy of the prefab,
// reusing a despawned copy of the same prefab; Despawn deactivates the copy and keeps it for reuse.
using System.Collections.Generic;
using UnityEngine;

namespace PathologicalGames {
	public static class PoolManager {
		public static readonly SpawnPoolsDict Pools = new SpawnPoolsDict();
	}

	public class SpawnPoolsDict {
		readonly Dictionary<string, SpawnPool> pools = new Dictionary<string, SpawnPool>();
		public SpawnPool this[string key] {
			get {
				SpawnPool p;
				if (!pools.TryGetValue(key, out p)) pools[key] = p = new SpawnPool();
				return p;
			}
		}
	}

	public class SpawnPool {
		readonly List<KeyValuePair<Transform, Transform>> items = new List<KeyValuePair<Transform, Transform>>(); // (prefab, instance)
		readonly HashSet<Transform> despawned = new HashSet<Transform>();

		public Transform Spawn(Transform prefab) { return Spawn(prefab, prefab.position, prefab.rotation); }

		public Transform Spawn(Transform prefab, Vector3 pos, Quaternion rot) {
			items.RemoveAll(kv => kv.Value == null);
			despawned.RemoveWhere(t => t == null);
			foreach (KeyValuePair<Transform, Transform> kv in items) {
				if (kv.Key != prefab || !despawned.Remove(kv.Value)) continue;
				kv.Value.position = pos;
				kv.Value.rotation = rot;
				kv.Value.gameObject.SetActive(true);
				return kv.Value;
			}
			GameObject go = (GameObject)Object.Instantiate(prefab.gameObject, pos, rot);
			go.SetActive(true);
			items.Add(new KeyValuePair<Transform, Transform>(prefab, go.transform));
			return go.transform;
		}

		public void Despawn(Transform instance) {
			instance.gameObject.SetActive(false);
			if (items.Exists(kv => kv.Value == instance)) despawned.Add(instance);
		}
	}
}
