// The scenes the game loads: the table, and each screen's own scene that cUI opens over it.
public enum Scenes
{
	Loading,
	SceneJungle,
	SceneShop,
	SceneCoinLab,
	ScenePrizeCabinet,
	SceneQuest,
	SceneSlotMachine,
	SceneOptions,
	SceneGrandWheel,
	ScenePlayerEditor,
	SceneSpawner,
}
