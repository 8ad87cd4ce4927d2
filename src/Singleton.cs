/// <summary>
/// Base of the game's plain (non-MonoBehaviour) single-instance classes (GameDataManager,
/// SubmitAchievement): Instance builds the one instance on first use.
/// </summary>
public class Singleton<T> where T : new() {
	static T instance;

	static Singleton() { UnityEngine.Engine.OnReset += () => instance = default(T); }

	public static T Instance {
		get {
			if (instance == null) instance = new T();
			return instance;
		}
	}
}
