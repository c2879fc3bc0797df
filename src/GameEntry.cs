/*
 * Scene entry that starts background clip 0 and adds a persistent GameTimer to the one-time setup.
 */
using UnityEngine;

public class GameEntry : GameEntryBase
{
	protected override void Awake()
	{
		base.Awake();
		BGMManager.PlayBgmClip(0);
	}

	protected override void Start()
	{
		base.Start();
	}

	public override void CreateDontDestoryGameObject()
	{
		base.CreateDontDestoryGameObject();
		

		// Runs only through the base first-load guard, so one GameTimer is created per app run.
		new GameObject("[GameTimer]").AddComponent<GameTimer>();

	}

}
