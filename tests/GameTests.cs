using UnityEngine;
using Xunit;

public class GameTests
{
	static void Start(string scene)
	{
		Scenes.Register();
		Engine.quit = false;
		Engine.Load(scene);
		Engine.Frame();
	}

	[Fact]
	public void MenuDifficultyAndTutorialReachTheGame()
	{
		Start("MainMenu");
		Assert.True(Engine.Click("Play"));
		Assert.True(Engine.Click("Normal"));
		Assert.Equal("Tutorial", Engine.scene);
		Assert.True(Engine.Button("Next.."));
		Assert.True(Engine.Button("Next.."));
		Assert.True(Engine.Button("Play Game.."));
		Assert.Equal("Game", Engine.scene);
		Assert.Equal(2, Game.difficulty);
	}
}
