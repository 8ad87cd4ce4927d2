// Level scenes "1".."100": placeholder, filled by the level helper.
public static class LevelScene {
	public static void Build(int level) {}
}
